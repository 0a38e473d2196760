/*
 * Starts the process: it installs a process-wide unhandled-exception handler, runs a debug console
 * when GEO_CONSOLE is set, and loads an application description from XML at a default path. It
 * hands that description to the singleton component manager, which builds the application and then
 * starts it with the command-line arguments. The console is stopped in a finally block, whether
 * startup succeeds or throws. An unhandled exception sets exit code 1 and is reported through the
 * error service found in the manager's registry.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Runtime.ExceptionServices;
using System.Security;

using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.Core.Application
{
    // Main class, defines the methods to 1/ Start the application
    // 3/ Pass the arguments to the startup task
    public class Application
    {
        // -------------------------------------------
        // The main entry point for the application.
        // -------------------------------------------
        [STAThread]
        public static void Main(string[] args)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // The handler is registered first, so failures while loading or building the
            // application also reach it.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

            DebugConsole debugConsole = null;

            string geoConsole = Environment.GetEnvironmentVariable( "GEO_CONSOLE" );

            // Only the variable's presence matters; its value is ignored.
            if( geoConsole != null ) {
                debugConsole = new DebugConsole();
                debugConsole.Start();
            }

            ComponentManager theComponentManager = ComponentManager.GetInstance();

            try {
                AppDescription theAppDescription = new AppDescription();

                // Here we load the application description from XML.
                using( XmlReader theReader = XmlReader.Create( AppDescription.DefaultAppDescPath ) ) {
                    theAppDescription.LoadXml( theReader );
                }

                // The application must be built before it is started.
                theComponentManager.BuildApplication( theAppDescription );

                theComponentManager.StartApplication( args );
            }
            finally {
                if( debugConsole != null ) {
                    debugConsole.Stop();
                }
            }
        }

        // Unhandled Exception catch
        [HandleProcessCorruptedStateExceptions]
        static private void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // The exit code is set before reporting, so it stays 1 even if the error service call
            // throws.
            Environment.ExitCode = 1;

            ComponentManager theManager = ComponentManager.GetInstance();

            IErrorService theErrorService = (IErrorService)theManager.ServicesRegistry.GetServiceFor(typeof(IErrorService));

            Exception exc = (Exception)e.ExceptionObject;
            theErrorService.Fail(exc.Message, exc.ToString());
        }
    }
}
