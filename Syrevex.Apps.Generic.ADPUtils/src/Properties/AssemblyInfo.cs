using System.Windows;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Interop.Services.Wpf;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: ComponentInitializer(typeof(MainWindowStateInitializer))]
[assembly: ServiceClass(typeof(CommandDictionary), typeof(ICommandDictionary), true)]
[assembly: ServiceClass(typeof(GAMLUtils), typeof(IGAMLUtils), true)]
[assembly: ServiceClass(typeof(GUICommandFactory), typeof(IGUICommandFactory), true)]
[assembly: ServiceClass(typeof(ClcProvider), typeof(IClcProvider), true)]
[assembly: StartupClass(typeof(ADPInitStartupTask))]
[assembly: GAMLElementReader(typeof(GAMLDockLayoutReader), "DockLayout")]
[assembly: GAMLElementReader(typeof(GAMLInputBindingsReader), "InputBindings")]
[assembly: GAMLElementReader(typeof(GAMLDebugTagReader), "Debug")]
