/*
 * Common contract for the wrapper controls. It covers name, visibility, enabled state and size,
 * along with a read-only parent, the wrapped WPF Control, and a Clone method that returns another
 * IGuiControl.
 */
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiControl
    {
        string Name { get; set; }

        bool IsVisible { get; set; }
        void BindVisibility(object source, string path);

        bool IsEnabled { get; set; }
        void BindEnabled(object source, string path);

        IGuiControl Parent { get; }

        ControlSize Size { get; set; }

        Control Control { get; }

        IGuiControl Clone();
    }
}
