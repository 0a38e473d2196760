/*
 * Exposes the main window's ribbon application menu through the GUI interfaces, with one container
 * for menu items and one for the footer toolbar. Callers add or remove through MenuItems or
 * FooterItems. Each container only raises an event, and the proxy's handlers, wired in the
 * constructor, update both the ribbon and the matching private list. The containers read those
 * lists back for lookups, so each list and its ribbon collection change together. setMRU
 * configures a recent-items helper for the same menu.
 */
using System.Collections.Generic;
using Infragistics.Windows.Ribbon;
using System.Windows;
using Syrevex.Shared.Core;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
  public class AppMenuProxy: ControlProxy, IGuiAppMenu
  {
    private ApplicationMenu _appMenu;
    private MenuItemsContainer _menuContainer;
    private FooterItemsContainer _footerContainer;
    /// <summary>
    /// There is one recent-items helper per proxy, and setMRU reconfigures it rather than creating
    /// another.
    /// </summary>
    private MRUMenuItem _mru = new MRUMenuItem();

    public AppMenuProxy()
      : base()
    {
      // The layout service's window must be this library's MainWindow, or the cast throws. Reading
      // MainWindow also creates the window on first use.
      XamRibbon ribbon = ((Syrevex.Shared.UI.WPF.IFGuiService.MainWindow)Svc<ILayoutService>.Value.MainWindow).Ribbon;
      _appMenu = ribbon.ApplicationMenu;
      Control = _appMenu;

      _footerContainer = new FooterItemsContainer(this);
      // These subscriptions are what make AddControl and RemoveControl do anything. With no
      // handler, the containers raise nothing and the control is neither shown nor tracked.
      _footerContainer.OnControlAdded += new ControlAdded(_footerContainer_OnControlAdded);
      _footerContainer.OnControlRemoved += new ControlRemoved(_footerContainer_OnControlRemoved);

      _menuContainer = new MenuItemsContainer(this);
      _menuContainer.OnControlAdded += new ControlAdded(_menuContainer_OnControlAdded);
      _menuContainer.OnControlRemoved += new ControlRemoved(_menuContainer_OnControlRemoved);
    }

    void _menuContainer_OnControlAdded(object sender, ControlAddedEventArgs e)
    {
      // The wrapped WPF element goes into the ribbon, and the proxy goes into the list used for
      // name lookups and Controls.
      _appMenu.Items.Add(e.Control.Control);
      _menuItems.Add(e.Control);
    }

    void _footerContainer_OnControlAdded(object sender, ControlAddedEventArgs e)
    {
      // The footer toolbar is created only on the first footer add, so a menu with no footer items
      // has no toolbar.
      if (_appMenu.FooterToolbar == null)
      {
        _appMenu.FooterToolbar = new ApplicationMenuFooterToolbar();
      }

      _appMenu.FooterToolbar.Items.Add(e.Control.Control);
      _footerItems.Add(e.Control);
    }

    void _menuContainer_OnControlRemoved(object sender, ControlRemovedEventArgs e)
    {
      _appMenu.Items.Remove(e.Control.Control);
      _menuItems.Remove(e.Control);
    }

    void _footerContainer_OnControlRemoved(object sender, ControlRemovedEventArgs e)
    {
      // Guards against a removal made before any footer item was added, when no toolbar exists
      // yet.
      if (_appMenu.FooterToolbar != null)
      {
        _appMenu.FooterToolbar.Items.Remove(e.Control.Control);
      }
      _footerItems.Remove(e.Control);
    }

    public System.Windows.Media.ImageSource Image
    {
      set
      {
        _appMenu.Image = value;
      }
    }

    List<IGuiControl> _menuItems = new List<IGuiControl>();
    public IGuiControlContainer MenuItems
    {
      get
      {
        return _menuContainer;
      }
    }

    List<IGuiControl> _footerItems = new List<IGuiControl>();
    public IGuiControlContainer FooterItems
    {
      get
      {
        return _footerContainer;
      }
    }

    public void setMRU(string header, string refName, int numItems, object obj, string path)
    {
      // Sets the recent-items header on the menu, then gives the helper the menu, reference name
      // and item count before binding it to the given source and path.
      _appMenu.RecentItemsHeader = header;
      _mru.AppMenu = _appMenu;
      _mru.RefName = refName;
      _mru.NumItems = numItems;

      _mru.SetBinding(obj, path);
    }

    class MenuItemsContainer : IGuiControlContainer
    {
      private AppMenuProxy _appMenuProxy;

      public MenuItemsContainer(AppMenuProxy appMenu)
      {
        _appMenuProxy = appMenu;
      }

      public void AddControl(IGuiControl control)
      {
        if (OnControlAdded != null)
        {
          OnControlAdded(this, new ControlAddedEventArgs(control));
        }
      }

      public void RemoveControl(IGuiControl control)
      {
        if (OnControlRemoved != null)
        {
          OnControlRemoved(this, new ControlRemovedEventArgs(control));
        }
      }

      public void RemoveControl(string name)
      {
        // Iterates over a copy because each RemoveControl call removes from _menuItems during the
        // loop. Every control with a matching name is removed, not only the first.
        foreach (IGuiControl ctrl in new List<IGuiControl>(_appMenuProxy._menuItems))
        {
          if (ctrl.Name == name)
          {
            RemoveControl(ctrl);
          }
        }
      }

      public IGuiControl GuiControl(string name)
      {
        // Returns the first control whose Name equals name by ordinal comparison, or null when
        // none does.
        foreach (IGuiControl ctrl in _appMenuProxy._menuItems)
        {
          if (ctrl.Name == name)
          {
            return ctrl;
          }
        }

        return null;
      }

      /// <summary>
      /// Get the IGuiControl list
      /// </summary>
      public IList<IGuiControl> Controls
      {
        get
        {
          // Returns the proxy's own list, not a copy. Adding to it directly does not update the
          // ribbon.
          return _appMenuProxy._menuItems;
        }
      }

      public event ControlAdded OnControlAdded;
      public event ControlRemoved OnControlRemoved;
    }

    class FooterItemsContainer : IGuiControlContainer
    {
      private AppMenuProxy _appMenuProxy;

      public FooterItemsContainer(AppMenuProxy appMenu)
      {
        _appMenuProxy = appMenu;
      }

      /// <summary>
      /// Add a IGuiControl to the current control
      /// </summary>
      /// <param name="control"></param>
      public void AddControl(IGuiControl control)
      {
        if (OnControlAdded != null)
        {
          OnControlAdded(this, new ControlAddedEventArgs(control));
        }
      }

      /// <summary>
      ///  Remove a IGuiControl to the current control
      /// </summary>
      /// <param name="control"></param>
      public void RemoveControl(IGuiControl control)
      {
        if (OnControlRemoved != null)
        {
          OnControlRemoved(this, new ControlRemovedEventArgs(control));
        }
      }

      /// <summary>
      /// Remove a IGuiControl by name
      /// </summary>
      /// <param name="name"></param>
      public void RemoveControl(string name)
      {
        // Uses the same copy-then-remove pattern as the menu container, applied to the footer
        // list.
        foreach (IGuiControl ctrl in new List<IGuiControl>(_appMenuProxy._footerItems))
        {
          if (ctrl.Name == name)
          {
            RemoveControl(ctrl);
          }
        }
      }

      /// <summary>
      ///  Get the IGuiControl by name
      /// </summary>
      /// <param name="name"></param>
      /// <returns></returns>
      public IGuiControl GuiControl(string name)
      {
        foreach (IGuiControl ctrl in _appMenuProxy._footerItems)
        {
          if (ctrl.Name == name)
          {
            return ctrl;
          }
        }

        return null;
      }

      /// <summary>
      /// Get the IGuiControl list
      /// </summary>
      public IList<IGuiControl> Controls
      {
        get
        {
          return _appMenuProxy._footerItems;
        }
      }

      public event ControlAdded OnControlAdded;
      public event ControlRemoved OnControlRemoved;
    }

  }
}
