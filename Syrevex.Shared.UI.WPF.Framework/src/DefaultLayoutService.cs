/*
 * Supplies the framework's default layout: a relative pack URI to MainWindow.xaml in the Framework
 * assembly, and a main window. That window is the application's current main window, or a newly
 * built MainWindow on each read while none is set, so the property never returns null.
 */
using System;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class DefaultLayoutService : ILayoutService
    {
        #region ILayoutService Members

        public Uri StartupUri
        {
            get { return new Uri("/Framework;component/MainWindow.xaml", UriKind.Relative); }
        }

        public Window MainWindow
        {
            get 
            {
                if (Application.Current.MainWindow == null)
                {
                    Window window = new MainWindow();
                    return window;
                }
                else
                    return Application.Current.MainWindow; 
            }
        }

        #endregion
    }
}
