/*
 * Copies tooltip text from a ribbon control onto its search clone and adds a footer showing where
 * the original sits in the ribbon, built from the Text of each parent above it.
 */
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.IFGuiService;
using System.Windows;

namespace Syrevex.CustomGuiService
{
    public class ToolTipCloner
    {
        public static void AddToolTips(IGuiControl original, IGuiControl copy)
        {
            IGuiToolTipable toolTipCopy = copy as IGuiToolTipable;
            IGuiToolTipable toolTipOrig = original as IGuiToolTipable;
            if (toolTipCopy != null && toolTipOrig != null)
            {
                // Header and id are copied only together with content, so an original with a
                // header but no content passes no header to the clone.
                if (toolTipOrig.ToolTipContent != null)
                {
                    toolTipCopy.ToolTipContent = toolTipOrig.ToolTipContent;
                    toolTipCopy.ToolTipHeader = toolTipOrig.ToolTipHeader;
                    toolTipCopy.ToolTipId = toolTipOrig.ToolTipId;
                }
                //Otherwise routineConstructionHelper will create a blank tooltip later.
                //We need to do that here because we don't know when we will get to route
                //Construction
                if (string.IsNullOrEmpty(toolTipCopy.ToolTipContent))
                {
                    toolTipCopy.ToolTipHeader = " ";
                    toolTipCopy.ToolTipContent = " ";
                }
                // Walks up the original's parents and prepends each string Text found by
                // reflection, so any parent type with such a property contributes; for example, a
                // control in group Clipboard on tab Home gets the footer "Home > Clipboard > ",
                // trailing separator included.
                string footer = "";
                IGuiControl pigc = original.Parent;
                while (pigc != null)
                {
                    System.Reflection.PropertyInfo pi = pigc.GetType().GetProperty("Text");
                    if (null != pi)
                    {
                        string s = pi.GetValue(pigc, null) as string;
                        if (s != null)
                            footer = s + " > " + footer;
                    }
                    pigc = pigc.Parent;
                }
                toolTipCopy.ToolTipFooter = footer;
            }
        }
    }
}
