/*
 * Abstract base for tab event data. It holds the affected tab, which is set once in the
 * constructor.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public abstract class TabEventArgs : EventArgs
    {
        private IGuiTab _tab;

        public TabEventArgs(IGuiTab tab)
        {
            _tab = tab;
        }

        public IGuiTab Tab
        {
            get { return _tab; }
        }
    }
}
