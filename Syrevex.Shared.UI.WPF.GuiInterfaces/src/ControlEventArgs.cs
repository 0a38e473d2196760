/*
 * Base event data that holds the IGuiControl a container added or removed. It is set once by the
 * constructor and is read-only afterwards.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public class ControlEventArgs : EventArgs
    {
        private IGuiControl _control;

        public ControlEventArgs(IGuiControl control)
        {
            _control = control;
        }

        public IGuiControl Control
        {
            get { return _control; }
        }
    }
}
