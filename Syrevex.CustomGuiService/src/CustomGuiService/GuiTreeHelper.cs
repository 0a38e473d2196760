/*
 * Walks the application's ribbon and application menu depth-first and offers each element to an
 * assigned visitor, stopping at the first element the visitor reports as handled. Children are
 * always offered before their parent: controls before their group, groups before their tab, tabs
 * before the ribbon. The order is regular tabs, then each context's tabs, then menu items, then
 * footer items, and last the ribbon itself.
 */
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
  public class GuiTreeHelper : IGuiTreeHelper
  {
    private IGuiTreeVisitor _visitor = null;

    public GuiTreeHelper()
    {
    }

    public GuiTreeHelper(IGuiTreeVisitor visitor)
    {
      _visitor = visitor;
    }

    public IGuiTreeVisitor Visitor
    {
      get { return _visitor; }
      set { _visitor = value; }
    }

    /// <summary>
    /// The ribbon is looked up from the component service registry on every call. The visitor must
    /// be assigned first, because every handler calls it.
    /// </summary>
    public void Visit(object data)
    {
      IGuiRibbon ribbon = Syrevex.Shared.Core.ComponentServices.Svc<IGuiRibbon>.Value;
      this.HandleRibbon(ribbon, data);
    }

    /// <summary>
    /// Returns as soon as any regular or contextual tab reports handled, so the menu and the ribbon
    /// are reached only when no tab handled the data.
    /// </summary>
    private bool HandleRibbon(IGuiRibbon ribbon, object data)
    {
      bool handled = false;
      foreach (IGuiTab tab in ribbon.Tabs)
      {
        handled = this.HandleTab(tab, data);
        if (handled)
          return handled;
      }

      foreach (IGuiContext context in ribbon.Contexts)
      {
        foreach (IGuiTab tab in context.Tabs)
        {
          handled = this.HandleTab(tab, data);
          if (handled)
            return handled;
        }
      }

      this.HandleMenu(data);

      handled = _visitor.Visit(ribbon, data);
      return handled;
    }

    /// <summary>
    /// A tab is offered to the visitor only when none of its groups handled the data.
    /// </summary>
    private bool HandleTab(IGuiTab tab, object data)
    {
      bool handled;
      foreach (IGuiTabGroup group in tab.Groups)
      {
        handled = this.HandleGroup(group, data);
        if (handled)
          return handled;
      }
      handled = _visitor.Visit(tab, data);
      return handled;
    }

    private bool HandleGroup(IGuiTabGroup group, object data)
    {
      bool handled;
      foreach (IGuiControl control in group.Controls)
      {
        handled = this.HandleControl(control, data);
        if (handled)
          return handled;
      }
      handled = _visitor.Visit(group, data);
      return handled;
    }

    /// <summary>
    /// A nested container's children come first, and the container itself is offered only if none
    /// of them handled the data. For example, if the second of two buttons returns true, the
    /// visitor never sees the container.
    /// </summary>
    private bool HandleControl(IGuiControl guiControl, object data)
    {
      bool handled = false;
      if (guiControl is IGuiControlContainer)
      {
        handled = this.HandleControlContainer((guiControl as IGuiControlContainer), data);
      }
      if (!handled)
      {
        handled = _visitor.Visit(guiControl, data);
      }
      return handled;
    }

    /// <summary>
    /// Never offers the container itself to the visitor; HandleControl does that for nested
    /// containers. The menu's item collections are passed here directly.
    /// </summary>
    private bool HandleControlContainer(IGuiControlContainer container, object data)
    {
      bool handled;
      foreach (IGuiControl control in container.Controls)
      {
        handled = this.HandleControl(control, data);
        if (handled)
          return handled;
      }
      return false;
    }

    private bool HandleMenu(object data)
    {
      IGuiAppMenu menu = Syrevex.Shared.Core.ComponentServices.Svc<IGuiAppMenu>.Value;
      // Footer items are tried only when no menu item handled the data.
      bool done = this.HandleControlContainer(menu.MenuItems, data);
      if (!done)
        done = this.HandleControlContainer(menu.FooterItems, data);
      return done;
    }

  }
}
