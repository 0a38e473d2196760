/*
 * Code-behind for a File menu item whose Exit handler asks the exit service to end the application
 * and shuts the WPF application down only when that call returns true.
 */
using System.Windows;
using System.Windows.Controls;

using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.UI;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for FileMenu
    /// </summary>
    public partial class FileMenu : MenuItem
    {
        public FileMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when Exit is clicked.
        /// </summary>        
        public void OnMenuExit(object sender, RoutedEventArgs e)
        {
            // When exitApp returns false, the application keeps running and nothing more happens
            // here.
            bool exited = ExitService.exitApp(false);

            if(exited)
            {
                Application.Current.Shutdown();
            }
        }

	}
}
