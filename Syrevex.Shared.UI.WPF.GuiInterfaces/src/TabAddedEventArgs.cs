/*
 * Defines the delegate and event data for OnTabbAdded, carrying the added tab through
 * TabEventArgs.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void TabAdded(object sender, TabAddedEventArgs e);

    public class TabAddedEventArgs : TabEventArgs
    {
        public TabAddedEventArgs(IGuiTab tab)
            : base(tab)
        {
        }
    }
}
