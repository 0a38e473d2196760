/*
 * Wraps a void data store item chosen by reference name and posts it when Value is called.
 */
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.ADPUtils
{
    class VoidDsItem
    {

        private VoidItem _item;

        public string Ref
        {
            get
            {
                if (_item != null)
                {
                    return _item.RefName;
                }
                return null;
            }
            set
            {
                // An invalid name is ignored, and any earlier item is kept.
                if (DataStoreItem.valid(value))
                {
                    _item = new VoidItem(value);
                }
            }
        }

        /// <summary>
        /// A valid Ref must have been set first.
        /// </summary>
        public void Value()
        {
            _item.Post();
        }

    }
}
