/*
 * Defines the delegate and event data for OnTabRemoved, carrying the removed tab through
 * TabEventArgs.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void TabRemoved(object sender, TabRemovedEventArgs e);

    public class TabRemovedEventArgs : TabEventArgs
    {
        public TabRemovedEventArgs(IGuiTab tab)
            : base(tab)
        {
        }
    }
}
