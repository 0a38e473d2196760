using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Apps.Generic.CommonResources;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

// Merges the cursor dictionary into the application; also adds the help start-up task, whose
// constructor takes the help file root name.
[assembly: ComponentInitializer(typeof(Syrevex.Apps.Generic.CommonResources.CommonResources))]

// Ordered by their StartupConstraint attributes: help (added by the initializer), space ball, then
// the main window, then what needs it (document windows, then the window activators).
[assembly: StartupClass(typeof(ShowMainWindowStartupTask), typeof(DocumentWindowsStartupTask),
    typeof(GraphicsWindowActivatorStartupTask), typeof(ScriptingWindowActivatorStartupTask),
    typeof(SpaceBallServiceStartupTask), typeof(QATPersistenceStartupTask),
    typeof(SupplementalTranslationsStartupTask), typeof(LicenseScreenStartupTask),
    typeof(SelectorServiceInstaller))]

// Listed after Syrevex.Shared.Interop.Services, the context menu provider replaces its default one.
[assembly: ServiceClass(typeof(ContextMenuProvider), typeof(IContextMenuProvider), true)]
[assembly: ServiceClass(typeof(CursorProvider), typeof(ICursorProvider), true)]
[assembly: ServiceClass(typeof(CursorProvider), typeof(IWinformsCursorProvider), true)]
[assembly: ServiceClass(typeof(WindowService), typeof(IWindowService), true)]
[assembly: ServiceClass(typeof(ToolTipService), typeof(IToolTipService), true)]
[assembly: ServiceClass(typeof(SpaceBallService), typeof(ISpaceBallService), true)]
[assembly: ServiceClass(typeof(AppGuiDlgHostService), typeof(IGuiDlgHostService), true)]
[assembly: ServiceClass(typeof(CommonInitService), typeof(ICommonInitService), true)]
[assembly: ServiceClass(typeof(CommonScriptRunner), typeof(Syrevex.Api.V3.IScriptRunner), true)]
[assembly: ServiceClass(typeof(ProductService), typeof(IProductService), true)]
[assembly: ServiceClass(typeof(GAMLCustomizationService), typeof(IGAMLCustomizationService), true)]

// GAML readers, by the element each reads under <GAML>.
[assembly: GAMLElementReader(typeof(GAMLContextMenuToolbar), "ContextMenuToolbars")]
[assembly: GAMLElementReader(typeof(GAMLToolbarReader), "Toolbar")]

// The .NET commands (About, Reset Panels), created as data sources.
[assembly: GAMLFile("CommonResources.gaml")]
