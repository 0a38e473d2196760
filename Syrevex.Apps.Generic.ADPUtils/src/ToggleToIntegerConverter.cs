/*
 * Treats its boolean items as a one-of-N choice whose Value is the index of the armed item.
 */
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;

  
namespace Syrevex.Apps.Generic.ADPUtils
{
    public class ToggleToIntegerConverter : BinaryDataSource
    {
        public new int Value
        {
            get
            {
                // Returns the index of the first true item, so items false, true, true give 1; if
                // none is true the result is -1.
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].Value)
                    {
                        return i;
                    }
                }
                return -1;
            }
            set
            {
                // Arms only the item at value and clears the rest; an index out of range, such as
                // -1, clears them all.
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].Value = (i == value);
                }
            }
        }

        /// <summary>
        /// Set the initial item
        /// </summary>
        protected override void initItem(ref BoolItem item)
        {
            item.Value = false;
        }

        /// <summary>
        /// Dont notify the listeners unless exactly one item is true.
        /// </summary>
        protected override void notify()
        {
            int nArmed = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Value)
                {
                    nArmed++;
                }
            }
            // A state with no armed item, or with several, is never passed on.
            if (nArmed == 1)
            {
                base.notify();
            }
        }
    }
}
