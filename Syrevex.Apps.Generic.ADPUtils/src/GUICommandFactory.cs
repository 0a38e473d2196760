using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Makes the commands that GAML elements name by their Ref (a service): the .NET command the
    /// command dictionary holds under that name, else a new native ADPCommand on each call (each
    /// caller writes its own values into it), which the dictionary then keeps until the next one.
    /// </summary>
    public class GUICommandFactory : IGUICommandFactory
    {
        public IGuiCommand newCommand(string refName)
        {
            ICommandDictionary commands = Svc<ICommandDictionary>.Value;
            IGeoCommand command;
            if (!commands.TryGetValue(refName, out command) || command is ADPCommand)
            {
                command = new ADPCommand() { RefName = refName };
                commands[refName] = command;
            }
            return command;
        }

        /// <summary>
        /// Asks the native core's licence manager.
        /// </summary>
        public bool hasLicenseFor(string refName)
        {
            return Syrevex.Shared.Interop.Services.LicenseManager.isValidLicense(refName);
        }
    }
}
