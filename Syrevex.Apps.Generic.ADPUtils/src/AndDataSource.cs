/*
 * Reports the logical AND of its BoolItem entries, with new items starting true.
 */
namespace Syrevex.Apps.Generic.ADPUtils
{
    public class AndDataSource : BinaryDataSource
    {
        public bool Value
        {
            get
            {
                // With no items the result stays true. The setter ignores assignments.
                bool result = true;
                foreach (BoolItem item in Items)
                {
                    result = result && item.Value;
                }
                return result;
            }
            set { }
        }

        protected override void initItem(
            ref BoolItem item)
        {
            item.Value = true;
        }
    }
}
