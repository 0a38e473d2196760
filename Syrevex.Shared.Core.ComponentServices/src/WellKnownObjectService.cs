using System;
using System.Collections.Generic;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Keeps track of well known objects for a given type of object.  For example,
    /// windows can be registered as a well known object so that a client doesn't
    /// have to go through a service/call chain.
    /// </summary>
    internal class WellKnownObjectService : IWellKnownObjectService
    {
        #region IWellKnownObjectService Members

        public void RegisterObject(string wellKnownName, object wellKnownObject)
        {
            // Names are unique; registering twice throws instead of replacing.
            if (ContainsObject(wellKnownName))
                throw new Exception("Well known object services already contains an object for " + wellKnownName + ".");
            _wellKnownObjects[wellKnownName] = wellKnownObject;
        }

        public bool ContainsObject(string wellKnownName)
        {
            return _wellKnownObjects.ContainsKey(wellKnownName);
        }

        public bool TryContainsObject(string wellKnownName, out object wellKnownObject)
        {
            return _wellKnownObjects.TryGetValue(wellKnownName, out wellKnownObject);
        }

        public object GetObject(string wellKnownName)
        {
            object obj = null;
            // Unlike TryContainsObject, a missing name throws.
            if (!_wellKnownObjects.TryGetValue(wellKnownName, out obj))
                throw new Exception(string.Format("Can't find well known object or reference for {0}.", wellKnownName));
            return obj;
        }

        /// <summary>
        /// A live view of the shared store, so keys added later appear in it.
        /// </summary>
        public Dictionary<string, object>.KeyCollection WellKnownNames
        {
            get { return _wellKnownObjects.Keys; }
        }

        #endregion

        private WellKnownObjectStore _wellKnownObjects = WellKnownObjectStore.GetInstance();
    }
}
