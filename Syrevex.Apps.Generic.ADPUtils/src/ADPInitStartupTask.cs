using System.Collections.Generic;
using System.Collections.Specialized;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Starts the native host through ADPInit and puts its graphics view into the main window's
    /// "Graphics" document window. The main window is built by Framework's initializer, before any
    /// startup task; the host must be up before the graphics window activator and the native
    /// core's own startup run.
    /// </summary>
    [StartupConstraint("Syrevex.Apps.Generic.CommonResources.GraphicsWindowActivatorStartupTask", DependencyType.before)]
    [StartupConstraint(typeof(NativeStartup), DependencyType.before)]
    public class ADPInitStartupTask : IStartupTask
    {
        public void Start() { }

        /// <summary>
        /// The registry values are the name/value pairs of the app.config section "RegValues".
        /// </summary>
        public void Execute()
        {
            Dictionary<string, string> regValues = new Dictionary<string, string>();
            NameValueCollection section = (NameValueCollection)System.Configuration.ConfigurationManager.GetSection("RegValues");
            foreach (string key in section)
            {
                regValues[key] = section[key];
            }

            IMainWindow mainWindow = (IMainWindow)Svc<ILayoutService>.Value.MainWindow;
            mainWindow.Content = new ADPInit().Init(Svc<IClcProvider>.Value.clcBinary(), regValues);
        }

        public void Stop() { }
    }
}
