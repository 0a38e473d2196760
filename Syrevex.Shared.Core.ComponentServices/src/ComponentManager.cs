using System;
using System.Collections.Generic;
using System.Reflection;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// This plugin loader is for loading server-side plugins.  Server-side
    /// plugins are just managed assemblies...no need for reflectivity
    /// as it is for the client side (.NET GUI) because the server-side can
    /// just use straight native interfaces.
    /// </summary>
    public class ComponentManager : IComponentManager
	{
        public IList<Assembly> LoadedAssemblies
        {
            get { return _assyList; }
        }

        #region IComponentManager Members

        IServicesRegistry IComponentManager.ServicesRegistry
        {
            get { return _servicesRegistry; }
        }

        #endregion


        /// <summary>
        /// Get the instance of this component manager.
        /// </summary>
        /// <returns>The instance of this component manager.</returns>
        public static ComponentManager GetInstance()
        {
            // Lazy creation without locking; two threads calling first at the same time could each
            // build a manager.
            if(_componentManager == null)
            {
				_componentManager = new ComponentManager();
				// Published for code that reaches the manager through ComponentManagerAccess
				// rather than GetInstance.
				ComponentManagerAccess.ComponentManager = _componentManager;
			}
            return _componentManager;
        }

		/// <summary>
		/// Gets the services registry.
		/// </summary>
		/// <value>The services registry.</value>
		public ServicesRegistry ServicesRegistry
		{
			get { return _servicesRegistry; }
		}

        /// <summary>
        /// Builds an application from the specfied app description.
        /// The AppDescription should have been initialized somehow.
        /// This usually just involves calling one of the LoadXml methods
        /// or another constructor that takes an argument.
        /// </summary>
        /// <param name="appDesc">The app description.</param>
        /// <returns>A list of assemblies built from the plugin.</returns>
        public IList<Assembly> BuildApplication(AppDescription appDesc)
        {
            // Replaced on every call, so LoadedAssemblies only reflects the most recent build.
            _assyList = new List<Assembly>();

            // All components are loaded and their services registered before any initialiser runs,
            // so initialisers can use services from any component regardless of order.
            foreach(ComponentDescription compDesc in appDesc.ComponentDescriptions)
            {
                Assembly assy = LoadComponent(compDesc.AssyName);
                RegisterComponent(assy);
                _assyList.Add(assy);
            }

            // We will initialize the ComponentManagerModule first.
            InitializeComponent(Assembly.GetExecutingAssembly(), appDesc.InitParams);

            // Relies on ComponentDescriptions returning the same order both times so that each
            // assembly is paired with its own init params.
            int compIndex = 0;
            foreach (ComponentDescription compDesc in appDesc.ComponentDescriptions)
                InitializeComponent(_assyList[compIndex++], compDesc.InitParams);

            return _assyList;
        }

        /// <summary>
        /// The entry point for our app.
        /// </summary>
        /// <param name="args">The args from the command line (argv).</param>
        /// <returns>The return code for the app.</returns>
        public int StartApplication(string[] args)
        {
            IEntryPointService startService = (IEntryPointService)ServicesRegistry.GetServiceFor(typeof(IEntryPointService));
            if (startService != null)
            {
                return startService.MainEntryPoint(args);
            }
            else
            {
                // Assumes an IErrorService is registered; the manager's own assembly is registered
                // in the constructor before any component.
                IErrorService service = (IErrorService)ServicesRegistry.GetServiceFor(typeof(IErrorService));
                service.Fail(
                    "Cannot start application - no entry point service was registered.",
                    "One of the components in your app must register a service class for IEntryPointService.");

                // Non-zero exit code signalling that no entry point was found.
                return 999;
            }
        }

        internal Assembly LoadComponent(string simpleAssyName)
        {
            AssemblyName asyName = new AssemblyName();
            asyName.Name = simpleAssyName;
            // Only the simple name is set, so version, culture and key are resolved by the normal
            // load rules.
            Assembly assy = Assembly.Load(asyName);
            return assy;
        }

        internal void InitializeComponent(Assembly assy, IDictionary<string, string> initParams)
        {
            Attribute moduleAttr = Attribute.GetCustomAttribute(assy, typeof(ComponentInitializerAttribute), false /* inherit */);
            if(moduleAttr != null)
            {
                ComponentInitializerAttribute initInfo = moduleAttr as ComponentInitializerAttribute;
                IComponentInitializer module = Activator.CreateInstance(initInfo.type_) as IComponentInitializer;
                if (module != null)
                {
                    module.init();
                }
                else
                {
                    throw new ApplicationException(String.Format("Cannot find [ComponentInitializer].  Can't find type {0}.", initInfo.type_.ToString()));
                }
            }
        }

        internal void RegisterComponent(Assembly assy)
        {
            _servicesRegistry.RegisterComponent(assy);
        }

		private ComponentManager()
		{
			// Registers this assembly's own services first, so components loaded later can replace
			// them by registering the same interface.
			RegisterComponent(Assembly.GetExecutingAssembly());
		}

        readonly ServicesRegistry _servicesRegistry = new ServicesRegistry();

		private IList<Assembly> _assyList;
		private static ComponentManager _componentManager;
    }
}
