/*
 * Creates IGuiCommand objects from a reference name and reports license availability per name.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    public interface IGUICommandFactory
    {
        IGuiCommand newCommand(String refName);
        bool hasLicenseFor(String refName);
    }
}
