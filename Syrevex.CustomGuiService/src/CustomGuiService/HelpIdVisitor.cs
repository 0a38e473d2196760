/*
 * Visitor that looks for the GUI element whose underlying control is the one passed as data, and
 * records that element's help URL as TipId. Tab, tab group and control visits compare by reference
 * and return true on a match; ribbon and app-menu visits always return false. A matching element
 * without IGuiHelpProvider still returns true but leaves TipId unchanged.
 */
using System.Windows.Controls;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    class HelpIdVisitor: IGuiTreeVisitor
    {
        /// <summary>
        /// Each match that has a help provider overwrites this; null until then.
        /// </summary>
        private string _tipId;
        public string TipId { get { return _tipId; } }

        public bool Visit(IGuiRibbon ribbon, object data)
        {
            return false;
        }

        public bool Visit(IGuiTab tab, object data)
        {
            Control tabControl = tab.Control;
            // Data that is null or not a Control becomes null, which matches a tab whose Control
            // is null.
            Control control = data as Control;

            if (tabControl == control)
            {
                IGuiHelpProvider help = tab as IGuiHelpProvider;
                if (help != null)
                {
                    _tipId = help.HelpURL;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Visit(IGuiTabGroup group, object data)
        {
            Control control = data as Control;
            if (group.Control == control)
            {
                IGuiHelpProvider help = group as IGuiHelpProvider;
                if (help != null)
                {
                    _tipId = help.HelpURL;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Visit(IGuiControl guiControl, object data)
        {
            Control control = data as Control;
            // A menu entry is compared by the tool it wraps, so it resolves to the GUI control
            // that owns that tool.
            if (control is ToolMenuItem)
                control = ((ToolMenuItem)control).Tool as Control;

            if (guiControl.Control == control)
            {
                IGuiHelpProvider help = guiControl as IGuiHelpProvider;
                if (help != null)
                {
                    _tipId = help.HelpURL;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Visit(IGuiAppMenu menu, object data)
        {
            return false;
        }
    }
}
