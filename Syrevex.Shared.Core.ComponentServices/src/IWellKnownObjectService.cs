using System;
using System.Collections.Generic;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Service interface for the object services. 
    /// Requirement for this service, is to return the requeted object even when (RegisterObject method called)
    /// after a task  tries to request for the inactive object.
    /// </summary>
    public interface IWellKnownObjectService
    {
        /// <summary>
        /// Registers the object and Overwrites/Adds the new object.
        /// </summary>
        /// <param name="wellKnownName">Name of the well known.</param>
        /// <param name="wellKnownObject">The well known object.</param>
        void RegisterObject(string wellKnownName, object wellKnownObject);

        /// <summary>
        /// Gets the well known object.
        /// Should return the valid object even after, the RegisterObject called and sleeps and awakes the object 
        /// by suspending the current thread.
        /// 
        /// If an object is not found, it will wait till the specified time out.
        /// 
        /// </summary>
        /// <remarks>
        /// This is required as some threads may queried dependent object before it gets initialized,
        /// and I want for the manager objects to return the correct reference even after querried thread sleeps.
        /// </remarks>
        /// <param name="wellKnownName">Name of the well known.</param>
        /// <returns></returns>
        /// <exception cref="DataNotFoundException">Object is not found with a given name, exception is thrown
        /// when an object with a given name  can't be located or unable to locate a object within  a given time out.
        /// </exception>
        object GetObject(string wellKnownName);

        /// <summary>
        /// Determines whether the object service contains object with the specified well known name.
        /// </summary>
        /// <param name="wellKnownName">Name of the well known.</param>
        /// <returns>
        ///   <c>true</c> if [contains object] [the specified well known name]; otherwise, <c>false</c>.
        /// </returns>
        bool ContainsObject(string wellKnownName);

        /// <summary>
        /// Tries to check and retrieve the well known object for the specified name.
        /// This will not throw any exception, if an object is not found and will return null.
        /// Should check the implementation for the specific exceptions being handled.
        /// </summary>
        /// <param name="wellKnownName">Name of the well known.</param>
        /// <param name="wellKnownObject">The well known object.</param>
        /// <returns><c>True</c> if wellKnownObject exists; otherwise <c>false</c>.</returns>
        bool TryContainsObject(string wellKnownName, out object wellKnownObject);

        /// <summary>
        /// Gets the well known names stored in WellKnownObjectService.
        /// </summary>
        /// <value>
        /// The well known names.
        /// </value>
        Dictionary<string, object>.KeyCollection WellKnownNames { get; }
    }
}
