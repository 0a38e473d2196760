/*
 * Startup task that runs after the help startup task and passes the layout service's main window
 * to the registered controller service's Init; Start and Stop do nothing.
 */
using System.Windows;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.CommonResources
{
    [StartupConstraint(typeof(HelpStartupTask), DependencyType.RunAfter)]
    public class SpaceBallServiceStartupTask : IStartupTask
    {
        public void Start()
        {

        }
        public void Execute()
        {
            Window mainWindow = Svc<ILayoutService>.Value.MainWindow;
            ISpaceBallService sbservice = Svc<ISpaceBallService>.Value;
            sbservice.Init(mainWindow);

        }

        public void Stop()
        {
        }
    }
}
