// Stand-in for the Infragistics WPF editors (value editor, combo editor) used by 009.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    /// <summary>A control that holds a text value.</summary>
    public class ValueEditor : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ValueEditor));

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

        public ItemCollection Items { get { return _holder.Items; } }

        public IEnumerable ItemsSource { get; set; }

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

    /// <summary>A combo box: the selected index picks an item of the provider.</summary>
    public class XamComboEditor : ValueEditor
    {
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(XamComboEditor),
                new PropertyMetadata(-1, OnSelectedIndexChanged));

        public static readonly RoutedEvent SelectedItemChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedItemChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(XamComboEditor));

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

        public bool IsEditable { get; set; }

        public ComboBoxItemsProvider ItemsProvider { get; set; }

        public event RoutedEventHandler SelectedItemChanged
        {
            add { AddHandler(SelectedItemChangedEvent, value); }
            remove { RemoveHandler(SelectedItemChangedEvent, value); }
        }

        static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamComboEditor editor = (XamComboEditor)d;
            object item = editor.SelectedItem;
            editor.Text = item == null ? null : item.ToString();
            editor.RaiseEvent(new RoutedEventArgs(SelectedItemChangedEvent, editor));
        }
    }
}
