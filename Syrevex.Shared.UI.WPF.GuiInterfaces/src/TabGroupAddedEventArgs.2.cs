namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    /// <summary>
    /// Adds no members; the type alone tells handlers the tab was added.
    /// </summary>
    public class TabGroupAddedEventArgs : TabGroupEventArgs
    {
        public TabGroupAddedEventArgs(IGuiTab tab, IGuiTabGroup tabGroup)
        :
        base(tab, tabGroup)
        {
        }
    }
}
