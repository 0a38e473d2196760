/*
 * Supplies localized UI strings to two component sets through an installer service at startup. A
 * TranslatedString pairs a lookup key with display text. The startup task builds a list of these,
 * passing each English text through I18n.Value, and installs it under "DockManager". It then
 * clears and refills the same list and installs it under "Ribbon". Execute and Stop do nothing, so
 * all of the work happens in Start.
 */
using System.Collections.Generic;
using System.Linq;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;



namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Mutable key and text pair passed to the translation installer.
    /// </summary>
    public class TranslatedString : ITranslatedString
    {
        public TranslatedString(string key, string translation)
        {
            _key = key;
            _translation = translation;
        }
        
        string _key = "";
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        string _translation = "";
        public string Translation
        {
            get
            {
                return _translation;
            }
            set
            {
                _translation = value;
            }
        }
    }

    /// <summary>
    /// The startup framework reads this attribute to place this task relative to
    /// ShowMainWindowStartupTask.
    /// </summary>
    [StartupConstraint(typeof(ShowMainWindowStartupTask))]
    public class SupplementalTranslationsStartupTask : IStartupTask
    {
        public void Start()
        {
            ITranslatedStringInstaller installer = Svc<ITranslatedStringInstaller>.Value;
            // With no installer registered, the task installs nothing and returns without error.
            if(installer == null) return;
            List<ITranslatedString> translations = new List<ITranslatedString>();
            // Each key must match a name the target component looks up. I18n.Value gives the text
            // for the current language.
            translations.Add(new TranslatedString("CloseAllButThisPaneMenuItem", I18n.Value("Close All But This")));
            translations.Add(new TranslatedString("CloseButtonToolTip", I18n.Value("Close")));
            translations.Add(new TranslatedString("ClosePaneMenuItem", I18n.Value("Close")));
            translations.Add(new TranslatedString("DockablePaneMenuItem", I18n.Value("Dockable")));
            translations.Add(new TranslatedString("DocumentFilesMenuToolTip", I18n.Value("Active Files")));
            translations.Add(new TranslatedString("DocumentPaneMenuItem", I18n.Value("Tabbed Document")));
            translations.Add(new TranslatedString("DocumentShowNavigatorToolTip", I18n.Value("Show Pane Navigator")));
            translations.Add(new TranslatedString("FloatingPaneMenuItem", I18n.Value("Floating")));
            translations.Add(new TranslatedString("HidePaneMenuItem", I18n.Value("Hide")));
            translations.Add(new TranslatedString("MoveToNewHorizontalGroupPaneMenuItem", I18n.Value("New Horizontal Tab Group")));
            translations.Add(new TranslatedString("MoveToNewVerticalGroupPaneMenuItem", I18n.Value("New Vertical Tab Group")));
            translations.Add(new TranslatedString("MoveToNextGroupPaneMenuItem", I18n.Value("Move To Next Tab Group")));
            translations.Add(new TranslatedString("MoveToPreviousGroupPaneMenuItem", I18n.Value("Move To Previous Tab Group")));
            translations.Add(new TranslatedString("PaneNavigatorActiveFilesLabel", I18n.Value("Active Files")));
            translations.Add(new TranslatedString("PaneNavigatorActiveToolWindowsLabel", I18n.Value("Active Tool Windows")));
            translations.Add(new TranslatedString("PinButtonToolTip", I18n.Value("Auto Hide")));
            translations.Add(new TranslatedString("PinPaneMenuItem", I18n.Value("Auto Hide")));
            translations.Add(new TranslatedString("PositionMenuToolTip", I18n.Value("Window Position")));

		
            // "DockManager" selects the component set that receives the docking and pane strings.
            installer.InstallCustomizedTranslations("DockManager", translations);

            // Clears the list so that the Ribbon batch holds only the ribbon and quick access
            // toolbar keys.
            translations.Clear();
            translations.Add(new TranslatedString("Qat_QuickCustomizeMenu_MinimizeRibbon", I18n.Value("Minimize the Ribbon")));
            translations.Add(new TranslatedString("Qat_QuickCustomizeMenu_ShowAboveRibbon", I18n.Value("Show Above the Ribbon")));
            translations.Add(new TranslatedString("Qat_QuickCustomizeMenu_ShowBelowRibbon", I18n.Value("Show Below the Ribbon")));
            translations.Add(new TranslatedString("Qat_QuickCustomizeMenu_Title", I18n.Value("Customize Quick Access Toolbar")));
            translations.Add(new TranslatedString("ToolContextMenu_AddGalleryToQat", I18n.Value("Add Gallery to Quick Access Toolbar")));
            translations.Add(new TranslatedString("ToolContextMenu_AddToQat", I18n.Value("Add to Quick Access Toolbar")));
            translations.Add(new TranslatedString("ToolContextMenu_MinimizeRibbon", I18n.Value("Minimize the Ribbon")));
            translations.Add(new TranslatedString("ToolContextMenu_RemoveFromQat", I18n.Value("Remove from Quick Access Toolbar")));
            translations.Add(new TranslatedString("ToolContextMenu_ShowQatAboveRibbon", I18n.Value("Show Quick Access Toolbar Above the Ribbon")));
            translations.Add(new TranslatedString("ToolContextMenu_ShowQatBelowRibbon", I18n.Value("Show Quick Access Toolbar Below the Ribbon")));

            // Second batch, keyed for the ribbon component.
            installer.InstallCustomizedTranslations("Ribbon", translations);
        }

        public void Execute() { }
        public void Stop() { }
    }
}
