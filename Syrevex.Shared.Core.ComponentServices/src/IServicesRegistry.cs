using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Lookups throw rather than return null, so callers never need a null check.
    /// </summary>
    public interface IServicesRegistry
    {
        /// <summary>
        /// Gets the service for interface type.
        /// Throws an exception if service object not found.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns></returns>
        object GetServiceFor(Type interfaceType);

        /// <summary>
        /// Gets the service for the interface type and well known name.
        /// Throws an exception if service object not found.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <param name="wellKnownName">Name of the well known.</param>
        /// <returns></returns>
        object GetServiceFor(Type interfaceType, string wellKnownName);
    }
}
