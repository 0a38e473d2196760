/*
 * Defines the delegate and event data for OnTabGroupAdded, carrying both the tab and the added
 * group.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void TabGroupAdded(object sender, TabGroupAddedEventArgs e);

    public class TabGroupAddedEventArgs : TabGroupEventArgs
    {
        public TabGroupAddedEventArgs(IGuiTab tab, IGuiTabGroup tabGroup)
            : base(tab, tabGroup)
        {
        }
    }
}
