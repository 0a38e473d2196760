namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    /// <summary>
    /// Adds no members; the type alone tells handlers the tab was removed.
    /// </summary>
    public class TabGroupRemovedEventArgs : TabGroupEventArgs
    {
        public TabGroupRemovedEventArgs(IGuiTab tab, IGuiTabGroup tabGroup)
        :
        base(tab, tabGroup)
        {
        }
    }
}
