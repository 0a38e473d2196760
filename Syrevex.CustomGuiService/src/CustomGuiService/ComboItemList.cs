/*
 * Holds a list of strings and an integer selection for data binding, raising PropertyChanged when
 * either is set; assigning comma-separated text to StringList rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Syrevex.CustomGuiService
{
    public class ComboItemList : INotifyPropertyChanged
    {
        public int SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                // Raised on every assignment, even when the value is unchanged.
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedItem"));
            }
        }

        public IList<string> ItemList
        {
            get
            {
                return _itemList;
            }

        }

        public string StringList
        {
            set
            {
                // The list is cleared before splitting, so a null value leaves it empty before the
                // exception.
                _itemList.Clear();
                // Empty and untrimmed entries are kept: "a,,b" yields "a", "", "b".
                foreach (string item in value.Split(','))
                {
                    _itemList.Add(item);
                }
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ItemList"));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The same instance is kept and refilled in place.
        /// </summary>
        private IList<string> _itemList = new List<string>();
        private int _selectedItem;
    }
}
