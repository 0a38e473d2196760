/*
 * Accepts raw WPF controls rather than IGuiControl wrappers.
 */
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTabControl
    {
        void AddControl(Control control);
    }
}
