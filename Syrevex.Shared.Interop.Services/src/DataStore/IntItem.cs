/*
 * Wraps an integer item in the native data store by reference name. A native receiver bound to
 * this object lets the core call valueChanged and so raise OnValueChanged. The constructor taking
 * a receiver also subscribes that handler.
 */
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class IntItem : DataStoreItem
    {
         public unsafe IntItem(string refName, IntDelegate receiver)
             : base(refName)
        {
            NativeIntDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateIntReceiver(base.iRef, rec_, this);
            unsafe
            {
                // The handler joins this object's event only; another IntItem made for the same
                // name has its own event.
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
                OnValueChanged += receiver;
            }
        }

        public unsafe IntItem(string refName)
             : base(refName)
        {
            NativeIntDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateIntReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
            }
        }

        public event IntDelegate OnValueChanged;

        /// <summary>
        /// Handlers get the item's reference name first, then the new value.
        /// </summary>
        internal void valueChanged(int val)
        {
            string value0 = RefName;
            IntDelegate eventHandler = OnValueChanged;
            if (eventHandler != null)
                eventHandler(value0, val);
        }

        /// <summary>
        /// Each read and write goes to the core; nothing is cached in this object.
        /// </summary>
        public int Value
        {
            get { return NativeDataStore.GetInt(RefName); }
            set { NativeDataStore.Set(RefName, value); }
        }

        /// <summary>
        /// Creates the item with its first value and bounds; later writes are clamped to them.
        /// </summary>
        public static void CreateItem(string refName, int init, int min, int max, DataFlag flags)
        {
            NativeDataStore.Create(refName, init, min, max);
        }
    }
}
