/*
 * Startup task, ordered after ShowMainWindowStartupTask, that first picks which document window to
 * activate and then activates the docked tile named "mgr tile". A NullReferenceException in either
 * step is swallowed, so the second step is still attempted. The window switch is queued on the
 * dispatcher and runs later, outside the try block that surrounds it.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using Syrevex.Shared.UI.WPF.Framework;

using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.Interop.Services.Wpf;

namespace Syrevex.Apps.Generic.CommonResources
{
    [Syrevex.Shared.Core.ComponentServices.StartupConstraint(typeof(ShowMainWindowStartupTask),
    Syrevex.Shared.Core.ComponentServices.DependencyType.After)]
    public class DocumentWindowsStartupTask : Shared.Core.ComponentServices.IStartupTask
    {
        public void Start()
        {
        }

        public void Execute()
        {
            try
            {
                IDocumentWindows docWindows = Shared.Core.ComponentServices.Svc<IDocumentWindows>.Value;
                string start = "Start";

                IAppRegistry appRegistry = Shared.Core.ComponentServices.Svc<IAppRegistry>.Value;
                string value = appRegistry.find("App/Startup/FileAction");

                IntItem ShowGettingStartedTab = new IntItem("General/ShowGettingStartedTab");
                // The window is "Graphics" when the App/Startup/FileAction setting is exactly
                // "true" or the getting-started flag is anything other than 1. For example, a
                // missing setting with the flag at 1 keeps "Start".
                if ((!string.IsNullOrEmpty(value) && value.Equals("true")) || ShowGettingStartedTab.Value != 1 )
                {
                    start = "Graphics";
                }

                // Have to wait for the main window to be loaded before making the document window active
                Application.Current.Dispatcher.BeginInvoke((Action)(() => { docWindows.MakeActive( start ); }),
                    DispatcherPriority.Loaded, null);


            }
            catch (NullReferenceException) { }

            try
            {
                IDockManager dockManager = Shared.Core.ComponentServices.Svc<IDockManager>.Value;
                IDockedTile defaultDockedTile = dockManager.FindTile("mgr tile");
                // If FindTile yields null, this call throws the NullReferenceException that is
                // caught below.
                defaultDockedTile.MakeActive();
            }
            catch (NullReferenceException) { }
        }

        public void Stop()
        {
        }
    }
}
