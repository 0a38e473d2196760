/*
 * Gives an element settable tool tip id, header, footer and content strings.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiToolTipable
    {
        String ToolTipId { get; set; }

        String ToolTipHeader { get; set; }

        String ToolTipFooter { get; set; }

        String ToolTipContent { get; set; }
    }
}
