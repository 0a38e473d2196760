using Syrevex.CustomGuiService;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.IFGuiService;

// Listed after Framework and GeoTheme, the ribbon layout service replaces DefaultLayoutService.
[assembly: ServiceClass(typeof(LayoutService), typeof(ILayoutService), true)]
[assembly: ServiceClass(typeof(RibbonProxy), typeof(IGuiRibbon), true)]
[assembly: ServiceClass(typeof(AppMenuProxy), typeof(IGuiAppMenu), true)]
[assembly: ServiceClass(typeof(DockManager), typeof(IDockManager), true)]
[assembly: ServiceClass(typeof(DocumentWindowsManager), typeof(IDocumentWindows), true)]
[assembly: ServiceClass(typeof(GalleryService), typeof(IGalleryService), true)]
[assembly: ServiceClass(typeof(QATPersistence), typeof(IQATPersistenceService), true)]
[assembly: ServiceClass(typeof(TranslatedStringInstaller), typeof(ITranslatedStringInstaller), true)]
[assembly: ServiceClass(typeof(GuiToolTipService), typeof(IGuiToolTipService), true)]
[assembly: ServiceClass(typeof(GuiTreeHelper), typeof(IGuiTreeHelper), true)]
[assembly: ServiceClass(typeof(GuiTreeHelperMinimalParentFirst), typeof(IGuiTreeHelperMinimalParentFirst), true)]
[assembly: ServiceClass(typeof(GuiRibbonLogger), typeof(IGuiRibbonLogger), true)]
// Not singletons: each lookup makes a new control.
[assembly: ServiceClass(typeof(ButtonProxy), typeof(IGuiButton), false)]
[assembly: ServiceClass(typeof(MenuProxy), typeof(IGuiMenu), false)]
[assembly: ServiceClass(typeof(TabProxy), typeof(IGuiTab), false)]
[assembly: ServiceClass(typeof(TabGroupProxy), typeof(IGuiTabGroup), false)]
[assembly: ServiceClass(typeof(CheckBoxProxy), typeof(IGuiCheckBox), false)]
[assembly: ServiceClass(typeof(ComboBoxProxy), typeof(IGuiComboBox), false)]
[assembly: ServiceClass(typeof(RadioButtonProxy), typeof(IGuiRadio), false)]
[assembly: ServiceClass(typeof(ToggleButtonProxy), typeof(IGuiToggleButton), false)]
[assembly: ServiceClass(typeof(LabelProxy), typeof(IGuiLabel), false)]
[assembly: ServiceClass(typeof(EditorProxy), typeof(IGuiEditor), false)]
[assembly: ServiceClass(typeof(GalleryProxy), typeof(IGuiGallery), false)]
[assembly: ServiceClass(typeof(ContextProxy), typeof(IGuiContext), false)]
[assembly: ServiceClass(typeof(ContentControlProxy), typeof(IGuiContentControl), false)]
[assembly: ServiceClass(typeof(DataGridProxy), typeof(IGuiDataGrid), false)]
[assembly: ServiceClass(typeof(DataGridTable), typeof(IGuiTable), false)]
[assembly: ServiceClass(typeof(DataGridRow), typeof(IGuiTableRow), false)]
[assembly: ServiceClass(typeof(DataGridHeader), typeof(IGuiTableHeader), false)]
[assembly: ServiceClass(typeof(DataGridCell), typeof(IGuiTableCell), false)]

// GAML readers, by the element each reads under <GAML>.
[assembly: GAMLElementReader(typeof(GAMLTabsReader), "Tabs")]
[assembly: GAMLElementReader(typeof(GAMLMenuReader), "Menus")]
[assembly: GAMLElementReader(typeof(IFGuiService.GAMLToolbarReader), "QuickAccessToolbar")]
[assembly: GAMLElementReader(typeof(GAMLDocumentWindowsReader), "DocumentWindows")]
