using Syrevex2013.Winrt.GeoCommon.Shared.DataStore;
using Syrevex2013.Winrt.GeoCommon.Shared.Services.Help;

namespace Syrevex.Shared.Interop.Services.Help
{
    /// <summary>
    /// Empty implementation of IHelpMapService with no members. It compiles only while that
    /// interface declares nothing abstract.
    /// </summary>
    public class HelpMapService : IHelpMapService
    {
    }
}
