// Stand-in for the Infragistics WPF editors (value editor, combo editor) used by 009.
// Plain WPF controls: a text box for the value, a combo box for the combo editor (templates in Themes/Generic.xaml).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Infragistics.Windows.Editors
{
    /// <summary>A control that holds a text value and edits it in a text box.</summary>
    public class ValueEditor : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ValueEditor));

        static ValueEditor()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueEditor), new FrameworkPropertyMetadata(typeof(ValueEditor)));
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string DisplayText { get { return Text; } }
    }

    /// <summary>The items a combo editor offers: a list of its own, or an outside source.</summary>
    public class ComboBoxItemsProvider
    {
        readonly ItemsControl _holder = new ItemsControl();
        IEnumerable _itemsSource;

        public ComboBoxItemsProvider()
        {
            ((INotifyCollectionChanged)_holder.Items).CollectionChanged += (s, e) => OnChanged();
        }

        public ItemCollection Items { get { return _holder.Items; } }

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                OnChanged();
            }
        }

        /// <summary>Raised when the items or the source change.</summary>
        internal event EventHandler Changed;

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        internal IList Current
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (object o in (ItemsSource ?? Items))
                    list.Add(o);
                return list;
            }
        }
    }

    /// <summary>A combo box (PART_ComboBox) of the provider's items: the selected index picks an item of the provider,
    /// and an editable one edits Text.</summary>
    public class XamComboEditor : ValueEditor
    {
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(XamComboEditor),
                new PropertyMetadata(-1, OnSelectedIndexChanged));

        public static readonly RoutedEvent SelectedItemChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedItemChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(XamComboEditor));

        ComboBoxItemsProvider _itemsProvider;
        bool _isEditable;
        ComboBox _comboBox;

        static XamComboEditor()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamComboEditor), new FrameworkPropertyMetadata(typeof(XamComboEditor)));
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        object SelectedItem
        {
            get
            {
                IList items = ItemsProvider == null ? null : ItemsProvider.Current;
                int i = SelectedIndex;
                return items != null && i >= 0 && i < items.Count ? items[i] : null;
            }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                _isEditable = value;
                ShowItems();
            }
        }

        public ComboBoxItemsProvider ItemsProvider
        {
            get { return _itemsProvider; }
            set
            {
                if (_itemsProvider != null)
                    _itemsProvider.Changed -= OnItemsChanged;
                _itemsProvider = value;
                if (_itemsProvider != null)
                    _itemsProvider.Changed += OnItemsChanged;
                ShowItems();
            }
        }

        public event RoutedEventHandler SelectedItemChanged
        {
            add { AddHandler(SelectedItemChangedEvent, value); }
            remove { RemoveHandler(SelectedItemChangedEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _comboBox = GetTemplateChild("PART_ComboBox") as ComboBox;
            ShowItems();
        }

        void OnItemsChanged(object sender, EventArgs e)
        {
            ShowItems();
        }

        /// <summary>Gives the combo box the current items, then binds its selection (and its text when editable) to the
        /// editor's, so that the new items take the editor's index rather than clearing it.</summary>
        void ShowItems()
        {
            if (_comboBox == null)
                return;
            BindingOperations.ClearBinding(_comboBox, Selector.SelectedIndexProperty);
            BindingOperations.ClearBinding(_comboBox, ComboBox.TextProperty);
            _comboBox.IsEditable = _isEditable;
            // Only a text that the user types selects the item that it matches.
            _comboBox.SetBinding(ItemsControl.IsTextSearchEnabledProperty,
                new Binding { Source = _comboBox, Path = new PropertyPath(IsKeyboardFocusWithinProperty) });
            _comboBox.ItemsSource = _itemsProvider == null ? null : (_itemsProvider.ItemsSource ?? _itemsProvider.Current);
            _comboBox.SetBinding(Selector.SelectedIndexProperty,
                new Binding { Source = this, Path = new PropertyPath(SelectedIndexProperty), Mode = BindingMode.TwoWay });
            if (_isEditable)
                BindText();
        }

        void BindText()
        {
            _comboBox.SetBinding(ComboBox.TextProperty, new Binding
            {
                Source = this, Path = new PropertyPath(TextProperty), Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
        }

        static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Clearing the selection keeps the text (typed into an editable combo, or set by 009 before it clears).
            // The combo box clears its text with a selection that it still holds, so it is cleared while its text
            // is unbound, then bound again to the editor's text.
            XamComboEditor editor = (XamComboEditor)d;
            object item = editor.SelectedItem;
            if (item != null)
                editor.Text = item.ToString();
            else if ((int)e.NewValue < 0 && editor._isEditable && editor._comboBox != null && editor._comboBox.SelectedIndex >= 0)
            {
                BindingOperations.ClearBinding(editor._comboBox, ComboBox.TextProperty);
                editor._comboBox.SetCurrentValue(Selector.SelectedIndexProperty, -1);
                editor.BindText();
            }
            editor.RaiseEvent(new RoutedEventArgs(SelectedItemChangedEvent, editor));
        }
    }
}
