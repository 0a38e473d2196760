/*
 * Maps reference names to IGeoCommand instances, with case-sensitive string keys.
 */
using System.Collections.Generic;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class CommandDictionary : Dictionary<string, IGeoCommand>, ICommandDictionary
    {
    }
}
