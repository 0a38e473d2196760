using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.Help;

[assembly: ServiceClass(typeof(GfxFocusIdentifier), typeof(IGfxFocusIdentifier), true)]
[assembly: ServiceClass(typeof(GfxInputModeService), typeof(IGfxInputModeService), true)]
[assembly: ServiceClass(typeof(GfxMouseEventService), typeof(IGfxMouseEventService), true)]
[assembly: ServiceClass(typeof(DefaultGfxLayoutService), typeof(IGfxLayoutService), true)]
[assembly: ServiceClass(typeof(DefaultContextMenuProvider), typeof(IContextMenuProvider), true)]
[assembly: ServiceClass(typeof(TDInputDeviceService), typeof(ITDInputDeviceService), true)]
[assembly: ServiceClass(typeof(MRUService), typeof(IMRUService), true)]
[assembly: ServiceClass(typeof(HelpProvider), typeof(IHelpProvider), true)]
[assembly: ServiceClass(typeof(HelpMapService), typeof(IHelpMapService), true)]
[assembly: ServiceClass(typeof(AppErrorService), typeof(IAppErrorService), true)]
[assembly: ServiceClass(typeof(AppRegistry), typeof(IAppRegistry), true)]
[assembly: ServiceClass(typeof(EventProcessingService), typeof(IEventProcessingService), true)]
[assembly: StartupClass(typeof(ConfigToDataStore), typeof(NativeStartup))]
[assembly: ServiceClass(typeof(Syrevex.Shared.Interop.Services.WpfGui.GuiInfoDlgService), typeof(Syrevex.Shared.Interop.Services.WpfGui.IGuiInfoDlgService), true)]
