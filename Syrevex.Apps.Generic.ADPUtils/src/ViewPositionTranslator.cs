/*
 * Points the inherited integer filter at the current view position item with a fixed seven-value
 * list.
 */
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class ViewPositionTranslator : IntFilter
    {
        public ViewPositionTranslator()
        {
            Ref = "View/Current ViewPos";
            Filter = "3,4,1,2,5,6,7";
        }
    }
}
