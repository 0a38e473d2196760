/*
 * Wraps a named integer data store item so WPF can bind to it. Setting Ref opens an IntItem under
 * that name, and Value reads and writes it. Each write or reported change raises PropertyChanged.
 * BoolDsItem shows the same integer as a bool and also reports its inverse, NotValue.
 */
using System.ComponentModel;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Bindable integer data store item, named by Ref.
    /// </summary>
    public class IntDsItem : INotifyPropertyChanged
    {
        IntItem _item;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Ref
        {
            get { return _item != null ? _item.RefName : null; }
            set
            {
                // An invalid name is ignored, and Ref keeps the item it had. A valid name replaces
                // the item and hands it this object's change handler.
                if (DataStoreItem.valid(value))
                {
                    _item = new IntItem(value, _item_OnValueChanged);
                }
            }
        }

        public int Value
        {
            // Until a valid Ref is set, Value reads 0.
            get { return _item != null ? _item.Value : 0; }
            set
            {
                if (_item == null)
                {
                    throw new System.Exception("Attempt to set an IntDsItem with a null or invalid reference name");
                }
                _item.Value = value;
                // The change is raised here directly after the write, not left to the item's
                // handler alone.
                _item_OnValueChanged(Ref, value);
            }
        }

        void _item_OnValueChanged(string @ref, int val)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }

    /// <summary>
    /// Bindable boolean over an integer data store item (0 is false), named by Ref.
    /// </summary>
    public class BoolDsItem : INotifyPropertyChanged
    {
        IntItem _item;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Ref
        {
            get { return _item != null ? _item.RefName : null; }
            set
            {
                if (DataStoreItem.valid(value))
                {
                    _item = new IntItem(value, _item_OnValueChanged);
                }
            }
        }

        public bool Value
        {
            // Any non-zero stored value reads as true (2 gives true). No item gives false.
            get { return _item != null && _item.Value != 0; }
            set
            {
                if (_item == null)
                {
                    throw new System.Exception("Attempt to set a BoolDsItem with a null or invalid reference name");
                }
                // True is stored as 1, so after a set the store holds only 0 or 1.
                _item.Value = value ? 1 : 0;
                _item_OnValueChanged(Ref, _item.Value);
            }
        }

        public bool NotValue
        {
            get { return !Value; }
        }

        void _item_OnValueChanged(string @ref, int val)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                // NotValue has no store of its own, so it is reported with every Value change.
                PropertyChanged(this, new PropertyChangedEventArgs("NotValue"));
            }
        }
    }
}
