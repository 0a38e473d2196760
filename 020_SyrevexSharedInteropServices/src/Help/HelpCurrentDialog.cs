using Syrevex.Shared.Core;

namespace Syrevex.Shared.Interop.Services.Help
{
    /// <summary>
    /// Empty placeholder with no members. Any state or behaviour for this help dialog has to be
    /// added here.
    /// </summary>
    public class HelpCurrentDialog
    {
    }
}
