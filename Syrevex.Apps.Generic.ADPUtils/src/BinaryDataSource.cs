using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// One boolean input of a BinaryDataSource.
    /// </summary>
    public class BoolItem
    {
        public bool Value { get; set; }
    }

    /// <summary>
    /// Boolean source over numbered items (Item1, Item2, ...), each set directly or bound to a
    /// boolean property of another source. Subclasses derive Value from Items.
    /// </summary>
    public abstract class BinaryDataSource : INotifyPropertyChanged, IBindable
    {
        private List<BoolItem> _items = new List<BoolItem>();

        public event PropertyChangedEventHandler PropertyChanged;

        public List<BoolItem> Items
        {
            get { return _items; }
        }

        public bool Item1 { get { return item(1).Value; } set { setItem(1, value); } }
        public bool Item2 { get { return item(2).Value; } set { setItem(2, value); } }
        public bool Item3 { get { return item(3).Value; } set { setItem(3, value); } }

        public bool Value
        {
            get { return Item1; }
            set { }
        }

        /// <summary>
        /// Sets the first value of a new item.
        /// </summary>
        protected virtual void initItem(ref BoolItem item)
        {
        }

        /// <summary>
        /// Tells listeners that Value may have changed.
        /// </summary>
        protected virtual void notify()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }

        /// <summary>
        /// Binds "ItemN" to the boolean sourcePath of sourceObj; the item follows the source's
        /// later changes.
        /// </summary>
        public void SetBinding(string property, INotifyPropertyChanged sourceObj, string sourcePath)
        {
            int index;
            if (!property.StartsWith("Item") || !int.TryParse(property.Substring(4), out index) || index < 1)
            {
                throw new Exception(String.Format("Invalid property name: {0}", property));
            }
            item(index);
            sourceObj.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == sourcePath)
                {
                    PropertyInfo pInfo = sender.GetType().GetProperty(sourcePath);
                    setItem(index, (bool)pInfo.GetValue(sender, null));
                }
            };
        }

        private BoolItem item(int index)
        {
            while (_items.Count < index)
            {
                BoolItem newItem = new BoolItem();
                initItem(ref newItem);
                _items.Add(newItem);
            }
            return _items[index - 1];
        }

        private void setItem(int index, bool value)
        {
            item(index).Value = value;
            notify();
        }
    }
}
