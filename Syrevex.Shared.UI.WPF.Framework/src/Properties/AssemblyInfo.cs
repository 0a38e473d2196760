using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;

[assembly: ComponentInitializer(typeof(FrameworkEntryPoint))]
[assembly: ServiceClass(typeof(FrameworkEntryPoint), typeof(IEntryPointService), true)]
[assembly: ServiceClass(typeof(FrameworkApp), typeof(IFrameworkApp), true)]
[assembly: ServiceClass(typeof(DefaultStylesService), typeof(IStylesService), true)]
[assembly: ServiceClass(typeof(DefaultLayoutService), typeof(ILayoutService), true)]
// Not singletons: each is fetched under its WellKnownNames name, which keeps one instance per name.
[assembly: ServiceClass(typeof(NavManagerService), typeof(INavManagerService), false)]
[assembly: ServiceClass(typeof(TabsManagerService), typeof(ITabsManagerService), false)]
[assembly: ServiceClass(typeof(NavTabsBindingService), typeof(INavTabsBindingsService), false)]
