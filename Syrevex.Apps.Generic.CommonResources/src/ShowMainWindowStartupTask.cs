/*
 * Shows the main window once the SpaceBall startup task has succeeded. Based on preferences, it
 * also activates the "Start" tab, closes the splash screen, hooks window messages and forces
 * software rendering. Start does all the work, while Execute and Stop are empty. The message hook
 * saves window state and shuts down on session end, and forwards raw input to the SpaceBall
 * service. The Post flag decides whether the visible-window data store item is written last.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Apps.Generic.ADPUtils;
using BoolDsItem = Syrevex.Apps.Generic.ADPUtils.BoolDsItem;

namespace Syrevex.Apps.Generic.CommonResources
{
    [StartupConstraint(typeof(SpaceBallServiceStartupTask), DependencyType.Success)]
    public class ShowMainWindowStartupTask : IStartupTask
    {
        /// <summary>
        /// True by default; when false, Start skips writing "GUI/Main Window Visible".
        /// </summary>
        private bool post_;

        public ShowMainWindowStartupTask(bool post)
        {
            post_ = post;
        }

        public ShowMainWindowStartupTask()
        {
            post_ = true;
        }

        public void Start()
        {
            // If the auto open tab preference exists and is set, show the getting started tab.
            IDocumentWindows docWindows = Svc<IDocumentWindows>.Value;
            if (docWindows != null)
            {
                IntItem showGettingStartedTab = new IntItem("General/ShowGettingStartedTab");
                if (showGettingStartedTab.Value == 1)
                {
                    // Queued at Loaded priority so the tab is activated when the dispatcher
                    // reaches that priority, not inline before the window is shown.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => docWindows.MakeActive("Start")),
                    System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }

            ILayoutService layout = Svc<ILayoutService>.Value;
            Window mainWindow = layout.MainWindow;

            // Show the window.
            mainWindow.Show();

            ISplashScreen splash = Svc<ISplashScreen>.Value;
            if (splash != null)
            {
                splash.Close();
            }

            // Add the wndProc hook.
            WindowInteropHelper helper = new WindowInteropHelper(mainWindow);
            // The window handle exists only once the window has been shown, so this must follow
            // Show.
            HwndSource source = HwndSource.FromHwnd(helper.Handle);
            source.AddHook(new HwndSourceHook(WndProc));

            IntItem setting = new IntItem("GUI/Hardware Rendering");
            // Only a stored value of 0 selects software rendering; any other value leaves the
            // default render mode.
            bool softwareMode = (setting.Value == 0);
            if (softwareMode)
            {
                HwndTarget hwndTarget = source.CompositionTarget;
                hwndTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            }


            // Note:  This needs to be after everything is setup

            // Send out the notification if requested
            if (post_)
            {
                BoolDsItem mainWindoVisible = new BoolDsItem();
                mainWindoVisible.Ref = "GUI/Main Window Visible";
                mainWindoVisible.Value = true; // When using transient, this is set before the startup tasks are completed, so it won't get posted. Get around it...
            }
        }

        public void Execute()
        {
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Can change after construction, but only its value at the moment Start runs has any
        /// effect.
        /// </summary>
        public bool Post
        {
            get
            {
                return post_;
            }

            set
            {
                post_ = value;
            }
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x2: // WM_DESTROY

                    handled = true;

                    break;

                case 0x11: // WM_QUERYENDSESSION

                    handled = true;
                    // Returning 1 tells Windows the application agrees to end the session.
                    return new IntPtr(1);

                case 0x16: // WM_ENDSESSION

                    handled = true;

                    // Save the main window before the application shuts down.
                    if (wParam != IntPtr.Zero)
                    {
                        // Reached only when wParam is nonzero, meaning the session really is
                        // ending; a cancelled end skips both saving and shutdown.
                        MainWindowState.save();

                        Application.Current.Shutdown();
                    }

                    break;

                case 0xff: // WM_INPUT.

                    // Handle directly in SpaceBall service
                    ISpaceBallService spaceBall = Svc<ISpaceBallService>.Value;
                    // Forwarded only if the service implements IWindowMessagehandler; otherwise
                    // the method returns zero with handled unchanged.
                    IWindowMessagehandler messageHandler = spaceBall as IWindowMessagehandler;
                    if (messageHandler != null)
                    {
                        messageHandler.WndProc(hwnd, msg, wParam, lParam, ref handled);
                    }

                    break;
            }

            return IntPtr.Zero;
        }
    }
}
