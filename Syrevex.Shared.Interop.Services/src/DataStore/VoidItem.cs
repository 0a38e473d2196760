/*
 * Wraps a value-less item in the native data store by reference name and serves as a signal. Post
 * asks the core to notify the item's receivers. The native receiver bound to this object then
 * calls valueChanged, which raises OnValueChanged with only the item's name. The constructor
 * taking a receiver also subscribes that handler.
 */
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class VoidItem : DataStoreItem
    {
        public unsafe VoidItem(string refName, VoidDelegate receiver)
            : base(refName)
        {
            NativeVoidDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateVoidReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
                OnValueChanged += receiver;
            }
        }

        /// <summary>
        /// ADPCommand.StopCmd builds one of these without a handler, only to check Valid and Post
        /// to a command's dialog item.
        /// </summary>
        public unsafe VoidItem(string refName)
            : base(refName)
        {
            NativeVoidDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateVoidReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
            }
        }

        public event VoidDelegate OnValueChanged;

        internal void valueChanged()
        {
            string value0 = RefName;
            VoidDelegate eventHandler = OnValueChanged;
            if (eventHandler != null)
                eventHandler(value0);
        }

        /// <summary>
        /// Notifies the item's receivers; a value-less item has nothing else to change.
        /// </summary>
        public void Post()
        {
            NativeDataStore.Post(RefName);
        }
    }
}
