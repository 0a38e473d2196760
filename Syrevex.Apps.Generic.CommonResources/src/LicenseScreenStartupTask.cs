/*
 * Startup hooks for the license screen. The numbered variant shows the trial license dialog from
 * Start when needed. The variant that implements IStartupTask declares a UI dependency on the
 * main-window task and does nothing in any phase.
 */
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class LicenseScreenStartupTask2
    {
        public void Start()
        {

            TrialLicenseInfo t = new TrialLicenseInfo();
            t.ShowDialogIfNeeded();
        }

        public void Execute()
        {
        }

        public void Stop()
        {
        }
    }

    [StartupConstraint(typeof(ShowMainWindowStartupTask), DependencyType.UI_DEPENDENCY)]
    public class LicenseScreenStartupTask : IStartupTask
    {
        public void Start()
        {

        }

        public void Execute()
        {

        }

        public void Stop()
        {
        }
    }
}
