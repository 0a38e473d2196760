/*
 * Turns a menu markup element into the application menu. ReadElement hands each child to a reader
 * chosen by element name. Menus recurse through ReadMenu, which uses FindMenu to reuse a submenu
 * that already exists, and items go through ReadItem. Sensitivity and Visibility attributes become
 * either bindings or fixed flags: HandleSensitivity and HandleVisibility resolve them with
 * GetClassPath against the data sources that AddDataSource stored in the base class's _objects.
 * ReadElement sets _objects, _classFactory and _commandFactory when it starts, and its finally
 * block clears only the first two.
 */
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Reflection;
using Syrevex.Shared.UI.WPF.IFGuiService;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    /// <summary>
    /// Builds the application menu from markup; data sources are scoped to one ReadElement call and
    /// cleared afterwards.
    /// </summary>
    internal class GAMLMenuReader : GAMLReaderBase, IGAMLElementReader
    {
        /// <summary>
        /// Set on every ReadElement call and left in place afterwards; ReadItem relies on it for
        /// license checks.
        /// </summary>
        IGUICommandFactory _commandFactory;
        public void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            // Both AddDataSource and GetClassPath in the base class read this dictionary, so it
            // must exist before any child element is handled. Because each call gets a new one,
            // keys from an earlier read are not visible.
            _objects = new Dictionary<string, object>();
            // Assigned again here because the finally block nulls it; without this, a second read
            // would hand AddDataSource a null factory.
            _classFactory = BindingClassFactory.Instance;
            _commandFactory = Core.ComponentServices.Svc<IGUICommandFactory>.Value;
            try
            {
                IGuiAppMenu appMenu = Core.ComponentServices.Svc<IGuiAppMenu>.Value;
                // Top-level menus and items go into MenuItems, while the footer and recent files
                // are attached to appMenu itself.
                IGuiControlContainer guiControls = appMenu.MenuItems;

                // default image for Menu root
                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    System.Windows.Media.ImageSource imageSource = utils.GetImage(image, assy);
                    appMenu.Image = imageSource;
                }
                // Elements are handled in document order, so a DataSource must come before any
                // menu or item that refers to it.
                foreach (XmlNode node in element.SelectNodes("*"))
                {
                    // Child elements with any other name are skipped without an error.
                    if (node.Name == "Menu")
                    {
                        ReadMenu(guiControls, node, utils, assy);
                    }
                    else if (node.Name == "Item")
                    {
                        ReadItem(guiControls, node, utils, assy);
                    }
                    else if (node.Name == "DataSource")
                    {
                        AddDataSource(node, utils, assy);
                    }
                    else if (node.Name == "Footer")
                    {
                        ReadFooter(appMenu, node, utils, assy);
                    }
                    else if (node.Name == "RecentFiles")
                    {
                        ReadRecentFiles(appMenu, node, utils, assy);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex; // for setting break points in debug mode
            }
            finally
            {
                // Runs on success and on failure, so a read that throws leaves no data sources
                // behind.
                _objects = null;
                _classFactory = null;
            }

        }

        public void PostRead(IGAMLUtils utils)
        {
        }

        /// <summary>
        /// Depth-first search through nested menus for a submenu with this name.
        /// </summary>
        private IGuiControlContainer FindMenu(IGuiControlContainer appMenu, string parentName)
        {
            // Only containers are checked, so a plain item with the same name is never returned.
            // Example: with File containing Export, FindMenu(root, "Export") finds that File's
            // name does not match, recurses into its children, and returns Export.
            foreach (IGuiControl control in appMenu.Controls)
            {
                IGuiControlContainer cnt = control as IGuiControlContainer;
                if (cnt != null)
                { // cnt is a Menu
                    if (control.Name == parentName)
                    {
                        return (cnt);
                    }
                    else if (cnt.Controls.Count > 0)
                    {
                        IGuiControlContainer child = FindMenu(cnt, parentName);
                        if (child != null)
                            return (child);
                    }
                }
            }
            return (null);
        }

        /// <summary>
        /// The search starts at parentMenu and goes down through all levels below it. A same-named
        /// menu at any depth under the parent is therefore reused, but one elsewhere in the tree is
        /// not.
        /// </summary>
        private void ReadMenu(IGuiControlContainer parentMenu, XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            string name = utils.GetAttribute(element, "Name", true);
            // A menu whose name already exists is reused, and its children from this element are
            // merged into it.
            IGuiMenu cmp = FindMenu(parentMenu, name) as IGuiMenu;
            // If the match is a container that is not an IGuiMenu, the cast gives null and a new
            // menu is built beside it.
            if (cmp == null)
            {
                string text = utils.GetAttribute(element, "i18n_Text", false);
                string image = utils.GetAttribute(element, "Image", false);
                cmp = Core.ComponentServices.Svc<IGuiMenu>.Value;
                string buttonType = utils.GetAttribute(element, "ButtonType", false);
                // ButtonType is optional and is passed on even when it is null.
                cmp.ButtonType = buttonType;
                cmp.Text = utils.i18n(text);
                cmp.Name = name;
                if (image != null)
                {
                    cmp.Image = utils.GetImage(image, assy);
                }

                // Ref is optional; without it the menu has no command.
                string cmdreference = utils.GetAttribute(element, "Ref", false);
                if (cmdreference != null)
                {
                    cmp.Command = cmdreference;
                }
                // Name is required above, so the Ref fallback for the Id is reached only if the
                // attribute reader returns null.
                if (name != null)
                {
                    cmp.Id = name;
                }
                else
                {
                    cmp.Id = cmdreference;
                }
                HandleSensitivity(element, utils, cmp);
                HandleVisibility(element, utils, cmp);
                // Attributes are applied and the menu is added only when it is new. When a later
                // element with the same name reuses it, that element's text, image, Ref,
                // Sensitivity and Visibility are ignored.
                parentMenu.AddControl(cmp);
            }

            // Children are read into cmp whether it was just created or reused, so two elements
            // with the same name build one combined submenu.
            foreach (XmlNode node in element.SelectNodes("*"))
            {
                if (node.Name == "Menu")
                {
                    ReadMenu(cmp, node, utils, assy);
                }
                else if (node.Name == "Item")
                {
                    ReadItem(cmp, node, utils, assy);
                }
            }
        }

        private void ReadItem(IGuiControlContainer parentMenu, XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            string name = utils.GetAttribute(element, "Name", false);
            string cmdref = utils.GetAttribute(element, "Ref", false);
            // Items whose command has no license are left out entirely.
            if (_commandFactory.hasLicenseFor(cmdref))
            {
                string text = utils.GetAttribute(element, "i18n_Text", false);
                string image = utils.GetAttribute(element, "Image", false);
                IGuiButton item = Core.ComponentServices.Svc<IGuiButton>.Value;
                item.Text = utils.i18n(text);
                item.Name = name;
                item.Command = cmdref;
                if (image != null)
                {
                    System.Windows.Media.ImageSource imageSource = utils.GetImage(image, assy);
                    item.Image = imageSource;
                }
                // The Id falls back to the command reference when the item has no name.
                if (name != null)
                {
                    item.Id = name;
                }
                else
                {
                    // When the item has neither Name nor Ref, its Id stays null.
                    item.Id = cmdref;
                }
                HandleSensitivity(element, utils, item);
                HandleVisibility(element, utils, item);
                parentMenu.AddControl(item);
            }
        }

        /// <summary>
        /// Footer items go through ReadItem, so license filtering and the Id fallback apply here
        /// too.
        /// </summary>
        private void ReadFooter(IGuiAppMenu appMenu, XmlNode element, IGAMLUtils utils, System.Reflection.Assembly assy)
        {
            foreach (XmlNode node in element.SelectNodes("*"))
            {
                if (node.Name == "Item")
                {
                    ReadItem(appMenu.FooterItems, node, utils, assy);
                }
                else
                {
                    // A footer may hold only items; anything else stops the whole menu read.
                    throw new Exception(string.Format("Element of type {0} is not supported in a menu footer", node.Name));
                }
            }
        }

        private void ReadRecentFiles(IGuiAppMenu appMenu, XmlNode element, IGAMLUtils utils, System.Reflection.Assembly assy)
        {
            string text = utils.GetAttribute(element, "i18n_Text", false);
            // Items and Ref are both required, but NumItems and the text are optional.
            string items = utils.GetAttribute(element, "Items", true);
            string cmdref = utils.GetAttribute(element, "Ref", true);
            int num;
            // TryParse fails on null, so a missing attribute also gives the default. Example: "5"
            // gives 5 and "abc" gives 20. "-3" parses and is passed on as -3.
            if (!Int32.TryParse(utils.GetAttribute(element, "NumItems", false), out num))
            {
                // Missing or non-numeric NumItems defaults to 20 entries.
                num = 20;
            }

            object datasource;
            string prop;
            // Items must be "@Source.Prop" to give a data source; otherwise setMRU receives a null
            // source.
            GetClassPath(items, out datasource, out prop);
            // Example: Items="@Recent.Files" passes the data source stored under "Recent" and the
            // property name "Files".
            appMenu.setMRU(utils.i18n(text), cmdref, num, datasource, prop);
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
                    // A dotted value without "@", such as "a.b", also lands here and hides the
                    // control.
                    control.IsVisible = visibility.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
            }

        }

        /// <summary>
        /// Works like HandleVisibility but drives the enabled state. A reference to an unknown data
        /// source throws from GetClassPath and stops the whole read.
        /// </summary>
        private void HandleSensitivity(XmlNode node, IGAMLUtils utils, IGuiControl control)
        {
            string sensitivity = utils.GetAttribute(node, "Sensitivity", false);
            if( sensitivity != null ){
                object datasource;
                string path;
                GetClassPath(sensitivity, out datasource, out path);
                if (datasource != null && path != null)
                {
                    control.BindEnabled(datasource, path);
                }
                else
                {
                    // Any text other than "true" in any case, such as "yes", disables the control.
                    control.IsEnabled = sensitivity.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
            }
        }
    }
}
