/*
 * Links typed data-store items to the native data store. NativeDataStoreUtilities builds one
 * receiver per item type. Each receiver copies the reference out of the native GeoCString and
 * keeps a delivery callback that reads the changed value back from the store with the getter that
 * matches the item type. SetReceiver then subscribes the reference, the item and the callback
 * together. After that, the callback gets the item as object and the store path.
 */
using System;
using Syrevex.NativeHost;
using Syrevex.Shared.Interop.Converters;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    /// <summary>
    /// Joins an item to the native data store: subscribes the item to its reference, and hands
    /// each change on to the item with the value read back from the store.
    /// </summary>
    internal class NativeDataStoreReceiver
    {
        private string ref_;
        private DataStoreItem item_;
        /// <summary>
        /// Each subclass passes a callback that casts the object back to its own item type, so the
        /// item subscribed with it must be of that type.
        /// </summary>
        private Action<object, string> deliver_;

        protected unsafe NativeDataStoreReceiver(GeoCString* @ref, DataStoreItem item, Action<object, string> deliver)
        {
            // new String over the sbyte pointer copies the characters into a managed string, so
            // the receiver keeps no pointer into the native GeoCString after construction.
            ref_ = new String(@ref->c_str());
            item_ = item;
            deliver_ = deliver;
        }

        /// <summary>
        /// The store holds the item weakly, so a receiver keeps no item alive.
        /// </summary>
        internal static unsafe void SetReceiver(IGeoDataReceiver* rec, NativeDataStoreReceiver receiver)
        {
            NativeDataStore.Subscribe(receiver.ref_, receiver.item_, receiver.deliver_);
        }
    }

    internal class NativeIntDataStoreReceiver : NativeDataStoreReceiver
    {
        internal unsafe NativeIntDataStoreReceiver(GeoCString* @ref, IntItem item)
            : base(@ref, item, (o, path) => ((IntItem)o).valueChanged(NativeDataStore.GetInt(path))) { }
    }

    internal class NativeFloatDataStoreReceiver : NativeDataStoreReceiver
    {
        internal unsafe NativeFloatDataStoreReceiver(GeoCString* @ref, FloatItem item)
            : base(@ref, item, (o, path) => ((FloatItem)o).valueChanged(NativeDataStore.GetFloat(path))) { }
    }

    internal class NativeStringDataStoreReceiver : NativeDataStoreReceiver
    {
        internal unsafe NativeStringDataStoreReceiver(GeoCString* @ref, StringItem item)
            : base(@ref, item, (o, path) => ((StringItem)o).valueChanged(NativeDataStore.GetString(path))) { }
    }

    internal class NativeVoidDataStoreReceiver : NativeDataStoreReceiver
    {
        /// <summary>
        /// Void items carry no value, so the store is not read; the change itself is the signal.
        /// </summary>
        internal unsafe NativeVoidDataStoreReceiver(GeoCString* @ref, VoidItem item)
            : base(@ref, item, (o, path) => ((VoidItem)o).valueChanged()) { }
    }

    internal class NativeCStringDataStoreReceiver : NativeDataStoreReceiver
    {
        internal unsafe NativeCStringDataStoreReceiver(GeoCString* @ref, CStringItem item)
            : base(@ref, item, Deliver) { }

        /// <summary>
        /// Hands the value on as the native string the item reads.
        /// </summary>
        private static unsafe void Deliver(object item, string path)
        {
            // The store's string is converted to ANSI and wrapped in a GeoCString on the stack
            // only while valueChanged runs. The finally block destructs it even if the item
            // throws, so an item that needs the value later must copy it.
            using (StringToAnsi ansi = new StringToAnsi(NativeDataStore.GetString(path)))
            {
                GeoCString value;
                GeoCString.Construct(&value, ansi.value());
                try
                {
                    ((CStringItem)item).valueChanged(&value);
                }
                finally
                {
                    GeoCString.Destruct(&value);
                }
            }
        }
    }

    internal static class NativeDataStoreUtilities
    {
        /// <summary>
        /// Each Create method only builds the receiver, and none of them subscribes it; subscribing
        /// happens separately through SetReceiver.
        /// </summary>
        internal static unsafe NativeIntDataStoreReceiver CreateIntReceiver(GeoCString* @ref, IGeoDataReceiver* rec, IntItem item)
        {
            return new NativeIntDataStoreReceiver(@ref, item);
        }

        internal static unsafe NativeFloatDataStoreReceiver CreateFloatReceiver(GeoCString* @ref, IGeoDataReceiver* rec, FloatItem item)
        {
            return new NativeFloatDataStoreReceiver(@ref, item);
        }

        internal static unsafe NativeStringDataStoreReceiver CreateStringReceiver(GeoCString* @ref, IGeoDataReceiver* rec, StringItem item)
        {
            return new NativeStringDataStoreReceiver(@ref, item);
        }

        internal static unsafe NativeCStringDataStoreReceiver CreateCStringReceiver(GeoCString* @ref, IGeoDataReceiver* rec, CStringItem item)
        {
            return new NativeCStringDataStoreReceiver(@ref, item);
        }

        internal static unsafe NativeVoidDataStoreReceiver CreateVoidReceiver(GeoCString* @ref, IGeoDataReceiver* rec, VoidItem item)
        {
            return new NativeVoidDataStoreReceiver(@ref, item);
        }
    }
}
