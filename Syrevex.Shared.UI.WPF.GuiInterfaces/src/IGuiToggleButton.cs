/*
 * Check box button that adds an UncheckCommand string to the command it inherits.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiToggleButton : IGuiButton, IGuiControl, IGuiCheckBox
    {
        String UncheckCommand { get; set; }
    }
}
