/*
 * Builds the canvas context menu from a fixed XML string and rebuilds its user-defined views
 * submenu each time the menu opens. AppendToMenu parses the XML and walks it with VisitRootMenu,
 * VisitSubmenu and Visit to append command items, separators and one nested submenu. It then
 * subscribes OnMenuOpen to the menu's Opened event. The "User Defined Views" entry is built with
 * four fixed items (Save, Save As..., Remove, Remove All). OnMenuOpen finds that entry by name,
 * inserts the saved views in front of the four fixed items and refills the Remove submenu. SetView
 * and RemoveView run ADP commands with the clicked item's parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Controls;
using System.Windows;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class StandardCanvasMenu
    {
        /// <summary>
        /// Set by AppendToMenu so OnMenuOpen can search its items; only the last menu passed is
        /// kept.
        /// </summary>
        private ContextMenu _parentMenu;

        /// <summary>
        /// A new delegate for the same instance method compares equal to the one added, so -=
        /// matches the earlier subscription.
        /// </summary>
        ~StandardCanvasMenu()
        {
            if (_parentMenu != null)
                _parentMenu.Opened -= new RoutedEventHandler(OnMenuOpen);
        }

        /// <summary>
        /// Always returns true. Items are appended after whatever the menu already contains, in
        /// document order.
        /// </summary>
        public bool AppendToMenu(ContextMenu menu)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(DefaultContextMenuString());

            // Selects the single root element, which is then visited as nodes[0].
            XmlNodeList nodes = xmlDoc.SelectNodes("/Menu");

            VisitRootMenu(nodes[0], menu);

            _parentMenu = menu;
            _parentMenu.Opened += new RoutedEventHandler(OnMenuOpen);
            return true;
        }

        /// <summary>
        /// Each entry's i18n_Text is translated for the header, Ref names the command and Image
        /// names its icon.
        /// </summary>
        private string DefaultContextMenuString()
        {
            // Single place to handle default context menu string.
            string defContextMenuString =
"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" +

"<Menu>\n" +
"	<Command i18n_Text=\"Fit Model to View\" Ref=\"Fit Model to View\" Image=\"zoom_fit\"/>\n" +
"	<Command i18n_Text=\"Zoom In\" Ref=\"Magnify In\" Image=\"zoom_in\"/>\n" +
"	<Command i18n_Text=\"User Defined Views\" Ref=\"User Defined Views\" Image=\"resource:UserDefinedViews\"/>\n" +
"	<Separator/>\n" +
"	<Command i18n_Text=\"Set Rotation Center\" Ref=\"Set Rotation Center\" Image=\"SetRotation_active_32\"/>\n" +
"	<Command i18n_Text=\"Reset Rotation Center\" Ref=\"Reset Rotation Center\"/>\n" +
"	<Separator/>\n" +
"	<Submenu i18n_Text=\"Select\">\n" +
"		<Command i18n_Text=\"Bounded Components\" Ref=\"Select Bounded Components\"/>\n" +
"		<Command i18n_Text=\"Boundaries\" Ref=\"Detect Boundary\" Image=\"resource:SelectBoundaries\"/>\n" +
"		<Command i18n_Text=\"By Curvature\" Ref=\"Select By Curvature\" Image=\"resource:SelectByCurvature\"/>\n" +
"		<Command i18n_Text=\"Chain\" Ref=\"Select Curve Chain\"/>\n" +
"		<Command i18n_Text=\"Expand Selection\" Ref=\"Expand Selection\" Image=\"expand_selection\"/>\n" +
"	</Submenu>\n" +
"	<Command i18n_Text=\"Select All\" Ref=\"Select All\"/>\n" +
"	<Command i18n_Text=\"Clear All\" Ref=\"Clear All\"/>\n" +
"	<Command i18n_Text=\"Reverse Selection\" Ref=\"Reverse Selection\"/>\n" +
"	<Separator/>\n" +
"	<Command i18n_Text=\"Add Selection\" Ref=\"Add Selection\"/>\n" +
"</Menu>\n";

            return defContextMenuString;
        }

        /// <summary>
        /// Resets value to null first, so a missing attribute leaves null. The first attribute
        /// whose name matches exactly wins. Callers ignore the return value and test the ref result
        /// instead.
        /// </summary>
        private bool FindAttributeValue(XmlNode node, string name, ref string value)
        {
            value = null;
            foreach (XmlAttribute att in node.Attributes)
            {
                if (att.Name == name)
                {
                    value = att.Value;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on every open, so the views submenu always reflects the current
        /// WpfUserDefinedViews.Views list.
        /// </summary>
        private void OnMenuOpen(object sender, RoutedEventArgs e)
        {
            //Populate the User Define Views menu
            List<UserDefinedView> viewList = WpfUserDefinedViews.Views;
            ADPMenuItem CanvasModelsViewsMenu = null;
            foreach (object menuObj in _parentMenu.Items)
            {
                if (menuObj is ADPMenuItem)
                {
                    var menu = menuObj as ADPMenuItem;
                    if (menu.Name == "CanvasModelsViewsMenu")
                    {
                        CanvasModelsViewsMenu = menu;
                        break;
                    }
                }
            }

            if (CanvasModelsViewsMenu != null)
            {
                //Count the number of item in the 'User Defined Views' menu.
                //Last 4 items are 'Save', 'Save As...', 'Remove' and 'Remove All' menu items
                int itemCount = CanvasModelsViewsMenu.Items.Count;
                // Removes from the front until only the four fixed items remain. For example, 3
                // views plus a separator plus the 4 fixed items gives 8 items, and the loop runs 4
                // times. With 4 or fewer items, nothing is removed.
                for (int j = 0; j < itemCount - 4; j++)
                {
                    // If any item is present before 'Save', they are the saved user defined views
                    // Delete them
                    CanvasModelsViewsMenu.Items.RemoveAt(0);
                }
                // The separator goes in at index 0 first; the views then inserted at 0..n-1 push
                // it to index n, between the views and Save. For example, 2 views give 7 items,
                // and the next open removes 3 of them.
                if (viewList.Count > 0)
                {
                    // Add separator in the beginning for separating Views from 'Save', 'Save As...', 'Remove' and 'Remove All' items
                    CanvasModelsViewsMenu.Items.Insert(0, new Separator());
                }
                //Add items in the user defined views to 'User Defined Views' menu
                for (int i = 0; i < viewList.Count; i++)
                {
                    // Each view item carries the view's Parameter and runs SetView when clicked.
                    CustomMenuItem componentMenuItem = new CustomMenuItem(viewList[i].Parameter,
                        new RoutedEventHandler(SetView));
                    componentMenuItem.Header = viewList[i].Name;
                    CanvasModelsViewsMenu.Items.Insert(i, componentMenuItem);
                }

                //Update the 'Remove' submenu
                MenuItem MRemoveViewMenu = null;
                // Searched after the views are inserted, by the name Visit gave the Remove item.
                foreach (object result in CanvasModelsViewsMenu.Items)
                {
                    if (result is MenuItem)
                    {
                        MenuItem mItem = result as MenuItem;
                        if (mItem.Name == "RemoveViewMenu")
                        {
                            MRemoveViewMenu = mItem;
                            break;
                        }
                    }
                }

                if (MRemoveViewMenu != null)
                {
                    // Cleared and rebuilt on each open, and left disabled when there are no views.
                    MRemoveViewMenu.Items.Clear();
                    // Enable the 'Remove' submenu
                    MRemoveViewMenu.IsEnabled = true;
                    // If no user defined views are present, disable the 'Remove' submenu
                    if (viewList.Count == 0)
                    {
                        MRemoveViewMenu.IsEnabled = false;
                    }
                    // Add items to the 'Remove' submenu 
                    for (int i = 0; i < viewList.Count; i++)
                    {
                        // Each Remove entry carries the view's 1-based position in the list (the
                        // first view gets 1), not its Parameter, and RemoveView passes that
                        // position on as the command parameter.
                        CustomMenuItem MRemoveComponentMenuItem =
                            new CustomMenuItem(i + 1,
                                new RoutedEventHandler(RemoveView));
                        MRemoveComponentMenuItem.Header = viewList[i].Name;
                        MRemoveViewMenu.Items.Insert(i, MRemoveComponentMenuItem);
                    }
                }
            }
        }



        /// <summary>
        /// Runs the "UserDefinedViews" command with the clicked item's Parameter.
        /// </summary>
        private void SetView(object sender, RoutedEventArgs e)
        {
            CustomMenuItem selectedViewMenuItem = sender as CustomMenuItem;
            // Set the selected view
            ADPUtils.ADPCommand adpCmd = new ADPUtils.ADPCommand
            {
                RefName = "UserDefinedViews",
                Parameter = selectedViewMenuItem.Parameter
            };
            adpCmd.Execute(null);
        }

        /// <summary>
        /// Runs "RemoveViewNoDialog" with the position stored on the clicked Remove entry.
        /// </summary>
        private void RemoveView(object sender, RoutedEventArgs e)
        {
            CustomMenuItem selectedViewMenuItem = sender as CustomMenuItem;
            // Remove the selected view
            ADPUtils.ADPCommand adpCmd = new ADPUtils.ADPCommand
            {
                //Here use RemoveViewNoDialog so that a dialog asking whether 
                //to delete view confirmation is not displayed
                RefName = "RemoveViewNoDialog",
                Parameter = selectedViewMenuItem.Parameter
            };
            adpCmd.Execute(null);
        }

        /// <summary>
        /// Only children named "Submenu" get nesting. Every other child, including Separator, goes
        /// through Visit with no parent and lands directly in the menu.
        /// </summary>
        private void VisitRootMenu(XmlNode node, ContextMenu menu)
        {
            IGAMLUtils utils = Svc<IGAMLUtils>.Value;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                string name = childNode.Name;
                if (name == "Submenu")
                {
                    VisitSubmenu(childNode, utils, menu);
                }
                else
                {
                    Visit(childNode, null, utils, menu);
                }
            }
        }

        /// <summary>
        /// Children are visited with this item as parent, and the submenu is added to the menu
        /// after them. Visit has no Submenu branch, so only one level of nesting is built.
        /// </summary>
        private void VisitSubmenu(XmlNode node, IGAMLUtils utils, ContextMenu menu)
        {
            ADPMenuItem menuItem = new ADPMenuItem();
            string i18n_text = null;
            FindAttributeValue(node, "i18n_Text", ref i18n_text);
            menuItem.Header = utils.i18n(i18n_text);
            string image = null;
            FindAttributeValue(node, "Image", ref image);
            if (image != null)
            {
                ADPMenuItem.SetImage(menuItem, image);
            }

            foreach (XmlNode childNode in node.ChildNodes)
                Visit(childNode, menuItem, utils, menu);

            menu.Items.Add(menuItem);
        }

        /// <summary>
        /// Adds the new item to the given parent, or to the root menu when the parent is null.
        /// </summary>
        private void Visit(XmlNode node, MenuItem parent, IGAMLUtils utils, ContextMenu menu)
        {
            object menuItem = null;
            if (node.Name == "Separator")
            {
                menuItem = new Separator();
            }
            else
            {
                string i18nText = null;
                string refName = null;
                string image = null;
                string extraCmdString = null;
                FindAttributeValue(node, "i18n_Text", ref i18nText);
                FindAttributeValue(node, "Ref", ref refName);
                FindAttributeValue(node, "Image", ref image);
                // None of the fixed XML entries has this attribute, so for them it stays null.
                FindAttributeValue(node, "ExtraCmdString", ref extraCmdString);

                //To be handled specially.
                if (i18nText == "User Defined Views")
                {
                    // Matched by its text rather than by Ref; Ref is not applied to this item.
                    // OnMenuOpen finds it by the name set here, and the four children added below,
                    // in this order, are the last four items it keeps.
                    ADPMenuItem viewMenu = new ADPMenuItem();
                    viewMenu.Header = utils.i18n(i18nText);
                    ADPMenuItem.SetImage(viewMenu, image);
                    viewMenu.Name = "CanvasModelsViewsMenu";
                    ADPMenuItem saveMenu = new ADPMenuItem();
                    saveMenu.Header = utils.i18n("Save");
                    ADPMenuItem.SetRefName(saveMenu, "Add View Simple");
                    viewMenu.Items.Add(saveMenu);

                    ADPMenuItem saveAsMenu = new ADPMenuItem();
                    saveAsMenu.Header = utils.i18n("Save As...");
                    ADPMenuItem.SetRefName(saveAsMenu, "Add View");
                    viewMenu.Items.Add(saveAsMenu);

                    // A plain MenuItem with no command; OnMenuOpen fills its children.
                    MenuItem removeMenu = new MenuItem();
                    removeMenu.Header = utils.i18n("Remove");
                    removeMenu.Name = "RemoveViewMenu";
                    viewMenu.Items.Add(removeMenu);

                    ADPMenuItem removeAllMenu = new ADPMenuItem();
                    removeAllMenu.Header = utils.i18n("Remove All");
                    ADPMenuItem.SetRefName(removeAllMenu, "Remove All Views");
                    viewMenu.Items.Add(removeAllMenu);
                    menuItem = viewMenu;
                }
                else
                {
                    // Every other command becomes an item bound to its Ref command, with image and
                    // extra command string.
                    ADPMenuItem regMenuItem = new ADPMenuItem();
                    regMenuItem.Header = utils.i18n(i18nText);
                    ADPMenuItem.SetRefName(regMenuItem, refName);
                    ADPMenuItem.SetImage(regMenuItem, image);
                    regMenuItem.ExtraCmdString = extraCmdString;
                    menuItem = regMenuItem;
                }
            }
            if (parent != null)
            {
                parent.Items.Add(menuItem);
            }
            else
            {
                menu.Items.Add(menuItem);
            }
        }
    }
}
