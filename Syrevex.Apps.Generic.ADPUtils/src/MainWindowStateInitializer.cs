/*
 * A component initializer whose only job is to run MainWindowState.init when the component
 * framework calls init.
 */
using System.Windows;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class MainWindowStateInitializer : Syrevex.Shared.Core.ComponentServices.IComponentInitializer
    {
        public void init()
        {
            MainWindowState.init();
        }
    }
}
