using Syrevex.Shared.Core.ComponentServices;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Ordered at startup relative to the named graphics window activator task.
    /// </summary>
    [StartupConstraint("Syrevex.Apps.Generic.CommonResources.GraphicsWindowActivatorStartupTask", DependencyType.STARTUP_ORDERING)]
    public class NativeStartup : IStartupTask
    {
        public NativeStartup()
        {
        }

        public virtual void Start() { }

        /// <summary>
        /// Runs the native core's own startup once the graphics window is up.
        /// </summary>
        public virtual void Execute()
        {
            NativeHostApp.Startup();
        }

        public virtual void Stop() { }
    }
}
