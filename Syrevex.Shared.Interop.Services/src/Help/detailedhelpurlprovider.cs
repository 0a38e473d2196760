using Syrevex.Shared.Core;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Help;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.Help
{
    /// <summary>
    /// Gives the URL of the detailed help page that is shown now.
    /// </summary>
    public class DetailedHelpUrlProvider
    {
        /// <summary>
        /// The URL of the help page shown last, or null.
        /// </summary>
        public static string GetCurrentUrl()
        {
            return NativeHelp.CurrentUrl;
        }
    }
}
