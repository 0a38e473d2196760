/*
 * Finds a control's help URL by handing the control to a GuiTreeHelper that drives a
 * HelpIdVisitor, then returning the TipId that visitor recorded, which stays null if nothing set
 * it.
 */
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.CustomGuiService
{
    public class GuiToolTipService : IGuiToolTipService
    {
        #region IGuiToolTipService Members
        public string GetHelpUrl(Control control)
        {
            IGuiRibbon ribbon = Syrevex.Shared.Core.ComponentServices.Svc<IGuiRibbon>.Value;

            // Visitor tree
            HelpIdVisitor visitor = new HelpIdVisitor();
            GuiTreeHelper treeHelper = new GuiTreeHelper(visitor);
            treeHelper.Visit(control);

            // Get the ToolTip 
            return visitor.TipId;
        }
        #endregion
    }
}
