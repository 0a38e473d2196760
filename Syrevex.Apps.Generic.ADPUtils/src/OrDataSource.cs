/*
 * Value is true when any item is true, and false when there are no items; assignments are ignored
 * and each item starts false.
 */
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.ADPUtils
{
    class OrDataSource : BinaryDataSource
    {

        public new bool Value
        {
            get
            {
                bool res = false;
                foreach (BoolItem i in Items)
                {
                    res = res || i.Value;
                }
                return res;
            }
            set
            { }
        }

        protected override void initItem(ref BoolItem item)
        {
            item.Value = false;
        }
    }
}
