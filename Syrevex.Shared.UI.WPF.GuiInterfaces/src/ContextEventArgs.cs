/*
 * Base event data that holds the IGuiContext affected by a ribbon change. The context is set once
 * in the constructor and is read-only afterwards.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public class ContextEventArgs : EventArgs
    {
        private IGuiContext _context;

        public ContextEventArgs(IGuiContext context)
        {
            _context = context;
        }

        public IGuiContext Context
        {
            get { return _context; }
        }
    }
}
