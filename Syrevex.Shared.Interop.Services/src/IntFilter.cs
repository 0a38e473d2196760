/*
 * Exposes an integer data store item remapped through a comma-separated list, and raises
 * PropertyChanged for Value whenever the reference, the list or the stored value changes. Setting
 * Ref creates an IntItem with OnValueChanged as its change delegate. Value then reads the item and
 * maps it through the list.
 */
using System.ComponentModel;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// An integer data store item read through a list: with Filter "3,4,1,2", a stored 1 reads as
    /// 3 and a stored 2 as 4. A value the list does not cover reads as stored.
    /// </summary>
    public class IntFilter : INotifyPropertyChanged
    {
        private IntItem item_;
        private string[] filter_ = new string[0];

        public string Ref
        {
            get { return item_ == null ? null : item_.RefName; }
            set
            {
                item_ = new IntItem(value, new IntDelegate(OnValueChanged));
                // Notifies at once, since the new item may hold a different value.
                OnValueChanged(value, 0);
            }
        }

        public string Filter
        {
            get { return string.Join(",", filter_); }
            set
            {
                // Entries stay strings and are parsed on every read of Value.
                filter_ = value.Split(',');
                OnValueChanged(Ref, 0);
            }
        }

        public int Value
        {
            get
            {
                // Without a Ref the stored value is 0, which the list never covers, so Value reads
                // 0.
                int stored = item_ == null ? 0 : item_.Value;
                int mapped;
                // The stored value is a 1-based index into the list, so stored 1 reads filter_[0].
                // An entry that does not parse falls back to the stored value: with Filter "3,x",
                // stored 2 reads as 2.
                if (stored >= 1 && stored <= filter_.Length && int.TryParse(filter_[stored - 1], out mapped))
                {
                    return mapped;
                }
                return stored;
            }
        }

        private void OnValueChanged(string @ref, int val)
        {
            // The local copy keeps a handler removed on another thread between the check and the
            // call from causing a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs("Value"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
