/*
 * Binds a named property to a path on a source object that raises property-change notifications.
 */
using System.ComponentModel;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IBindable
    {
        void SetBinding(string property, INotifyPropertyChanged sourceObj, string sourcePath);
    }
}
