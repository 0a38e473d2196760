using System;
using System.Collections.Generic;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// This is a default service factory that is used
    /// when you register a class using
    /// IServicesRegistry.RegisterService(...).
    /// </summary>
    internal class DefaultServiceFactory : IServiceFactory
    {
        /// <summary>
        /// Constructor which takes a class to create as a service.
        /// </summary>
        /// <param name="serviceClassType">Type of the service class.</param>
        /// <param name="isSingletonService">if set to <c>true</c> [is singleton service].</param>
        public DefaultServiceFactory(Type serviceClassType, bool isSingletonService)
        {
            _serviceClassType = serviceClassType;
            _isSingletonService = isSingletonService;
        }

        /// <summary>
        /// The type of the serice class that this service
        /// factory is working (creating) with.
        /// </summary>
        public Type ServiceClassType
        {
            get { return _serviceClassType; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a singleton.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is singleton; otherwise, <c>false</c>.
        /// </value>
        public bool IsSingleton
        {
            get { return _isSingletonService; }
        }

        /// <summary>
        /// Gets a running instance of the service class.  For singleton
        /// services, you don't create a new instance.  For prototype services,
        /// you always do.
        /// 
        /// This is equivelent to doing a C# "new" operator on the given
        /// service class's constructor (all types here are classes).
        /// </summary>
        /// <returns>A running instance of the service class.</returns>
        public object GetInstance()
        {
            // Singletons are shared per service class through the static dictionary, so two
            // factories for the same class hand out one object.
            if (_isSingletonService)
            {
                if (_runningInstance == null)
                {
                    object instance = null;
                    if (_runningSingletonDictionary.TryGetValue(_serviceClassType, out instance))
                    {
                        _runningInstance = instance;
                    }
                    else
                    {
                        // Requires a public parameterless constructor; no locking, so concurrent
                        // first calls can create two instances.
                        _runningInstance = Activator.CreateInstance(_serviceClassType);
                        _runningSingletonDictionary.Add(_serviceClassType, _runningInstance);
                    }
                }

                return _runningInstance;
            }
            else
            {
                return Activator.CreateInstance(_serviceClassType);
            }
        }

        static Dictionary<Type, object> _runningSingletonDictionary = new Dictionary<Type, object>();
        
        private Type _serviceClassType;
        private bool _isSingletonService;
        private object _runningInstance;
    }

    /// <summary>
    /// A default service factory for a singleton service.
    /// </summary>
    public class SingletonServiceFactory<T> : IServiceFactory where T : class, new()
    {
        public object GetInstance()
        {
            if (_t == null)
                _t = new T();
            return _t;
        }

        public bool IsSingleton
        {
            get { return true; }
        }

        /// <summary>
        /// Static per closed generic type, so every factory of the same T shares one instance.
        /// </summary>
        private static T _t = null;
    }

    /// <summary>
    /// A default service factory for a prototype service.
    /// </summary>
    public class PrototypeServiceFactory<T> : IServiceFactory where T : class, new()
    {
        public object GetInstance()
        {
            return new T();
        }

        public bool IsSingleton
        {
            get { return false; }
        }
    }
}
