/*
 * Main shell window split into named regions: full-screen overlay, menu, branding, navigation,
 * content and toolbar. Callers reach each region through a read-only property and show or hide it
 * with the matching Show method. The constructor lets an optional IAppCustomizationService, looked
 * up in the component registry, adjust the window once its components exist.
 */
using System.Windows;
using System.Windows.Controls;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public partial class MainWindow: Window
    {
        #region Class Implementation

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            IComponentManager cm = ComponentManagerAccess.ComponentManager;
            IAppCustomizationService customizationService = (IAppCustomizationService)cm.ServicesRegistry.GetServiceFor(typeof(IAppCustomizationService));
            // When the registry yields null, customization is skipped. It runs after
            // InitializeComponent so that the region fields are already connected when the service
            // reads them.
            if (customizationService != null)
                customizationService.CustomizeApp(this);
        }

        public ContentControl FullScreenOverlayRegion
        { get { return _fullScreenOverlayRegion; } }

        public ContentControl MenuRegion
        { get { return _menuRegion; } }

        public ContentControl BrandingRegion
        { get { return _brandingRegion; } }

        public ContentControl NavigationRegion
        { get { return _navigationRegion; } }

        public ContentControl ContentRegion
        { get { return _contentRegion; } }

        public ContentControl ToolBarRegion
        { get { return _toolBarRegion; } }

        /// <summary>
        /// The overlay and the main grid are toggled opposite each other, so one of the two is
        /// visible at a time. Both use Hidden rather than Collapsed, so the hidden one keeps its
        /// layout space.
        /// </summary>
        public void ShowFullScreenOverlay(bool show)
        {
            FullScreenOverlayRegion.Visibility = show ? Visibility.Visible : Visibility.Hidden;
            _mainContentGrid.Visibility = show ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Unlike the overlay, the single regions use Collapsed, so a hidden region gives up its
        /// layout space.
        /// </summary>
        public void ShowMenu(bool show)
        {
            MenuRegion.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        public void ShowBranding(bool show)
        {
            BrandingRegion.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        public void ShowNavigation(bool show)
        {
            NavigationRegion.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        public void ShowContent(bool show)
        {
            ContentRegion.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        public void ShowToolBar(bool show)
        {
            ToolBarRegion.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}
