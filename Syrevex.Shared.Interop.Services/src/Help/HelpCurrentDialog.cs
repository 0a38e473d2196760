using Syrevex.Shared.Core;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.Help
{
    /// <summary>
    /// Help for the dialog that is open now (F1 in a dialog frame).
    /// </summary>
    public class HelpCurrentDialog
    {
        /// <summary>
        /// Shows the help of the dialog the native core has open.
        /// </summary>
        public static void LaunchHelp()
        {
            NativeHelp.LaunchCurrentDialog();
        }
    }
}
