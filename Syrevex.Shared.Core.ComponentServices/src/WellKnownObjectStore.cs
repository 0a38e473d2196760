using System.Collections.Generic;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// This class is the central place for well known objects
    /// for "WellKnownObjectService and WellKnownObjectProperties.
    /// </summary>
    internal class WellKnownObjectStore : Dictionary<string, object>
    {
        /// <summary>
        /// One store per process, shared by the service registry and the well known object service.
        /// </summary>
        public static WellKnownObjectStore GetInstance()
        {
            return _inst;
        }

        private WellKnownObjectStore()
        {

        }

        private static WellKnownObjectStore _inst = new WellKnownObjectStore();
    }
}
