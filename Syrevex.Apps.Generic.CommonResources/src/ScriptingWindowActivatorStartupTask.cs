/*
 * Startup task that registers, under the well-known name "ScriptingWindowActivator", an object
 * that shows or hides the "Scripting" document window. The object reacts whenever the
 * Scripting/ShowScriptingConsole data store item changes. The task declares a UI dependency on the
 * document windows task, and Execute and Stop do nothing.
 */
using System.Windows;

using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.CommonResources
{
    [StartupConstraint(typeof(DocumentWindowsStartupTask), DependencyType.UI_DEPENDENCY)]
    class ScriptingWindowActivatorStartupTask : IStartupTask
    {
        #region IStartupTask Members

        public void Execute()
        {

        }

        public void Start()
        {
            IWellKnownObjectService wkos = Svc<IWellKnownObjectService>.Value;

            wkos.RegisterObject("ScriptingWindowActivator", new ScriptingWindowActivator());
        }

        public void Stop()
        {

        }

        #endregion

        /// <summary>
        /// Uses the Scripting/ShowScriptingConsole datastore item to show or hide the "Scripting" document window.
        /// </summary>
        private class ScriptingWindowActivator
        {
            private IntItem consoleActivated_ = new IntItem("Scripting/ShowScriptingConsole");
            /// <summary>
            /// The document windows service is fetched once, when the activator is created, and
            /// reused for every change.
            /// </summary>
            private IDocumentWindows docWindows_ = Svc<IDocumentWindows>.Value;

            public ScriptingWindowActivator()
            {
                consoleActivated_.OnValueChanged += new IntDelegate(OnCommandActivated);
                Application.Current.Exit += new ExitEventHandler(Current_Exit); 
            }
            
            private void Current_Exit(object sender, ExitEventArgs e)
            {
            }

            private void Initialize()
            {
            }

            private void OnCommandActivated(string @ref, int val)
            {
                // Only the value 1 shows the window; zero or any other value collapses it.
                docWindows_.MakeVisible("Scripting", val == 1 ? Visibility.Visible : Visibility.Collapsed);
            }
        }
    }
}
