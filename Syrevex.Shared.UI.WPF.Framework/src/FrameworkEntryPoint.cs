using System;
using Syrevex.Shared.Core.ComponentServices;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    /// <summary>
    /// Builds the Application in init and runs it in MainEntryPoint, so init must run first or
    /// Application.Current is null.
    /// </summary>
    class FrameworkEntryPoint: IEntryPointService, IComponentInitializer
    {
        #region IEntryPointService Members
        /// <summary>
        /// Creates and run the WPF application, used as the program's entry point.
        /// </summary>
        /// <param name="args">Any argument strings passed to the program's entry point.</param>
        /// <returns>The application's exit code.</returns>
        public int MainEntryPoint(string[] args)
        {
            ComponentManager cm = ComponentManager.GetInstance();
            IStartupService startupService = (IStartupService)cm.ServicesRegistry.GetServiceFor(typeof(IStartupService));
            // Startup work runs before the dispatcher loop starts; Run blocks until shutdown and
            // returns the exit code.
            startupService.Execute();

            return Application.Current.Run();
        }

        #endregion

        #region IComponentInitializer Members

        /// <summary>
        /// Initializes the WPF Application object.
        /// </summary>
        public void init()
        {
            // Only one Application may exist per AppDomain, so init must run once.
            Application app = new Application();
            
            //Tell the application not to shutdown automatically, rather we will do this ourselves
            //when the user closes the app's main window.  The reason for this is that if there is
            //a progress window that comes down before the main window, the application will trigger
            //its shutdown when the progress window is closed and we don't want that.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            
            ComponentManager cm = ComponentManager.GetInstance();
            IFrameworkApp frameworkApp = (IFrameworkApp)cm.ServicesRegistry.GetServiceFor(typeof(IFrameworkApp));
            IStylesService styles = (IStylesService)cm.ServicesRegistry.GetServiceFor(typeof(IStylesService));
            // Styles are merged before the layout is loaded so the main window can resolve shared
            // resources when it is built.
            frameworkApp.MergeStyles(app, styles);

            ILayoutService layout = (ILayoutService)cm.ServicesRegistry.GetServiceFor(typeof(ILayoutService));
            // Must follow MergeStyles; a MainWindow built here looks up TabItemStyle and other
            // shared keys.
            frameworkApp.LoadCustomLayout(app, layout);
            try
            {
                //Call the auto shutdown because this will take place when the
                //main window closes.
                app.ShutdownMode = ShutdownMode.OnMainWindowClose;
            }
            catch (InvalidOperationException)
            {
                //Suppress the exception that the application can't shut down on main window close.
            }
        }

        #endregion
    }
}
