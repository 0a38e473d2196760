/*
 * Code-behind for XAML-defined menus and a button; all but the canvas context menu only load their
 * markup. FashionSurfaceMenu rebuilds its saved-view submenus from WpfUserDefinedViews.Views each
 * time it opens. Its items run application commands that carry the chosen view's parameter or
 * position.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Apps.Generic.CommonResources;



namespace Syrevex.Apps.Generic.CommonResources
{
  public partial class EditMenu : MenuItem
  {
    public EditMenu()
    {
      InitializeComponent();
    }
  }

  public partial class FashionSurfaceMenu : ContextMenu
  {
    public FashionSurfaceMenu()
    {
      InitializeComponent();
      Opened += this.CanvasMenu_Opened;
    }

    ~FashionSurfaceMenu()
    {
      Opened -= this.CanvasMenu_Opened;
    }
    
    private void CanvasMenu_Opened(object sender, System.Windows.RoutedEventArgs e)
    {
      // get a list of saved UserViews
      List<Syrevex.Shared.Interop.Services.Wpf.UserDefinedView> views = Syrevex.Shared.Interop.Services.Wpf.WpfUserDefinedViews.Views;

      // set up the UserDefinedViews menu
      MenuItem menu = this.FindName("CanvasModelsViewsMenu") as MenuItem;
      if (menu != null)
      {
        int numItems = menu.Items.Count;
        // Everything except the last four items is removed from the front, which clears the
        // previous view list and its separator. With four or fewer items, nothing is removed.
        for (int i = 0; i < numItems - 4; ++i)
        {
            menu.Items.RemoveAt(0);
        }

        if (views.Count > 0)
        {
          menu.Items.Insert(0, new Separator());
        }

        // Inserting at index i pushes the separator after the views. Two views give: view 0, view
        // 1, separator, then the four fixed items, and the next opening removes exactly those
        // three.
        for (int i = 0; i < views.Count; ++i)
        {
          CustomMenuItem item = new CustomMenuItem(views[i].Parameter, new RoutedEventHandler(this.SetView));
          item.Header = views[i].Name;
          menu.Items.Insert(i, item);
        }
      }

      // set up the RemoveViewMenu
      MenuItem removeMenu = this.FindName("RemoveViewMenu") as MenuItem;
      if (removeMenu != null)
      {
        removeMenu.Items.Clear();
        removeMenu.IsEnabled = true;
        if (views.Count == 0)
        {
          removeMenu.IsEnabled = false;
        }
        for (int i = 0; i < views.Count; ++i)
        {
          // Removal items carry the 1-based position of the view rather than its stored parameter.
          CustomMenuItem item = new CustomMenuItem(i + 1, new RoutedEventHandler(this.RemoveView));
          item.Header = views[i].Name;
          removeMenu.Items.Insert(i, item);
        }
      }


    }


    // set the current view according to which sub-menu item was selected
    private void SetView(object sender, System.Windows.RoutedEventArgs e)
    {
        CustomMenuItem selected = sender as CustomMenuItem;

        // Runs the "UserDefinedViews" command with the parameter stored on the clicked item.
        ADPUtils.ADPCommand userViews = new ADPUtils.ADPCommand();
        userViews.RefName = "UserDefinedViews";
        userViews.Parameter = selected.Parameter;
        userViews.Execute(null);
    }


    // remove the view according to which sub-menu item was selected
    private void RemoveView(object sender, System.Windows.RoutedEventArgs e)
    {
        CustomMenuItem selected = sender as CustomMenuItem;

        // Runs "RemoveViewNoDialog" with the clicked item's 1-based view position.
        ADPUtils.ADPCommand userViews = new ADPUtils.ADPCommand();
        userViews.RefName = "RemoveViewNoDialog";
        userViews.Parameter = selected.Parameter;
        userViews.Execute(null);
    }

  }

  public partial class HelpButton : Button
  {
    public HelpButton()
    {
      InitializeComponent();
    }
  }
}
