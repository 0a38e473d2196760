using System.Collections.Generic;
using System.Reflection;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Central manager that ComponentManagerAccess holds and Svc&lt;T&gt; reads the registry from.
    /// </summary>
    public interface IComponentManager
    {
        /// <summary>
        /// Gets the loaded assemblies list.
        /// </summary>
        /// <value>
        /// The loaded assemblies list.
        /// </value>
        IList<Assembly> LoadedAssemblies { get;}

        /// <summary>
        /// Gets the services reistry to managed all the services.
        /// </summary>
        /// <value>
        /// The services registry.
        /// </value>
        IServicesRegistry ServicesRegistry { get; }
    }
}
