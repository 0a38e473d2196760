/*
 * Defines the delegate and event data for OnTabGroupRemoved, carrying both the tab and the removed
 * group.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void TabGroupRemoved(object sender, TabGroupRemovedEventArgs e);

    public class TabGroupRemovedEventArgs : TabGroupEventArgs
    {
        public TabGroupRemovedEventArgs(IGuiTab tab, IGuiTabGroup tabGroup)
            : base(tab, tabGroup)
        {
        }
    }
}
