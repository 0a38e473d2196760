using Syrevex.Shared.Core.ComponentServices;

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
    }
}
