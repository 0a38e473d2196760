/*
 * Records routed events and property changes, each tied to the control involved.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiRibbonLogger
    {
        void LogEvent(IGuiControl control, RoutedEventArgs e); 

        void LogPropertyChange(IGuiControl control, string propName);
    }
}
