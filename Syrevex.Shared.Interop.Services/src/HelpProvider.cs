/*
 * Shows help for a reference name by passing it unchanged to NativeHelp.Display.
 */
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    public class HelpProvider : IHelpProvider
    {
        public HelpProvider()
        {
        }

        public virtual void DisplayHelp(string refName)
        {
            NativeHelp.Display(refName);
        }
    }
}
