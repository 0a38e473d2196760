using System;
using System.Collections.Generic;
using System.Reflection;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// This is the one class in the application GUI/service dealings
    /// that manages the services (Singleton/prototype).
    /// 
    /// For consumers, call ...ComponentClient.GetService...
    /// 
    /// </summary>
    public class ServicesRegistry : IServicesRegistry
    {
        internal ServicesRegistry()
        {

        }

		/// <summary>
        /// Gets the service factory for th egiven service interface.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns></returns>
		public IServiceFactory GetServiceFactoryFor(Type interfaceType)
        {
            // Returns null rather than throwing for an unregistered interface.
            if(_serviceDict.ContainsKey(interfaceType))
            {
                return _serviceDict[interfaceType];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the service for the interface type.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <returns></returns>
		public object GetServiceFor(Type interfaceType)
        {
            IServiceFactory factory = GetServiceFactoryFor(interfaceType);
            if (factory != null)
                return factory.GetInstance();
            else
                return null;
        }

        /// <summary>
        /// Gets the service for the given interface type and
        /// extra uniqueness name.
        /// 
        /// Normally, when you have one interface type mapped to one
        /// service factory, calling GetServiceFor(type) is easier.
        /// 
        /// However, there may be situations where you want to have
        /// multiple instances of the same service factory with 
        /// different properties.  For example, multiple web servers 
        /// where each one is initialized with different params that
        /// only it is concerned with.  Keyed off the interface is not enough
        /// for this.
        /// 
        /// By using a 'wellKnownName',
        /// you can now register multiple factories for the same interface, as long as the
        /// 'wellKnownName' is the same.  It is a general purpose way of having more
        /// than one service factory for the same interface type.
        /// </summary>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <param name="wellKnownName">Name of the well known.</param>
        /// <returns></returns>
		public object GetServiceFor(Type interfaceType, string wellKnownName)
        {
            object obj = null;
            // Once cached, the name returns the same object even if a different interface type is
            // asked for later.
            if (!_wellKnownObjects.TryGetValue(wellKnownName, out obj))
            {
                obj = GetServiceFor(interfaceType);
                // A null result is not cached, so a later registration under the interface can
                // still fill the name.
                if (obj != null)
                {
                    _wellKnownObjects[wellKnownName] = obj;
                }
            }
            return obj;
        }

        /// <summary>
        /// Registers all ServiceClassAttribute's found in the specified assembly.  This allows
        /// for registration of services defined in a component.
        /// </summary>
        /// <param name="assy">The assy.</param>
        public void RegisterComponent(Assembly assy)
        {
            // Adding service from specified assemblies
            RegisterServiceClasses(assy);
            // Factories are registered after service classes, so a factory wins when both name the
            // same interface in one assembly.
            RegisterServiceFactories(assy);
        }

        /// <summary>
        /// Adds a class as a service to SyrevexClient.
        /// 
        /// AddService can also be used to substitute one service provider
        /// for another service provider if the client has not Getted
        /// the service yet.
        /// </summary>
        /// <param name="serviceClass">The service class that has a no arg ctor.</param>
        /// <param name="interfaceType">The interface type that the caller will use.</param>
        /// <param name="isSingletonService">if set to <c>true</c> then only one instance of
        /// this service will ever be created.</param>
        public void RegisterService(Type serviceClass, Type interfaceType, bool isSingletonService)
        {
            IServiceFactory factory = new DefaultServiceFactory(serviceClass, isSingletonService);
            RegisterServiceFactory(factory, interfaceType);
        }

		/// <summary>
		/// Registers the service factory.
		/// </summary>
		/// <param name="serviceFactory">The service factory to register.</param>
		/// <param name="interfaceType">The interface that the service provides.</param>
		public void RegisterServiceFactory(IServiceFactory serviceFactory, Type interfaceType)
		{
			// Last registration wins; an earlier factory for the interface is silently replaced.
			_serviceDict[interfaceType] = serviceFactory;
		}

        private void RegisterServiceClasses(Assembly assy)
        {
            IErrorService errorService = null;

            // Go through all ServiceClassAttribute's for the given assembly.
            object[] serviceAttrs = assy.GetCustomAttributes(typeof(ServiceClassAttribute), false);
            foreach(ServiceClassAttribute ssa in serviceAttrs)
            {
                // The error is only logged; registration still goes ahead and the mismatch shows
                // up as a cast failure when the service is used.
                if (ssa.BaseType.GetInterface(ssa.InterfaceType.FullName) == null)
                {
                    if (errorService == null)
                        errorService = (IErrorService)GetServiceFor(typeof(IErrorService));
                    errorService.WriteError("Type {0} cannot be registered as a service for interface {1} because it does not implement it.", ssa.BaseType.FullName, ssa.InterfaceType.FullName);
                }
                RegisterService(ssa.BaseType, ssa.InterfaceType, ssa.IsSingletonService);
            }
        }

        private void RegisterServiceFactories(Assembly assy)
        {
            IErrorService errorService = null;

            // Go through all ServiceFactoryAttribute's for the given assembly.
            object[] serviceAttrs = assy.GetCustomAttributes(typeof(ServiceFactoryAttribute), false);
            foreach (ServiceFactoryAttribute ssa in serviceAttrs)
            {
                if (ssa.BaseType.GetInterface(typeof(IServiceFactory).FullName) == null)
                {
                    if (errorService == null)
                        errorService = (IErrorService)GetServiceFor(typeof(IErrorService));
                    errorService.WriteError("Type {0} cannot be registered as a service factory because it does not implement {1}.", ssa.BaseType.FullName, typeof(IServiceFactory).FullName);
                }

                // Creat and register the "IServiceFactory" variant factory.
                IServiceFactory servFactory = (IServiceFactory)Activator.CreateInstance(ssa.BaseType);
                RegisterServiceFactory(servFactory, ssa.InterfaceType);
            }
        }

        private Dictionary<Type, IServiceFactory> _serviceDict = new Dictionary<Type, IServiceFactory>();
        /// <summary>
        /// Shares the process-wide store with WellKnownObjectService, so names cached here are
        /// visible there and vice versa.
        /// </summary>
        private Dictionary<string, object> _wellKnownObjects = WellKnownObjectStore.GetInstance();
    }
}
