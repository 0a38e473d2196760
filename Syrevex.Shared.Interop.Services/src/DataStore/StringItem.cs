/*
 * Wraps a string item in the native data store by reference name. Unlike CStringItem, its receiver
 * hands valueChanged a managed string, so no pointer is read here. The constructor taking a
 * receiver also subscribes that handler, and Value reads and writes the core on each access.
 */
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class StringItem : DataStoreItem
    {
        public unsafe StringItem(string refName, StringDelegate receiver):base(refName)
        {
            NativeStringDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateStringReceiver(base.iRef, rec_, this);
            unsafe
            {
               
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
                OnValueChanged += receiver;
            }
        }

        public unsafe StringItem(string refName) : base(refName)
        {
            NativeStringDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateStringReceiver(base.iRef, rec_, this);
            unsafe
            {

                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
            }
        }

        public event StringDelegate OnValueChanged;

        /// <summary>
        /// Handlers get the item's reference name, then the new text; with no handlers nothing
        /// happens.
        /// </summary>
        internal void valueChanged(string val)
        {
            string value0 = RefName;
            StringDelegate eventHandler = OnValueChanged;
            if (eventHandler != null)
                eventHandler(value0, val);
        }

        public string Value
        {
            get { return NativeDataStore.GetString(RefName); }
            set { NativeDataStore.Set(RefName, value); }
        }
    }
}
