/*
 * Builds the docking layout from a three-level XML element through IDockManager, where each area
 * holds panels and each panel holds tiles. Tiles are created, configured and attached to their
 * panel and area first. Each panel then gets its tab placement and is attached to its area, and
 * each area gets its size and placement before it is attached to the manager last. A tile shows
 * either a well-known object named by Content or an ADP panel named by Ref, and its visibility can
 * be bound to a boolean data item.
 */
using System;
using System.Linq;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Core.ComponentServices;
using System.Xml;
using System.Reflection;
using Syrevex.Shared.Interop.Services;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;


namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// GAML reader that accepts a layout description and create the layout
    /// </summary>
    public class GAMLDockLayoutReader : IGAMLElementReader
    {
        /// <summary>
        /// Reads the layout tag
        /// </summary>
        /// <param name="element">xml element containing the layout</param>
        /// <param name="utils">the GAML utilities</param>
        public virtual void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            // The manager is fetched once and used for every area, panel and tile in this element.
            IDockManager dockManager = Svc<IDockManager>.Value;

            // Top level children are areas, their children are panels, and theirs are tiles;
            // comments at every level are skipped.
            foreach (XmlNode node1 in element)
            {
                if (node1 is XmlComment)
                {
                    continue;
                }
                // create the area
                string areaName = utils.GetAttribute(node1, "Name");

                // The area is created from its Name first. Its other attributes are read now, but
                // most are applied only after all of its panels are attached.
                IDockArea dockArea = dockManager.NewArea(areaName);

                string splitterOrientationName = utils.GetAttribute(node1, "SplitterOrientation", false);
                string areaPlacement = utils.GetAttribute(node1, "Placement");
                string areaWidth = utils.GetAttribute(node1, "Width", false);
                string areaHeight = utils.GetAttribute(node1, "Height", false);


                // A missing or empty value keeps the area's default orientation. Any value other
                // than exactly Horizontal, including "horizontal", gives Vertical.
                if (!String.IsNullOrEmpty(splitterOrientationName))
                {
                    if (splitterOrientationName == "Horizontal")
                    {
                        dockArea.SplitterOrientation = Orientation.Horizontal;
                    }
                    else
                    {
                        dockArea.SplitterOrientation = Orientation.Vertical;
                    }
                }

                // create the panels
                foreach (XmlNode node2 in node1)
                {
                    if (node2 is XmlComment)
                    {
                        continue;
                    }
                    string panelName = utils.GetAttribute(node2, "Name");

                    IDockedPanel dockPanel = dockManager.NewPanel(panelName);

                    // create the tiles and add them to the panel
                    foreach (XmlNode node3 in node2)
                    {
                        if (node3 is XmlComment)
                        {
                            continue;
                        }
                        string refName = utils.GetAttribute(node3, "Ref", false);

                        bool bContent = false;
                        // if the content attribute is specified create the tile with the window object
                        if (String.IsNullOrEmpty(refName))
                        {
                            // Ref takes precedence. Only when Ref is missing or empty does Content
                            // name the tile, and bContent then switches the tile to hosting that
                            // object directly.
                            refName = utils.GetAttribute(node3, "Content");
                            bContent = true;
                        }

                        IDockedTile dockTile = dockManager.NewTile(refName);

                        var i18nText = utils.GetAttribute(node3, "i18n_Text");
                        
                        // The header and the tab header come from the same i18n key.
                        dockTile.HeaderName = I18n.Value(i18nText);
                        dockTile.TabHeaderName = I18n.Value(i18nText);

                        string scroll = utils.GetAttribute(node3, "UseScrollViewer", false);
                        // Only the exact text "false" turns the option off; a missing attribute or
                        // "False" leaves it on. The same rule holds for ShowHideMenuItem,
                        // Closable, IsPinned and Visible below.
                        if (scroll != "false")
                        {
                            dockTile.UseScrollViewer = true;
                        }
                        else
                        {
                            dockTile.UseScrollViewer = false;
                        }

                        string show = utils.GetAttribute(node3, "ShowHideMenuItem", false);
                        if (show != "false")
                        {
                            dockTile.ShowHideMenuItem = true;
                        }
                        else
                        {
                            dockTile.ShowHideMenuItem = false;
                        }

                        string close = utils.GetAttribute(node3, "Closable", false);
                        if (close != "false")
                        {
                            dockTile.Closable = true;
                        }
                        else
                        {
                            dockTile.Closable = false;
                        }
                        
                        if (bContent == true)
                        {
                            // add the tile to the container
                            IWellKnownObjectService objSvc = Svc<IWellKnownObjectService>.Value;
                            // An object that is not a ContentControl becomes null content.
                            ContentControl content = objSvc.GetObject(refName) as ContentControl;
                            // The object is placed inside the tile's own control rather than
                            // replacing that control.
                            dockTile.Control.Content = content;
                        }
                        else
                        {
                            // For Ref tiles, the name is stored on the tile's control through
                            // GuiOptions.SetADPPanelHost instead of content being set here.
                            GuiOptions.SetADPPanelHost(dockTile.Control, refName);
                        }

                        // attach the tile
                        dockManager.AttachTile(dockTile, dockPanel, dockArea);

                        // determine whether the tile is pinned
                        string pin = utils.GetAttribute(node3, "IsPinned", false);
                        // Pinned state is applied after the tile is attached to its panel and
                        // area.
                        dockTile.IsPinned = (pin != "false");

                        // bind to the dock tile
                        var visibleWatchRef = utils.GetAttribute(node3, "VisibleWatchRef", false);

                        // The bound source is a new BoolDsItem referencing the named data item,
                        // with its Value as the path.
                        if (!String.IsNullOrEmpty(visibleWatchRef))
                        {
                            BoolDsItem item = new BoolDsItem();
                            item.Ref = visibleWatchRef;

                            Binding visibleBinding = new Binding();
                            visibleBinding.Source = item;
                            visibleBinding.Path = new PropertyPath("Value");

                            dockTile.AddBinding(visibleBinding);
                        }

                        // Visible from attribute can either bind the visibility or 
                        // just define the state
                        string vis = utils.GetAttribute(node3, "Visible", false);
                        // Visible is assigned on every tile, so a tile without the attribute
                        // starts visible even when a watch binding was added.
                        dockTile.Visible = (vis != "false");
                    }

                    // determine the tab position
                    string tabPos = utils.GetAttribute(node2, "TabPlacement", false);

                    // Matching is case-sensitive; values other than the four names leave the
                    // panel's default tab placement.
                    if (!String.IsNullOrEmpty(tabPos))
                    {
                        switch (tabPos)
                        {
                            case "Left":
                                dockPanel.TabPlacement = (int)TabPlacementType.Left;
                                break;
                            case "Top":
                                dockPanel.TabPlacement = (int)TabPlacementType.Top;
                                break;
                            case "Right":
                                dockPanel.TabPlacement = (int)TabPlacementType.Right;
                                break;
                            case "Bottom":
                                dockPanel.TabPlacement = (int)TabPlacementType.Bottom;
                                break;
                        }
                    }

                    // A panel is attached only after all of its tiles are attached and its tab
                    // placement is set.
                    dockManager.AttachDockedPanel(dockPanel, dockArea);
                }

                if (!String.IsNullOrEmpty(areaHeight))
                {
                    // Int32.Parse throws on text that is not a plain integer, for example "200px",
                    // which stops the reading of any remaining areas.
                    dockArea.Height = Int32.Parse(areaHeight);
                }
                if (!String.IsNullOrEmpty(areaWidth))
                {
                    dockArea.Width = Int32.Parse(areaWidth);
                }

                // A missing or unmatched Placement leaves AreaLocation at its default; matching is
                // case-sensitive.
                switch (areaPlacement)
                {
                    case "Left":
                        dockArea.AreaLocation = (int)AreaLocationType.Left;
                        break;
                    case "Top":
                        dockArea.AreaLocation = (int)AreaLocationType.Top;
                        break;
                    case "Right":
                        dockArea.AreaLocation = (int)AreaLocationType.Right;
                        break;
                    case "Bottom":
                        dockArea.AreaLocation = (int)AreaLocationType.Bottom;
                        break;
                    case "Floating":
                        dockArea.AreaLocation = (int)AreaLocationType.Floating;
                        break;
                    case "FloatingOnly":
                        dockArea.AreaLocation = (int)AreaLocationType.FloatingOnly;
                        break;
                }

                // Attaching comes after size and placement are set, so the area enters the manager
                // fully configured.
                dockManager.AttachDockArea(dockArea);
            }
        }


        /// <summary>
        /// Handle post read items.
        /// </summary>
        /// <param name="utils">the GAML utilities</param>
        public virtual void PostRead(IGAMLUtils utils)
        {
        }
    }
}
