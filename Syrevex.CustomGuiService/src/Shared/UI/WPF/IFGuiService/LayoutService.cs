/*
 * Gives the main window to the GUI services, and StartupUri is always null. On first access,
 * MainWindow creates the theme tracker before the window, so the default theme resources are
 * already in the application resources when the window is built.
 */
using System;
using System.Windows.Controls;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.CustomGuiService;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using System.Windows;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.Ribbon;
using System.Windows.Controls.Primitives;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
  class LayoutService : ILayoutService
  {
    private ThemeTracker _themeTracker;

    public Uri StartupUri
    {
      get
      {
        return null;
      }
    }

    private System.Windows.Window _mainWindow;
    public System.Windows.Window MainWindow
    {
      get
      {
        if (_mainWindow == null)
        {
          _themeTracker = new ThemeTracker();
          _mainWindow = new MainWindow();
        }
        return _mainWindow;
      }
    }

  }
}
