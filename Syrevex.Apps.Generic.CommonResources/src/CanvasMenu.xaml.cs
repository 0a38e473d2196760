/*
 * Builds the canvas right-click menu from an XML layout and keeps its user-defined-views submenu
 * current. The constructor loads the application GAML document, then Build reads
 * CustomContextMenu.xml from the userconfig directory, or a built-in default layout. VisitRootMenu
 * walks the layout: Menu entries copy their Button items from the matching GAML Menu, Submenu
 * entries get one level of children, and anything else becomes a top-level item or separator. On
 * each opening the view entries are rebuilt from WpfUserDefinedViews, and clicking one runs an
 * ADPCommand carrying that view's parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Reflection;
using System.Xml;

using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Wpf;
using DataStore = Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    public partial class CanvasMenu : ContextMenu
    {
		public CanvasMenu()
		{
            InitializeComponent();
            // The view entries are rebuilt on every opening, so they follow changes to
            // WpfUserDefinedViews without the whole menu being rebuilt.
            Opened += new RoutedEventHandler(this.CanvasMenu_Opened);

            var commonInitComponent = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Apps.Generic.ADPUtils.ICommonInitService>.Value;
            var gamlCustomizationSvc = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Apps.Generic.ADPUtils.IGAMLCustomizationService>.Value;
            _gaml = new XmlDocument();
            
            // When the GAML is embedded, it is read from the assembly's manifest resource named by
            // the resource path plus the main file name. _gamlPath gets the standard path in both
            // branches.
            if (gamlCustomizationSvc.IsEmbedded)
            {
                Assembly gamlAssembly = gamlCustomizationSvc.EmbeddedAssembly;
                _gamlPath = commonInitComponent.StandardGamlPath;
                String gamlPath = gamlCustomizationSvc.EmbeddedResourcePath + gamlCustomizationSvc.MainFileName;
                _gaml.Load(gamlAssembly.GetManifestResourceStream(gamlPath));
            }
            else
            {
                _gamlPath = commonInitComponent.StandardGamlPath;
                _gaml = new XmlDocument();
                _gaml.Load(_gamlPath);
            }
		    Build();
		}

        ~CanvasMenu()
        {
            Opened -= new RoutedEventHandler(CanvasMenu_Opened);
        }

        /// <summary>
        /// Sets value to the first attribute called name and returns true, or sets it to null and
        /// returns false. Because of the reset, a reused variable never keeps a value from an
        /// earlier node.
        /// </summary>
        bool FindAttributeValue(XmlNode node, String name, ref String value)
        {
            value = null;
            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name == name)
                {
                    value = attr.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The default layout, used when the custom file cannot be loaded. i18n_Text is the text
        /// passed to IGAMLUtils.i18n, Ref is stored on the item with SetRefName, and the views
        /// entry is recognised in Visit by its i18n_Text.
        /// </summary>
        private String DefaultContextMenuString()
        {
            String defaultString = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Menu>\n" +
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

            return defaultString;
        }

        void Build()
        {
            DirectoryInfo dirInfo = DirectoryFinder.findDir("userconfig");
            String customConfigPath = Path.Combine( dirInfo.FullName, "CustomContextMenu.xml" );
            XmlDocument customConfigXmlDoc = new XmlDocument();

            // Any failure to load the custom file, whether it is missing or malformed, falls back
            // to the built-in layout.
            try
            {
                customConfigXmlDoc.Load(customConfigPath);
            }
            catch
            {
                customConfigXmlDoc.LoadXml(DefaultContextMenuString());
            }

            XmlNodeList nodeList = customConfigXmlDoc.SelectNodes( "/Menu" );
            XmlNode rootMenu = nodeList[ 0 ];
            VisitRootMenu( rootMenu );
        }

        /// <summary>
        /// Sends a Menu child to VisitMenu and a Submenu child to VisitSubmenu. Every other child
        /// goes to Visit with no parent, so separators and commands land directly on this menu,
        /// while text and comment nodes are skipped there.
        /// </summary>
        void VisitRootMenu( XmlNode node )
        {
            var gamlUtils = Syrevex.Shared.Core.ComponentServices.Svc<IGAMLUtils>.Value;
            foreach( XmlNode childNode in node.ChildNodes )
            {
                String sName = childNode.Name;
                if ( sName == "Menu" )
                {
                    VisitMenu( childNode, gamlUtils );
                }
                else if ( sName == "Submenu" )
                {
                    VisitSubmenu( childNode, gamlUtils );
                }
                else
                {
                    Visit( childNode, null, gamlUtils );
                }
            }
        }

        /// <summary>
        /// Makes one item whose header comes from this node's i18n_Text and whose children are
        /// copied from the Button elements of the GAML Menu with the same Name. Other GAML children
        /// are ignored, and such a GAML Menu is expected to exist.
        /// </summary>
        void VisitMenu( XmlNode node, IGAMLUtils utils )
        {
            String sName = null;
            FindAttributeValue( node , "Name" , ref sName );
            String sRef = null;
            FindAttributeValue( node, "Ref", ref sRef );

            String sI18nText = null;
            FindAttributeValue( node , "i18n_Text" , ref sI18nText );

            String sImage = null;
            FindAttributeValue( node, "Image", ref sImage );

            ADPMenuItem item = new ADPMenuItem();
            item.Header = utils.i18n( sI18nText );
            ADPMenuItem.SetImage( item, sImage );

            // Matches GAML Menu elements anywhere in the document, e.g. Name View becomes
            // //Menu[@Name='View'], and only the first match is used.
            XmlNodeList foundNodeList = _gaml.SelectNodes( "//Menu[@Name='" + sName + "']" );
            foreach ( XmlNode childNode in foundNodeList[ 0 ].ChildNodes )
            {
                if ( childNode.Name == "Button" )
                {
                    FindAttributeValue( childNode, "i18n_Text", ref sI18nText );
                    FindAttributeValue( childNode, "Ref", ref sRef );
                    FindAttributeValue( childNode, "Image", ref sImage );
                    ADPMenuItem cnItem = new ADPMenuItem();
                    cnItem.Header = utils.i18n( sI18nText );
                    ADPMenuItem.SetRefName( cnItem, sRef );
                    ADPMenuItem.SetImage( cnItem, sImage );
                    item.Items.Add( cnItem );
                    
                }
            }

            this.AddChild( item );
        }

        /// <summary>
        /// Builds one nested item with its header from i18n_Text and an image only when Image is
        /// present, then passes its children to Visit with this item as parent. Visit does not
        /// recurse, so a Submenu inside a Submenu becomes a plain command item, and its own
        /// children are dropped.
        /// </summary>
        void VisitSubmenu( XmlNode node, IGAMLUtils utils )
        {
            ADPMenuItem item = new ADPMenuItem();
            String sI18nText = null;
            FindAttributeValue( node, "i18n_Text", ref sI18nText );
            item.Header = utils.i18n( sI18nText );
            String sImage = null;
            FindAttributeValue( node, "Image", ref sImage );
            if ( sImage != null )
            {
                ADPMenuItem.SetImage( item, sImage );
            }
            foreach ( XmlNode childNode in node.ChildNodes )
            {
                Visit( childNode, item, utils );
            }
            this.AddChild( item );
        }

        /// <summary>
        /// Turns one layout element into an entry and adds it under parent, or to this menu when
        /// parent is null. Non-element nodes are skipped. Separator gives a WPF Separator, and
        /// anything else gives an ADPMenuItem with header, Ref, Image and ExtraCmdString.
        /// </summary>
        void Visit( XmlNode node, MenuItem parent, IGAMLUtils utils )
        {
            if ( node.NodeType != XmlNodeType.Element )
            {
                return;
            }
            object newitem = null;
            String sName = node.Name;
            if ( sName == "Separator" )
            {
                Separator separator = new Separator();
                newitem = separator;
            }
            else
            {
                String sI18nText = null;
                String sRef = null;
                String sImage = null;
                String sExtraCmdString = null;
                FindAttributeValue( node, "i18n_Text", ref sI18nText );
                FindAttributeValue( node, "Ref", ref sRef );
                FindAttributeValue( node, "Image", ref sImage );
                FindAttributeValue( node, "ExtraCmdString", ref sExtraCmdString );

                bool bIsUserDefinedViews = false;
                // The views submenu is chosen by the i18n_Text value, not by Ref, so changing that
                // text in the layout turns the entry into an ordinary command.
                if ( sI18nText == "User Defined Views" )
                {
                    bIsUserDefinedViews = true;
                    ADPMenuItem menuUserDefinedViews = new ADPMenuItem();
                    menuUserDefinedViews.Header = utils.i18n( sI18nText );
                    ADPMenuItem.SetImage( menuUserDefinedViews, sImage );
                    // CanvasMenu_Opened finds this submenu and RemoveViewMenu by these Name
                    // values, and it keeps the four fixed children below as the last items.
                    menuUserDefinedViews.Name = "CanvasModelsViewsMenu";
                    ADPMenuItem saveMenu = new ADPMenuItem();
                    saveMenu.Header = utils.i18n("Save");
                    ADPMenuItem.SetRefName( saveMenu, "Add View Simple" );
                    menuUserDefinedViews.Items.Add( saveMenu );
                    ADPMenuItem saveAsMenu = new ADPMenuItem();
                    saveAsMenu.Header = utils.i18n( "Save As..." );
                    ADPMenuItem.SetRefName( saveAsMenu, "Add View" );
                    menuUserDefinedViews.Items.Add( saveAsMenu );
                    // Remove is a plain MenuItem with no command reference. It only serves as the
                    // parent of the per-view remove entries added on opening.
                    MenuItem removeMenu = new MenuItem();
                    removeMenu.Header = utils.i18n( "Remove" );
                    removeMenu.Name = "RemoveViewMenu";
                    menuUserDefinedViews.Items.Add( removeMenu );
                    ADPMenuItem removeAllMenu = new ADPMenuItem();
                    removeAllMenu.Header = utils.i18n( "Remove All" );
                    ADPMenuItem.SetRefName( removeAllMenu, "Remove All Views" );
                    menuUserDefinedViews.Items.Add( removeAllMenu );
                    newitem = menuUserDefinedViews;
                }

                if ( !bIsUserDefinedViews )
                {
                    ADPMenuItem menuitem = new ADPMenuItem();
                    menuitem.Header = utils.i18n( sI18nText );
                    ADPMenuItem.SetRefName( menuitem, sRef );
                    ADPMenuItem.SetImage( menuitem, sImage );
                    menuitem.ExtraCmdString = sExtraCmdString;
                    newitem = menuitem;
                }
            }
            
            if ( parent != null )
            {
                parent.Items.Add( newitem );
            }
            else
            {
                this.AddChild( newitem );
            }
        }

        /// <summary>
        /// Only top-level items are searched for CanvasModelsViewsMenu, so a views entry placed
        /// inside a Submenu is not refreshed.
        /// </summary>
        void CanvasMenu_Opened(object sender, RoutedEventArgs e)
        {
            List<UserDefinedView> viewList = WpfUserDefinedViews.Views;
            
            ADPMenuItem menu = null;
            foreach (Object childItem in this.Items)
            {
                if (childItem is ADPMenuItem)
                {
                    ADPMenuItem childContainer = childItem as ADPMenuItem;
                    if (childContainer.Name == "CanvasModelsViewsMenu")
                    {
                        menu = childContainer;
                        break;
                    }
                }
            }

            if (menu != null)
            {
                int numViews = menu.Items.Count;
                // Removes everything ahead of the four fixed items left over from the last
                // opening. For example, two views last time gave view, view, separator plus the
                // four fixed items, which is 7 items, so 3 are removed from the front.
                for (int iView = 0; iView < numViews - 4; iView++)
                {
                    menu.Items.RemoveAt(0);
                }

                bool userDefinedViewsEnabled = false;
                // The separator is added only when at least one view exists. The view entries are
                // enabled only when the Sensitive/UserDefinedViews store value is non-zero.
                if (viewList.Count > 0)
                {
                    DataStore.IntItem newSensitivity = new DataStore.IntItem("Sensitive/UserDefinedViews");
                    userDefinedViewsEnabled = (newSensitivity.Value != 0);
                    menu.Items.Insert(0, new Separator());
                }

                // Inserting at iView, ahead of the separator, keeps the list order. With views A
                // and B, the submenu reads A, B, separator, Save, Save As..., Remove, Remove All.
                for (int iView = 0; iView < viewList.Count; iView++)
                {
                    CustomMenuItem item = new CustomMenuItem(viewList[iView].Parameter, SetView);
                    item.IsEnabled = userDefinedViewsEnabled;
                    item.Header = viewList[iView].Name;
                    menu.Items.Insert(iView, item);
                }

                MenuItem removeViewMenu = null;
                foreach (Object childItem in menu.Items)
                {
                    if (childItem is MenuItem)
                    {
                        MenuItem childContainer = childItem as MenuItem;
                        if (childContainer.Name == "RemoveViewMenu")
                        {
                            removeViewMenu = childContainer;
                            break;
                        }
                    }
                }

                if (removeViewMenu != null)
                {
                    // The remove entries are rebuilt each time. Remove is disabled when the
                    // Sensitive/Remove View value is zero or when there are no views.
                    removeViewMenu.Items.Clear();

                    DataStore.IntItem newSensitivity = new DataStore.IntItem("Sensitive/Remove View");
                    removeViewMenu.IsEnabled = (newSensitivity.Value != 0);
                    if (viewList.Count == 0)
                    {
                        removeViewMenu.IsEnabled = false;
                    }

                    for (int iView = 0; iView < viewList.Count; iView++)
                    {
                        // Remove entries carry the 1-based position in the view list, so the first
                        // view gets 1. The set entries carry the view's own Parameter instead.
                        CustomMenuItem item = new CustomMenuItem(iView + 1, RemoveView);
                        item.Header = viewList[iView].Name;
                        removeViewMenu.Items.Insert(iView, item);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the UserDefinedViews command with the clicked entry's Parameter. Execute gets null
        /// because the value travels on the command itself.
        /// </summary>
        void SetView(object sender, RoutedEventArgs e)
        {
            CustomMenuItem item = sender as CustomMenuItem;
            ADPUtils.ADPCommand cmd = new ADPUtils.ADPCommand();
            cmd.RefName = "UserDefinedViews";
            cmd.Parameter = new int?(item.Parameter);
            cmd.Execute(null);
        }

        /// <summary>
        /// Runs RemoveViewNoDialog with the clicked entry's 1-based view position.
        /// </summary>
        void RemoveView(object sender, RoutedEventArgs e)
        {
            CustomMenuItem item = sender as CustomMenuItem;
            ADPUtils.ADPCommand cmd = new ADPUtils.ADPCommand();
            cmd.RefName = "RemoveViewNoDialog";
            cmd.Parameter = new int?(item.Parameter);
            cmd.Execute(null);
        }

        private String _gamlPath;
        private XmlDocument _gaml;
    }
}
