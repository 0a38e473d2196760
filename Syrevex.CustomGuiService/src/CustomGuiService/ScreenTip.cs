/*
 * An Infragistics ribbon screen tip that also keeps the IGuiToolTipable control it was created
 * for, exposed as TipableOwner.
 */
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    class ScreenTip : XamRibbonScreenTip, IGuiScreenTip
    {
        public ScreenTip(IGuiToolTipable control)
        {
            _control = control;
        }

        public IGuiToolTipable TipableOwner
        {
            get { return _control; }
        }

        private IGuiToolTipable _control;
    }
}
