using Syrevex.Shared.Core;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Help;

namespace Syrevex.Shared.Interop.Services.Help
{
    /// <summary>
    /// Empty placeholder with no members. No help URL is produced by this type as shown.
    /// </summary>
    public class DetailedHelpUrlProvider
    {
    }
}
