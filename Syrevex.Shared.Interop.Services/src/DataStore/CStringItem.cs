/*
 * Wraps a string item in the native data store, read and written through Value by reference name
 * on each access. Each constructor registers a native receiver bound to this object, so the core
 * can call valueChanged. valueChanged reads the native string and raises OnValueChanged with the
 * item's name and the new text. The constructor taking a receiver also subscribes that handler.
 */
using System;
using System.Runtime.InteropServices;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class CStringItem : DataStoreItem
    {
        public unsafe CStringItem(string refName, CStringDelegate receiver)
            : base(refName)
        {
            NativeCStringDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateCStringReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
                OnValueChanged += receiver;
            }
        }

        public unsafe CStringItem(string refName)
            : base(refName)
        {
            NativeCStringDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateCStringReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
            }
        }

        public event CStringDelegate OnValueChanged;

        unsafe internal void valueChanged(GeoCString* str)
        {
            // The first eight bytes of the native string record are read as an address, and the
            // UTF-16 text there is copied up to its terminating null.
            string value1 = Marshal.PtrToStringUni(new IntPtr(*(long*)str));
            string value0 = RefName;
            CStringDelegate eventHandler = OnValueChanged;
            if (eventHandler != null)
                eventHandler(value0, value1);
        }

        public string Value
        {
            get { return NativeDataStore.GetString(RefName); }
            set { NativeDataStore.Set(RefName, value); }
        }

        /// <summary>
        /// Creates the item with its first value. The stand-in core keeps strings of any length,
        /// so the capacity is not enforced.
        /// </summary>
        public static void CreateItem(string refName, string value, int capacity, DataFlag flags)
        {
            // The numeric bounds are passed as the widest double range.
            NativeDataStore.Create(refName, value, double.MinValue, double.MaxValue);
        }
    }
}
