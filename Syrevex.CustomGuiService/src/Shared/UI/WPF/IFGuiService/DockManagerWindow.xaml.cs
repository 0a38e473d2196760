/*
 * Hosts the docking layout. The constructor registers this window with the dock manager service as
 * XamDockManagerInst, so the document-window reader can later place its DocumentContentHost here.
 * It also merges the template override resources. A StringData tied to the "Theme" reference
 * drives the Theme property. After a pane drag, the tab strips of the dragged panes' tab groups go
 * back to the top, and DocumentContent routes content into the "Graphics" document window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DockManager;

using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Ribbon;
using Infragistics.Windows.Ribbon.Events;
using Infragistics.Windows.DockManager.Events;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    /// <summary>
    /// Interaction logic for DockManager.xaml
    /// </summary>

    public partial class DockManagerWindow
    {
        StringData _theme;
        public DockManagerWindow()
        {
            InitializeComponent();

            // The service is cast to DockManager, and its XamDockManagerInst is set to this window
            // further down.
            DockManager dm = Core.ComponentServices.Svc<IDockManager>.Value as DockManager;

            _theme = new StringData();
            _theme.Ref = "Theme";
            _theme.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_theme_PropertyChanged);
            this.Loaded += new RoutedEventHandler(DockManagerWindow_Loaded);

            dm.XamDockManagerInst = this;
            Resources.MergedDictionaries.Add(Syrevex.CustomGuiService.InfragisticsTemplateOverrides.Resources);


            // handle this so we can repair the panes
            PaneDragEnded += new EventHandler<PaneDragEndedEventArgs>(DockManagerWindow_PaneDragEnded);
        }

        // handle this so we can repair the panes
        void DockManagerWindow_PaneDragEnded(object sender, PaneDragEndedEventArgs e)
        {
            // Only panes whose parent is a TabGroupPane are touched; any other pane is left as it
            // is.
            foreach (ContentPane cp in e.Panes)
            {
                if (cp != null)
                {
                    TabGroupPane tgp = cp.Parent as TabGroupPane;
                    if (tgp != null)
                    {
                        tgp.TabStripPlacement = Dock.Top;
                    }
                }
            }
        }

        void DockManagerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied on load as well as on every change, so a value already present
            // before any change event still takes effect.
            Theme = _theme.Value;
        }

        void _theme_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Theme = _theme.Value;
        }

        public UIElement DocumentContent
        {
            set
            {
                // When no "Graphics" window is registered, the lookup gives null and the value is
                // dropped. There is no getter.
                ContentControl dcp = Syrevex.Shared.Core.ComponentServices.Svc<IDocumentWindows>.Value["Graphics"];
                if (dcp != null)
                {
                    dcp.Content = value;
                }
            }
        }
    }
}
