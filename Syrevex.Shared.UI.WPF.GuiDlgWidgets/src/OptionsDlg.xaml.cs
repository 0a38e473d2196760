/*
 * Holds the data model and code-behind of a modal options dialog whose left side lists selectable
 * options, each option carrying a collection of pages. A Data object set as the window's
 * DataContext supplies the title, items and button states, and receives the Id of whatever item is
 * picked in the list. OK, Cancel, Default and Restore clicks are passed to the public events. Only
 * a true result from the OK handlers, or any Cancel click, sets DialogResult and so ends the
 * dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class OptionsDlg
    {
        /// <summary>
        /// View model for the dialog; the constructor starts with OK enabled and all three extra
        /// buttons visible, while Title and Items stay null and Selection stays 0 until the caller
        /// sets them.
        /// </summary>
        public class Data : INotifyPropertyChanged
        {
            private string _title;
            private Collection<OptionItem> _items;
            private int _selection;
            private OptionItem _initialItem;
            private bool _okButtonEnabled;
            private Visibility _cancelButtonVisibility;
            private Visibility _defaultButtonVisibility;
            private Visibility _restoreButtonVisibility;

            public Data()
            {
                _okButtonEnabled = true;
                _cancelButtonVisibility = Visibility.Visible;
                _defaultButtonVisibility = Visibility.Visible;
                _restoreButtonVisibility = Visibility.Visible;
            }
            public event PropertyChangedEventHandler PropertyChanged;

            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }
            public Collection<OptionItem> Items
            {
                get { return _items; }
                set { _items = value; }
            }

            /// <summary>
            /// Holds the Id of the chosen item, not its position in Items, because
            /// onSelectedItemChanged writes item.Id here.
            /// </summary>
            public int Selection
            {
                get { return _selection; }
                set { _selection = value; }
            }

            public OptionItem InitialItem
            {
                get { return _initialItem; }
                set { _initialItem = value; }
            }

            public bool OkButtonEnabled
            {
                get { return _okButtonEnabled; }
                // Of the Data properties, only this setter raises PropertyChanged, so a bound OK
                // button can be enabled or disabled while the dialog is open.
                set
                {
                    _okButtonEnabled = value;
                    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("OkButtonEnabled"));
                }
            }

            public Visibility CancelButtonVisibility
            {
                get { return _cancelButtonVisibility; }
                set
                {
                    _cancelButtonVisibility = value;
                }
            }

            public Visibility DefaultButtonVisibility
            {
                get { return _defaultButtonVisibility; }
                set
                {
                    _defaultButtonVisibility = value;
                }
            }
            public Visibility RestoreButtonVisibility
            {
                get { return _restoreButtonVisibility; }
                set
                {
                    _restoreButtonVisibility = value;
                }
            }
        }

        /// <summary>
        /// Shared base for options and pages; only IsExpanded and IsSelected raise PropertyChanged,
        /// so a bound tree can expand or select items in code.
        /// </summary>
        public abstract class OptionItem : INotifyPropertyChanged
        {
            private string _name;
            private ContentControl _tile;
            private bool _isSelectable;
            private int _id;
            private bool _isExpanded;
            private bool _isSelected;

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            public ContentControl Tile
            {
                get { return _tile; }
                set { _tile = value; }
            }

            public bool IsSelectable
            {
                get { return _isSelectable; }
                set { _isSelectable = value; }
            }

            public int Id
            {
                get { return _id; }
                set { _id = value; }
            }

            public bool IsExpanded
            {
                get { return _isExpanded; }
                set
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(string info)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }
        }      

        public class Option : OptionItem
        {
            /// <summary>
            /// Created once in the constructor and has no setter, so callers add pages to this same
            /// collection instead of replacing it.
            /// </summary>
            private Collection<Page> _pages;

            public Collection<Page> Pages
            {
                get { return _pages; }
            }

            public Option(int id, string name, ContentControl tile, bool isSelectable)
            {
                Id = id;
                Name = name;
                Tile = tile;
                IsSelectable = isSelectable;
                _pages = new Collection<Page>();
            }
        }

        public class Page : OptionItem
        {
            public Page(int id, string name, ContentControl tile, bool isSelectable)
            {
                Id = id;
                Name = name;
                Tile = tile;
                IsSelectable = isSelectable;
            }
        }

        /// <summary>
        /// Return true to let OK close the dialog, false to keep it open.
        /// </summary>
        public delegate bool OptionDlgOKEventHandler(object sender, EventArgs e);
        public delegate void OptionDlgEventHandler(object sender, EventArgs e);

        public event OptionDlgOKEventHandler okEvent;
        public event OptionDlgEventHandler cancelEvent;
        public event OptionDlgEventHandler defaultEvent;
        public event OptionDlgEventHandler restoreEvent;

        public OptionsDlg()
        {
            InitializeComponent();
            Closing += OnClosing;
        }

        /// <summary>
        /// A WPF element can have only one logical parent, so clearing the content detaches the
        /// tile shown in the "Tile" control before the window goes away; FindName returns null when
        /// no such element exists, hence the check.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ContentControl contentControl = (ContentControl)FindName("Tile");
            if (contentControl != null) contentControl.Content = null;
        }

        private void onSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            OptionItem item = e.NewValue as OptionItem;
            // A hard cast: it throws InvalidCastException if DataContext holds anything other than
            // Data, and yields null when DataContext is unset.
            Data dataContext = (Data)DataContext;
            // NewValue is null when the selection is cleared or the item is not an OptionItem, and
            // Selection then keeps its last value.
            if (dataContext != null && item != null) dataContext.Selection = item.Id;
        }

        private void onOk(object sender, RoutedEventArgs e)
        {
            // With no subscribers the dialog closes; with several, a multicast delegate returns
            // only the last handler's result, so if one returns false and the last returns true,
            // the dialog still closes.
            bool hideWindow = true;
            if (okEvent != null)
                hideWindow = okEvent(this, new EventArgs());

            if (hideWindow)
                this.DialogResult = true;
        }

        private void onCancel(object sender, RoutedEventArgs e)
        {
            if (cancelEvent != null)
                cancelEvent(this, new EventArgs());

            // Cancel handlers cannot veto closing; DialogResult false is set after they run.
            this.DialogResult = false;
        }

        private void onDefault(object sender, RoutedEventArgs e)
        {
            // Default and Restore only raise their events and leave the dialog open and
            // DialogResult unchanged.
            if (defaultEvent != null)
                defaultEvent(this, new EventArgs());
        }

        private void onRestore(object sender, RoutedEventArgs e)
        {
            if (restoreEvent != null)
                restoreEvent(this, new EventArgs());
        }
    }
}
