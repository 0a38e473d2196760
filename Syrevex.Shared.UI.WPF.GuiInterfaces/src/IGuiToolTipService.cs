/*
 * Returns a help URL string for a given WPF control.
 */
using System;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiToolTipService
    {
        String GetHelpUrl(Control control);
    }
}
