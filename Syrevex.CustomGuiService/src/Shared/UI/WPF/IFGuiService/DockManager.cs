/*
 * Adapts the Infragistics dock manager to the framework's docking interfaces. DockManager creates
 * tiles, panels and areas, which are attached as areas holding panels holding tiles, with areas
 * added to the XamDockManager assigned through XamDockManagerInst. Tiles are remembered by ref
 * name so they can be found later, listed as show or hide check boxes in a menu, and repaired
 * after a saved layout is reloaded. SaveState and LoadState write and read the layout as
 * DockManagerState.xml in a given folder.
 */
#pragma warning disable 1591 // don't require my comments

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
  /// <summary>
  /// represents a docked panel in the Dock Manager.
  /// </summary>
  public class DockedPanel : Infragistics.Windows.DockManager.TabGroupPane, Syrevex.Shared.UI.WPF.Framework.IDockedPanel
  {
    public string Header { get { return this.Name; } set { this.Name = value; } }
    /// <summary>
    /// The int is cast to Dock, so 0 is Left, 1 Top, 2 Right and 3 Bottom.
    /// </summary>
    public int TabPlacement { set{ TabStripPlacement = (System.Windows.Controls.Dock)value; } }
  }

  /// <summary>
  /// Represents an area on the Dock manager.
  /// </summary>
  public class DockArea : Infragistics.Windows.DockManager.SplitPane, Syrevex.Shared.UI.WPF.Framework.IDockArea
  {
    /// <summary>
    /// The int is cast to InitialPaneLocation. For floating locations the current width and height
    /// move into the floating size and are reset to NaN, so Width and Height must be set before
    /// AreaLocation for them to carry over.
    /// </summary>
    public int AreaLocation 
    { 
      set 
      { 
        Infragistics.Windows.DockManager.InitialPaneLocation loc = (Infragistics.Windows.DockManager.InitialPaneLocation) value;
        Infragistics.Windows.DockManager.XamDockManager.SetInitialLocation(this, loc);
        // Fix for the Dock Manager widths and heights being ignored when it is set to float.
        if(loc == Infragistics.Windows.DockManager.InitialPaneLocation.DockableFloating || loc == Infragistics.Windows.DockManager.InitialPaneLocation.FloatingOnly)
        {        
          System.Windows.Size size = new System.Windows.Size(base.Width,base.Height);
          if( !size.IsEmpty )
          {
            Infragistics.Windows.DockManager.XamDockManager.SetFloatingSize(this, size);
            base.Width = double.NaN;
            base.Height = double.NaN;
          }
        }
      } 
    }
    /// <summary>
    /// These int setters write the base double Width and Height.
    /// </summary>
    public int Width { set { base.Width = value; } }
    public int Height { set { base.Height = value; } }
    public System.Windows.Controls.Orientation SplitterOrientation 
    { 
      set { base.SplitterOrientation = value; }
    }
  }

  /// <summary>
  /// Manages Dockable Tiles on the Dock Manager.
  /// </summary>
  public class DockManager : Syrevex.Shared.UI.WPF.Framework.IDockManager
  {
    #region IDockManager Members

    public Syrevex.Shared.UI.WPF.Framework.IDockedTile NewTile(string refname)
    {
      DockedTile tile = new DockedTile();
      // The element Name gets underscores, e.g. "mgr tile" becomes "mgr_tile", but the tile is
      // stored under the unchanged refname, which FindTile and RepairTabPlacement use; a repeated
      // refname replaces the earlier entry.
      tile.Name = refname.Replace(' ','_');
      // The background is a dynamic resource reference, set only when the application defines
      // DockTileBG.
      if ( System.Windows.Application.Current.Resources.Contains("DockTileBG") )
        tile.SetResourceReference(System.Windows.Controls.Control.BackgroundProperty, "DockTileBG");
      tiles_[refname] = tile;     
      return tile;
    }

    public Syrevex.Shared.UI.WPF.Framework.IDockedPanel NewPanel(string name)
    {
      return new DockedPanel() { Name =  name};
    }

    public Syrevex.Shared.UI.WPF.Framework.IDockArea NewArea(string name)
    {
      return new DockArea() { Name = name };
    }
    

    public void AttachTile(Syrevex.Shared.UI.WPF.Framework.IDockedTile t, Syrevex.Shared.UI.WPF.Framework.IDockedPanel p,
      Syrevex.Shared.UI.WPF.Framework.IDockArea a)
    {
      Infragistics.Windows.DockManager.ContentPane tile = t as Infragistics.Windows.DockManager.ContentPane;
      Infragistics.Windows.DockManager.TabGroupPane panel = p as Infragistics.Windows.DockManager.TabGroupPane;

      // we must have some content.
      if (tile != null && tile.Content != null)
      {
        panel.Items.Add(tile);
      }
    }

    public void AttachDockedPanel(Syrevex.Shared.UI.WPF.Framework.IDockedPanel p, Syrevex.Shared.UI.WPF.Framework.IDockArea a)
    {
      Infragistics.Windows.DockManager.TabGroupPane panel = p as Infragistics.Windows.DockManager.TabGroupPane;
      Infragistics.Windows.DockManager.SplitPane area = a as Infragistics.Windows.DockManager.SplitPane;
      area.Panes.Add(panel);
    }

    public void AttachDockArea(Syrevex.Shared.UI.WPF.Framework.IDockArea a)
    {
      Infragistics.Windows.DockManager.SplitPane area = a as Infragistics.Windows.DockManager.SplitPane;
      // dm_ must already be set through XamDockManagerInst.
      dm_.Panes.Add(area);
    }

    #endregion

    public Syrevex.Shared.UI.WPF.Framework.IDockedTile FindTile(string refname)
    {
      object o;
      // An unknown name leaves o null, so null is returned.
      tiles_.TryGetValue(refname, out o);
      return o as Syrevex.Shared.UI.WPF.Framework.IDockedTile;
    }

    internal Infragistics.Windows.DockManager.XamDockManager XamDockManagerInst
    {
      get { return dm_; }
      set { dm_ = value; }
    }

    private System.Collections.Generic.Dictionary<string, object> tiles_ = new System.Collections.Generic.Dictionary<string, object>();

    private Infragistics.Windows.DockManager.XamDockManager dm_;

    public void SaveState( string path )
    {
      try
      {
        // FileMode.Create overwrites any earlier file; any exception, such as a missing folder, is
        // swallowed, so a failed save goes unnoticed.
        System.IO.Stream stream = new System.IO.FileStream(path + "\\" + dockManagerStateFilename, System.IO.FileMode.Create);
        dm_.SaveLayout(stream);
        stream.Close();
      }
      catch { } 
    }

    // adds a checkbox control to a  menu control for each tile in the Dock Manager.
    // the Menu control name is provided.
    // this is used for a Window Menu in the top Menu Bar. most models will not have this.
    // those that do will need to provide a name of the menu control.
    public void AddDynamicCheckBoxControls( string menuControlName )
    {
      IFGuiService.FindControlVisitor cfv = new IFGuiService.FindControlVisitor();
      Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControlContainer windowMenu = cfv.findByName(menuControlName, true)
        as Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControlContainer;

      // Nothing is added when no control has the given name or the control found is not a
      // container.
      if(windowMenu == null)
        return;

      string tooltipid = (windowMenu as Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiToolTipable).ToolTipId;
      foreach(string tile in tiles_.Keys)
      {
        Syrevex.Shared.UI.WPF.Framework.IDockedTile gtile = FindTile(tile);
        // Only tiles that opt in through ShowHideMenuItem get a check box, whose text follows
        // HeaderName and whose checked state follows Visible.
        if(gtile != null && gtile.ShowHideMenuItem)
        {
			Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiCheckBox cb = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiCheckBox>.Value;
			cb.BindText(gtile, "HeaderName");
			cb.BindChecked(gtile, "Visible");	
			(cb as Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiToolTipable).ToolTipId = tooltipid; // enables the i18n on the cb.
			windowMenu.AddControl(cb);
        }
      }
    }

    private void RepairTabPlacement( string s ) 
    {
      // Looks up by the refname key, spaces included; a tile that is not found or is not inside a
      // TabGroupPane is left alone.
      Infragistics.Windows.DockManager.ContentPane cp = FindTile(s) as Infragistics.Windows.DockManager.ContentPane;
      if(cp != null)
      {
        Infragistics.Windows.DockManager.TabGroupPane tgp = cp.Parent as Infragistics.Windows.DockManager.TabGroupPane;
        if(tgp != null)
          tgp.TabStripPlacement = System.Windows.Controls.Dock.Top;
      }


    }

    private string dockManagerStateFilename = "DockManagerState.xml";

    public void LoadState(string path)
    {
      // Possibly a timing issue. must wait until window has finished loading.
      System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
        new System.Action<object>(
          delegate(object dockManager)
          {
            // Runs later on the dispatcher at Loaded priority, so the caller returns before the
            // layout is applied; a missing file leaves the layout as it is, and any exception is
            // swallowed.
            try
            {
              string file = path + "\\" + dockManagerStateFilename;
              if (System.IO.File.Exists(file))
              {
                System.IO.Stream stream = new System.IO.FileStream(file, System.IO.FileMode.Open);
                dm_.LoadLayout(stream);
                stream.Close();

                // After LoadLayout, these four tiles get their tab strip set back to Top, then
                // document backgrounds are repaired.
                RepairTabPlacement( "mgr tile" );
                RepairTabPlacement( "display tile" );
                RepairTabPlacement( "dialog tile" );
                RepairTabPlacement( "batchprocessing tile" );
                (Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.UI.WPF.Framework.IDocumentWindows>.Value as DocumentWindowsManager).RepairBackgrounds();
              }
            }
            catch { }
        }), this);
    }

    public Syrevex.Shared.UI.WPF.Framework.IDockedTile GetCurrentTile(string refname)
    {
      Infragistics.Windows.DockManager.ContentPane target = this.FindTile(refname) as Infragistics.Windows.DockManager.ContentPane;
      if (target == null)
        return null;

      // The result is the tab currently selected in the group that holds the named tile, which may
      // be a different tile; null when the tile is unknown or is not in a tab group.
      Infragistics.Windows.DockManager.TabGroupPane p = target.Parent as Infragistics.Windows.DockManager.TabGroupPane;
      if (p == null)
        return null;

      return p.SelectedItem as Syrevex.Shared.UI.WPF.Framework.IDockedTile;
    }
  }
}
