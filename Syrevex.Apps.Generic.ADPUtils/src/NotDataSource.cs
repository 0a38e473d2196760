/*
 * Exposes the negation of Item1 as Value; assignments to Value are ignored, and each item starts
 * out true.
 */
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class NotDataSource : BinaryDataSource
    {
        
        public new bool Value
        {
            get
            {
                return !Item1;
            }
            set
            { }
        }

        protected override void initItem(ref BoolItem item)
        {
            item.Value = true;
        }

    }
}
