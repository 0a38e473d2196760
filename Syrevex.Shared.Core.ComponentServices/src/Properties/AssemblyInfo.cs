using Syrevex.Shared.Core.ComponentServices;

[assembly: ServiceClass(typeof(DefaultErrorService), typeof(IErrorService), true)]
[assembly: ServiceClass(typeof(StartupService), typeof(IStartupService), true)]
[assembly: ServiceClass(typeof(WellKnownObjectService), typeof(IWellKnownObjectService), true)]
