/*
 * Mirrors the recent-files list from the data store into an ObservableCollection. The count comes
 * from "General/Recent Files/NumItems" and the paths from items numbered from 1. The list is
 * rebuilt at startup, when MaxItems changes and when "General/Recent Files/Updated" fires. Only
 * that last path and Clear raise PropertyChanged for MRUList.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Core;

namespace Syrevex.Shared.Interop.Services
{
    public class MRUService : INotifyPropertyChanged, IMRUService
    {
        public MRUService()
        {
            mruList_ = new ObservableCollection<string>();
            // Int32.MaxValue leaves the stored count as the only limit. mruList_ must exist before
            // CreateMRUList clears it.
            maxItems_ = Int32.MaxValue;
            CreateMRUList();
            listener_ = new VoidItem("General/Recent Files/Updated");
            listener_.OnValueChanged += new DataStore.VoidDelegate(MRUChanged);
        }

        public virtual ObservableCollection<string> MRUList
        {
            get
            {
                return mruList_;
            }
        }

        public virtual int MaxItems
        {
            get
            {
                return maxItems_;
            }
            set
            {
                maxItems_ = value;
                CreateMRUList();
            }
        }

        /// <summary>
        /// Nulls each stored entry up to the capped count but leaves NumItems as it is. The rebuild
        /// then skips the empty entries, so the list ends empty.
        /// </summary>
        public virtual void Clear()
        {
            int i, max;
            max = new IntItem("General/Recent Files/NumItems").Value;
            max = Math.Min(max, maxItems_);
            for (i = 1; i <= max; ++i)
            {
                new StringItem("General/Recent Files/" + i).Value = null;
            }
            MRUChanged(null);
        }

        /// <summary>
        /// Reads min(NumItems, MaxItems) entries and skips null or empty ones. NumItems 5 with
        /// MaxItems 3 reads items 1 to 3, and a count of 0 or less gives an empty list.
        /// </summary>
        public void CreateMRUList()
        {
            mruList_.Clear();
            int i, max;
            max = new IntItem("General/Recent Files/NumItems").Value;
            max = Math.Min(max, maxItems_);
            for (i = 1; i <= max; ++i)
            {
                StringItem value = new StringItem("General/Recent Files/" + i);
                if (!string.IsNullOrEmpty(value.Value))
                {
                    mruList_.Add(value.Value);
                }
            }
        }

        public void MRUChanged(string @ref)
        {
            CreateMRUList();
            raise_PropertyChanged(this, new PropertyChangedEventArgs("MRUList"));
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void raise_PropertyChanged(object value0, PropertyChangedEventArgs value1)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        private ObservableCollection<string> mruList_;
        private VoidItem listener_;
        private int maxItems_;
    }
}
