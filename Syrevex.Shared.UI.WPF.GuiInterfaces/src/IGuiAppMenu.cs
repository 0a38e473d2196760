/*
 * Application menu with a write-only image, separate control containers for menu items and footer
 * items, and a setMRU method taking a header, name, count, object and path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiAppMenu
    {
        ImageSource Image { set; }

        IGuiControlContainer MenuItems { get; }
        IGuiControlContainer FooterItems { get; }

        void setMRU(string header, string refName, int numItems, object obj, string path);
    }
}
