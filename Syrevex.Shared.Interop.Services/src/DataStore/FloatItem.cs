/*
 * Wraps a floating-point item in the native data store by reference name. Constructors register a
 * native receiver bound to this object, through which the core calls valueChanged to raise
 * OnValueChanged with the name and the new value. The constructor taking a receiver also
 * subscribes that handler. Min and Max read the item's bounds from the core on each access.
 */
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class FloatItem : DataStoreItem
    {
         public unsafe FloatItem(string refName, FloatDelegate receiver)
             : base(refName)
        {
            NativeFloatDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateFloatReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
                OnValueChanged += receiver;
            }
        }

        public unsafe FloatItem(string refName)
             : base(refName)
        {
            NativeFloatDataStoreReceiver receiver2 = NativeDataStoreUtilities.CreateFloatReceiver(base.iRef, rec_, this);
            unsafe
            {
                NativeDataStoreReceiver.SetReceiver(rec_, receiver2);
            }
        }

        public event FloatDelegate OnValueChanged;

        /// <summary>
        /// The local copy keeps the null check and the call on the same delegate.
        /// </summary>
        internal void valueChanged(double val)
        {
            string value0 = RefName;
            FloatDelegate eventHandler = OnValueChanged;
            if (eventHandler != null)
                eventHandler(value0, val);
        }

        public double Value
        {
            get { return NativeDataStore.GetFloat(RefName); }
            set { NativeDataStore.Set(RefName, value); }
        }

        public double Min
        {
            get { return NativeDataStore.Min(RefName); }
        }

        public double Max
        {
            get { return NativeDataStore.Max(RefName); }
        }

        /// <summary>
        /// Sets the item's value from outside the item.
        /// </summary>
        public static void OverrideItem(string refName, float value)
        {
            // The float is widened to double; widening is exact, so 0.1f arrives as
            // 0.100000001490116..., not 0.1.
            NativeDataStore.Set(refName, (double)value);
        }
    }
}
