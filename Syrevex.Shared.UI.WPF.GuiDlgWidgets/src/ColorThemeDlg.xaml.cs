/*
 * A WPF dialog for browsing colors and materials arranged in folders, which hands every button
 * click and tree action to its owner as an event rather than acting itself. Its DataContext is
 * expected to be a Data instance: the tree selection is copied into Data.SelectedItem before
 * selectionChangedEvent is raised. Data and ColorMaterials are DependencyObjects, so only their
 * registered dependency properties notify bindings. Their plain properties (Title, Graphics,
 * Materials, CodeButtonVisibility, Label) are read when bound and not updated afterwards.
 */
using System.Windows.Controls;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

using Syrevex.Shared.Interop.Embedded;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Interaction logic for ColorThemeDlg.xaml
    /// </summary>
    public partial class ColorThemeDlg : WpfExtDialog
    {
        public ColorThemeDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the host's content to null detaches the element supplied through Data.Graphics.
        /// A WPF element can have only one parent, so detaching it lets the same element be placed
        /// in another host later.
        /// </summary>
        private void onClosing(object sender, CancelEventArgs e)
        {
            ContentControl graphics = (ContentControl)FindName("Graphics");
            if (graphics != null)
            {
                graphics.Content = null;
            }
        }

        private void onSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The tree is found by its XAML name. If no element has that name, tree is null and
            // reading SelectedItem throws.
            TreeView tree = (TreeView)FindName("MaterialTree");
            // The cast throws InvalidCastException if DataContext is not a Data instance. If
            // DataContext is null, dataCtx is null and the next line throws.
            Data dataCtx = (Data)DataContext;
            // When the selection is cleared, SelectedItem becomes null.
            dataCtx.SelectedItem = (ColorMaterials)tree.SelectedItem;
            // The selection is stored before subscribers run, so handlers can read
            // Data.SelectedItem and get the new item.
            if (selectionChangedEvent != null)
            {
                // Subscribers receive the routed arguments, which carry the old and new items,
                // typed as EventArgs.
                selectionChangedEvent(this, e);
            }
        }

        /// <summary>
        /// The routed arguments are passed on unchanged; no check is made that an item is selected.
        /// </summary>
        private void onDoubleClick(object sender, RoutedEventArgs e)
        {
            if (editSelectionEvent != null)
            {
                editSelectionEvent(this, e);
            }
        }

        /// <summary>
        /// Saving does not set DialogResult or close the dialog; that is left to the saveEvent
        /// subscriber.
        /// </summary>
        private void onSave(object sender, RoutedEventArgs e)
        {
            if (saveEvent != null)
            {
                saveEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unlike the other buttons, this one ends the dialog itself.
        /// </summary>
        private void onCancel(object sender, RoutedEventArgs e)
        {
            if (cancelEvent != null)
            {
                cancelEvent(this, new EventArgs());
            }
            // This is set after cancelEvent subscribers return, so they run while the dialog is
            // still open.
            DialogResult = false;
        }

        private void onReset(object sender, RoutedEventArgs e)
        {
            if (resetEvent != null)
            {
                resetEvent(this, new EventArgs());
            }
        }

        private void onCode(object sender, RoutedEventArgs e)
        {
            if (codeEvent != null)
            {
                codeEvent(this, new EventArgs());
            }
        }

        private void onEdit(object sender, RoutedEventArgs e)
        {
            if (editEvent != null)
            {
                editEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// View model bound as the dialog's DataContext. EditEnabled and ResetEnabled default to
        /// false, and SelectedItem and EditText default to null.
        /// </summary>
        public class Data : DependencyObject
        {
            private static DependencyProperty EditEnabledProperty = DependencyProperty.Register("EditEnabled", typeof(bool), typeof(Data));
            private static DependencyProperty ResetEnabledProperty = DependencyProperty.Register("ResetEnabled", typeof(bool), typeof(Data));
            private static DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(ColorMaterials), typeof(Data));
            private static DependencyProperty EditTextProperty = DependencyProperty.Register("EditText", typeof(string), typeof(Data));

            private string _title;
            private UIElement _graphics;
            private ObservableCollection<ColorMaterials> _materials;
            private Visibility _codeButtonVisibility;

            public Data()
            {
                // The code button starts collapsed, so it stays hidden unless the owner sets
                // CodeButtonVisibility before binding.
                _codeButtonVisibility = Visibility.Collapsed;
            }

            public string Title { get { return _title; } set { _title = value; } }
            public bool ResetEnabled { get { return (bool)GetValue(ResetEnabledProperty); } set { SetValue(ResetEnabledProperty, value); } }
            public bool EditEnabled { get { return (bool)GetValue(EditEnabledProperty); } set { SetValue(EditEnabledProperty, value); } }
            public UIElement Graphics { get { return _graphics; } set { _graphics = value; } }
            public ObservableCollection<ColorMaterials> Materials { get { return _materials; } set { _materials = value; } }
            public ColorMaterials SelectedItem { get { return (ColorMaterials)GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
            public string EditText { get { return (string)GetValue(EditTextProperty); } set { SetValue(EditTextProperty, value); } }
            public Visibility CodeButtonVisibility { get { return _codeButtonVisibility; } set { _codeButtonVisibility = value; } }
        }

        /// <summary>
        /// One tree node. Type decides which of IsColor, IsMaterial and IsFolder is true; exactly
        /// one of them is true for any given Type.
        /// </summary>
        public class ColorMaterials : DependencyObject
        {
            public enum ColorMaterialsType
            {
                Folder,
                Color,
				Material
            }

            private ColorMaterialsType _type;
            private string _label;
            private string _id;
            /// <summary>
            /// Color and OppositeColor are dependency properties, so changing them updates swatches
            /// already on screen. Label and Id do not update the view.
            /// </summary>
            private static DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(ColorMaterials));
			private static DependencyProperty OppositeColorProperty = DependencyProperty.Register("OppositeColor", typeof(Color), typeof(ColorMaterials)); 
 			
            public ColorMaterialsType Type { get { return _type; } set { _type = value; } }
            public string Label { get { return _label; } set { _label = value; } }
            public string Id { get { return _id; } set {_id = value; } }
            public bool IsColor { get { return _type == ColorMaterialsType.Color; } }
            public bool IsMaterial { get { return _type == ColorMaterialsType.Material; } }
            public bool IsFolder { get { return _type == ColorMaterialsType.Folder; } }
            public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }
			public Color OppositeColor { get { return (Color)GetValue(OppositeColorProperty); } set { SetValue(OppositeColorProperty, value); } }

            public ColorMaterials(ColorMaterialsType type, string label, string id)
            {
                Type = type;
                Label = label;
				Id = id;
            }
        }

        /// <summary>
        /// Folder node whose children are stored in Items. It always passes
        /// ColorMaterialsType.Folder to the base constructor.
        /// </summary>
        public class Folder : ColorMaterials
        {
            private ObservableCollection<ColorMaterials> _items;

            /// <summary>
            /// The property has no setter, so the collection created in the constructor is never
            /// replaced. Children are added to it directly, and the ObservableCollection notifies
            /// the tree.
            /// </summary>
            public ObservableCollection<ColorMaterials> Items
            {
                get
                {
                    return _items;
                }
            }

            public Folder(string label, string id)
                : base(ColorMaterialsType.Folder, label, id)
            {
				_items = new ObservableCollection<ColorMaterials>();
            }
        }

        public delegate void ColorThemeDlgEventHandler(object sender, EventArgs e);

        public event ColorThemeDlgEventHandler saveEvent;
        public event ColorThemeDlgEventHandler cancelEvent;
        public event ColorThemeDlgEventHandler resetEvent;
        public event ColorThemeDlgEventHandler codeEvent;
        public event ColorThemeDlgEventHandler editEvent;
        public event ColorThemeDlgEventHandler selectionChangedEvent;
        public event ColorThemeDlgEventHandler editSelectionEvent;
    }
}
