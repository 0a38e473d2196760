/*
 * Event data for IGuiRibbon.OnTabSelectionChanged. The base Tab holds the first constructor
 * argument and PreviousTab holds the second, and both are read-only.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void TabSelectionChanged(object sender, TabSelectionChangedEventArgs e);

    public class TabSelectionChangedEventArgs : TabEventArgs
    {
        private IGuiTab _previousTab;

        public TabSelectionChangedEventArgs(IGuiTab tab, IGuiTab previousTab)
            : base(tab)
        {
            _previousTab = previousTab;
        }

        public IGuiTab PreviousTab
        {
            get { return _previousTab; }
        }
    }
}
