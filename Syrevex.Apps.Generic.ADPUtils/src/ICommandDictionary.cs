using System.Collections.Generic;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// The application's commands by reference name (a service).
    /// </summary>
    public interface ICommandDictionary : IDictionary<string, IGeoCommand>
    {
    }
}
