/*
 * Abstract base that holds a tab and a tab group, both fixed at construction. Unlike TabEventArgs,
 * it does not derive from EventArgs.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public abstract class TabGroupEventArgs
    {
        private IGuiTab _tab;
        private IGuiTabGroup _tabGroup;

        public TabGroupEventArgs(IGuiTab tab, IGuiTabGroup tabGroup)
        {
            _tab = tab;
            _tabGroup = tabGroup;
        }

        public IGuiTab Tab
        {
            get { return _tab; }
        }

        public IGuiTabGroup TabGroup
        {
            get { return _tabGroup; }
        }
    }
}
