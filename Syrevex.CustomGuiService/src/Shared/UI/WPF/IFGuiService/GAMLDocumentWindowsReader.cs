/*
 * Builds the document area of the dock window from a three-level element: each child is a split
 * pane, its children are tab groups, and their children are document panes. Each pane is a content
 * control from the IGuiContentControl service. Its ContentPane is added to its tab group and
 * registered with the DocumentWindowsManager under the pane's Ref attribute, along with an empty
 * ContentControl for later content. The finished DocumentContentHost replaces the content of the
 * window stored as XamDockManagerInst, so DockManagerWindow must exist first.
 */
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Reflection;
using Syrevex.Shared.UI.WPF.IFGuiService;

using System.Windows.Media;
using System.Windows;
using Infragistics.Windows.DockManager;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    public class GAMLDocumentWindowsReader : GAMLReaderBase, IGAMLElementReader
    {
        /// <summary>
        /// This counter is static, so names stay unique across every reader and call in the
        /// process: the first pane is unnamedDocumentContent1, the next unnamedDocumentContent2.
        /// </summary>
        static int _contentPaneIndex = 1;
        public virtual void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            DocumentWindowsManager dwm = Core.ComponentServices.Svc<IDocumentWindows>.Value as DocumentWindowsManager;
            
            DocumentContentHost dhost = new DocumentContentHost();
            foreach (XmlNode splitPaneNode in element)
            {
                String splitPaneName = utils.GetAttribute(splitPaneNode, "Name", true);
                SplitPane sp = new SplitPane();
                sp.Name = splitPaneName;

                String splitterDirection = utils.GetAttribute(splitPaneNode, "SplitterOrientation", true);
                // Only the exact text "Horizontal" gives a horizontal splitter; any other value,
                // including "horizontal", gives Vertical.
                if (splitterDirection == "Horizontal")
                {
                    sp.SplitterOrientation = System.Windows.Controls.Orientation.Horizontal;
                }
                else
                {
                    sp.SplitterOrientation = System.Windows.Controls.Orientation.Vertical;
                }

                // if graphics area is back in a tabgroup, we have to reset the background of the tabgroup or it will be opaque
                // and hide the graphics
                foreach (XmlNode tabGroupNode in splitPaneNode)
                {
                    String name = utils.GetAttribute(tabGroupNode, "Name", true);
                    TabGroupPane tgp = new TabGroupPane();
                    tgp.Background = Brushes.Transparent;
                    
                    tgp.Name = name;
                    
                    String tabStripPlacement = utils.GetAttribute(tabGroupNode, "TabStripPlacement", true);
                    // Values other than these four names leave the tab group's default placement.
                    switch (tabStripPlacement)
                    {
                        case "Left":
                            tgp.TabStripPlacement = Dock.Left;
                            break;
                        case "Top":
                            tgp.TabStripPlacement = Dock.Top;
                            break;
                        case "Right":
                            tgp.TabStripPlacement = Dock.Right;
                            break;
                        case "Bottom":
                            tgp.TabStripPlacement = Dock.Bottom;
                            break;
                    }

                    foreach (XmlNode paneNode in tabGroupNode)
                    {
                        // The service is asked once per pane node. Each result's Control must be a
                        // ContentPane, or the cast below gives null.
                        IGuiContentControl cp = Core.ComponentServices.Svc<IGuiContentControl>.Value;
                        cp.Name = "unnamedDocumentContent" + _contentPaneIndex++; // we don't really need to name content controls that we're going to look up by reference anyway.
                        cp.AllowClose = false;
                        string paneName = utils.GetAttribute(paneNode, "Ref", true);
                        string header = utils.i18n(utils.GetAttribute(paneNode, "i18n_Text", true));
                        // AllowClose is optional; only the text "false", in any case, prevents
                        // closing. A missing attribute leaves the pane closable.
                        string allowClose = utils.GetAttribute(paneNode, "AllowClose", false);
                        cp.AllowClose = allowClose == null || !utils.i18n(allowClose).Equals("false", StringComparison.InvariantCultureIgnoreCase);

                        cp.Header = header;
                        // Sensitivity is applied before visibility, and each either binds to a
                        // data source or sets a fixed value.
                        HandleSensitivity(paneNode, utils, cp);
                        HandleVisibility(paneNode, utils, cp);

                        
                        ContentPane content = cp.Control as ContentPane;
                        tgp.Items.Add(content);
                        // The pane is registered before the indexer set on the next line, so that
                        // set can place the empty ContentControl into it.
                        dwm.addPane(paneName, content);
                        dwm[paneName] = new System.Windows.Controls.ContentControl();
                    }
                    sp.Panes.Add(tgp);
                }
                dhost.Panes.Add(sp);
            }
            (Core.ComponentServices.Svc<IDockManager>.Value as DockManager).XamDockManagerInst.Content = dhost;
        }

        public virtual void PostRead(IGAMLUtils utils)
        {
        }

        private void HandleVisibility(XmlNode node, IGAMLUtils utils, IGuiControl control)
        {
            string visibility = utils.GetAttribute(node, "Visibility", false);
            if (visibility != null)
            {
                object datasource;
                string path;
                GetClassPath(visibility, out datasource, out path);
                if (datasource != null && path != null)
                {
                    control.BindVisibility(datasource, path);
                }
                else
                {
                    control.IsVisible = visibility.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
            }

        }

        private void HandleSensitivity(XmlNode node, IGAMLUtils utils, IGuiControl control)
        {
            string sensitivity = utils.GetAttribute(node, "Sensitivity", false);
            if (sensitivity != null)
            {
                object datasource;
                string path;
                GetClassPath(sensitivity, out datasource, out path);
                if (datasource != null && path != null)
                {
                    control.BindEnabled(datasource, path);
                }
                else
                {
                    control.IsEnabled = sensitivity.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
            }
        }
    }
}
