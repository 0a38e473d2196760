using System;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Runs the named macro through SyrevexCmd while a BusyState is held.
    /// </summary>
    public class ADPMacroCommand : ADPCommand
    {
        public override void Execute(Object parameter)
        {
            bool linkName = false;
            // A parameter that is not an object[] is passed on as null.
            object[] parameters = parameter as object[];
            var adpCommand = new SyrevexCmd(RefName);
            using (var busy = new BusyState())
            {
                adpCommand.Execute(ref linkName, parameters);
            }
        }
    }
}
