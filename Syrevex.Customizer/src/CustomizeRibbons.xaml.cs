/*
 * Lets a user rebuild the application's ribbon as a tree of tabs, groups and commands, and writes
 * the result out as a GAML XML file. Three XmlDocuments work together: the default file feeds the
 * command picker, the custom-or-default file feeds the tree, and a third copy has its tabs
 * stripped so Save can refill it from the tree and strip it again afterwards. Tab and group items
 * keep their settings in EditableTextBlock headers (phase visibility, Ref, visibility string), and
 * command items keep an XmlNode imported into the working document. Script commands add DataSource
 * elements tagged with the button's Name, and later lookups, edits and deletes use that tag to
 * find them. UI handlers edit the tree and set HasUnsavedChanges, whose setter refreshes the
 * button states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using System.Windows.Controls.Primitives;

namespace Syrevex.Customizer
{
    public partial class CustomizeRibbons : UserControl
    {
        /// <summary>
        /// Path of the default GAML file, filled by GAMLUtilities.GetApplicationSpecifics in the
        /// constructor; SetDefault reloads it and OnRestore falls back to it.
        /// </summary>
        private string              _gamlPath;
        /// <summary>
        /// Path read from the "General/GAML Name" setting; the tree is built from this file
        /// whenever it exists on disk.
        /// </summary>
        private string              _customGamlPath;
        /// <summary>
        /// True when _custom came from the custom path; InitializeTreeView then skips the
        /// ribbon-mode filter, so only the default file is ever filtered.
        /// </summary>
        private bool                _usingCustom;
        /// <summary>
        /// Document the tree is built from: the custom file if present, otherwise the default;
        /// SetDefault and OnRestore replace it wholesale.
        /// </summary>
        private XmlDocument         _custom;
        /// <summary>
        /// Always the default file; it supplies the tab names in TabCombo and the command nodes
        /// shown in CommandList, and nothing here modifies it.
        /// </summary>
        private XmlDocument         _original;
        /// <summary>
        /// Working document that Save fills from the tree and writes; between saves it holds only
        /// what RemoveTabs leaves, plus nodes imported for tree items and script-command
        /// DataSources.
        /// </summary>
        private XmlDocument         _newCustom;
        /// <summary>
        /// Fallback icon used when a command has no image or an image lookup fails.
        /// </summary>
        private ImageSource         _swirl;
        /// <summary>
        /// Untranslated tab names, kept index-for-index with TabCombo's translated entries so the
        /// selected index can be turned back into a name for XPath lookups.
        /// </summary>
        private IList<string>       _untranslatedComboList = new List<string>();
        /// <summary>
        /// Counter shared by Mangle (hex suffix) and AttachVisibility (decimal key part); the
        /// constructor and the end of Save reset it to zero, so each save numbers from the start.
        /// </summary>
        private int                 _mangle;
        private bool                _hasUnsavedChanges;
        private bool                _changesMade;

        /// <summary>
        /// Loads the three documents, strips the working copy, fills the command picker and the
        /// tree, and finally runs the selection handler with null arguments to set the buttons and
        /// check boxes to their no-selection state.
        /// </summary>
        public CustomizeRibbons ()
        {
            InitializeComponent();
            _mangle = 0;

            //determine path to customized gaml file
            var gamlName = new StringItem(@"General/GAML Name");
            _customGamlPath = gamlName.Value;
            
            // Fills _gamlPath and _swirl by reference; both must be set before any of the loads
            // below use them.
            GAMLUtilities.GetApplicationSpecifics(ref _gamlPath, ref _swirl);

            _custom = new XmlDocument();
            string filePath;
            // The custom file wins when present; otherwise the tree starts from the default layout
            // and _usingCustom stays false.
            if (System.IO.File.Exists(_customGamlPath))
            {
                _custom.Load(_customGamlPath);
                filePath = _customGamlPath;
                _usingCustom = true;
            }
            else
            {
                _custom.Load(_gamlPath);
                filePath = _gamlPath;
                _usingCustom = false;
            }
            
            _original = new XmlDocument();
            _original.Load(_gamlPath);

            _newCustom = new XmlDocument();
            // Loaded from the same file as _custom, so the working copy keeps that file's non-tab
            // content, such as script-command DataSources, which Save writes back.
            _newCustom.Load(filePath);

            // Must run before InitializeTreeView: tree command items look up their script
            // DataSources in _newCustom, and any old tabs left here would be written again next to
            // the ones Save regenerates.
            RemoveTabs();
            InitializeCommandList();
            InitializeTreeView();
            OnTreeViewSelectedItemChanged(null,null);
        }
        
        /// <summary>
        /// Strips the working document to a skeleton: plain tabs, then tabs inside Context
        /// elements, then the Context elements, then the visibility DataSources that
        /// AttachVisibility tagged Custom='True'. Script-command DataSources carry the button name
        /// in Custom rather than "True", so they survive and stay linked to their buttons.
        /// </summary>
        private void RemoveTabs()
        {
            XmlNodeList nodes = _newCustom.SelectNodes("/GAML/Tabs/Tab");
            foreach (XmlNode node in nodes)
                node.ParentNode.RemoveChild(node);

            nodes = _newCustom.SelectNodes("/GAML/Tabs/Context/Tab");
            foreach (XmlNode node in nodes)
                node.ParentNode.RemoveChild(node);

            nodes = _newCustom.SelectNodes("/GAML/Tabs/Context");
            foreach (XmlNode node in nodes)
                node.ParentNode.RemoveChild(node);

            XmlNodeList dataNodes = _newCustom.SelectNodes("/GAML/Tabs/DataSource[@Custom='True']");
            foreach (XmlNode node in dataNodes)
                node.ParentNode.RemoveChild(node);
        }

        /// <summary>
        /// Lists every licensed tab of the default document, plain tabs first and context tabs
        /// after. The translated text goes into TabCombo and the untranslated text into
        /// _untranslatedComboList, in the same order, so one index addresses both.
        /// </summary>
        private void InitializeCommandList()
        {
           XmlNodeList tabs = _original.SelectNodes("/GAML/Tabs/Tab");
            foreach (XmlNode tab in tabs)
            {
                if (GAMLUtilities.LicenseAvailable(tab))
                {
                    var name = GAMLUtilities.GetText(tab, false /* useName */, false /* translate */);
                    var translatedName = GAMLUtilities.GetText(tab, false /* useName */, true /* translate */);
                    TabCombo.Items.Add(translatedName);
                    _untranslatedComboList.Add(name);           // need to remember this for looking up later
                }
            }
            
            tabs = _original.SelectNodes("/GAML/Tabs/Context/Tab");
            foreach (XmlNode tab in tabs)
            {
                if (GAMLUtilities.LicenseAvailable(tab))
                {
                    var name = GAMLUtilities.GetText(tab, false /* useName */, false /* translate */);
                    var translatedName = GAMLUtilities.GetText(tab, false /* useName */, true  /* translate */);
                    TabCombo.Items.Add(translatedName);
                    _untranslatedComboList.Add(name);           // need to remember this for looking up later
                }
            }
            
            TabCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Turns display text into an identifier by deleting every character that is not a letter,
        /// digit or underscore, then prefixing an underscore if the result starts with a digit.
        /// Example: "3D View (beta)" becomes "3DViewbeta" and then "_3DViewbeta". Empty input
        /// returns empty; the input must not be null.
        /// </summary>
        private string MakeVariableName(string s)
        {
            var name = s;
            foreach (char c in s)
            {
                // Replace removes every copy of the character in one pass, so a repeated character
                // is a no-op on its later visits.
                if (!char.IsLetterOrDigit(c) && c != '_')
                    name = name.Replace(c.ToString(), "");
            }
            if (name.Length > 0 && char.IsDigit(name[0]))
                name = "_" + name;
            return name;
        }

        /// <summary>
        /// Writes a tab or group's phase choice onto its new XML node as a Visibility attribute.
        /// None hides the item outright, EditSketch and ExitFeaturesToggle map to fixed data source
        /// values, and All adds nothing. Any other mix gets a new MultiPhaseChecker DataSource
        /// named after the item and the shared counter.
        /// </summary>
        private void AttachVisibility(TreeViewItem item, XmlNode node)
        {
            var text = item.Header as EditableTextBlock;
            if (text == null || text.Metadata == null)
                return;
            
            var phases = text.Metadata as PhaseVisibility;
            if (phases.Phases == PhaseVisibility.Phase.None)
            {
                var vis = _newCustom.CreateAttribute("Visibility");
                vis.Value = "False";
                node.Attributes.Append(vis);
            }
            else
            {
                // Exact equality: EditSketch combined with another phase falls through to the
                // generic branch below.
                if (phases.Phases == PhaseVisibility.Phase.EditSketch)
                {
                    var vis = _newCustom.CreateAttribute("Visibility");
                    vis.Value = "@SketchProfileTabVisibility.Value";
                    node.Attributes.Append(vis);
                }
                else if (phases.Phases == PhaseVisibility.Phase.ExitFeaturesToggle)
                {
                    var vis = _newCustom.CreateAttribute("Visibility");
                    vis.Value = "@ExitFeaturesToggle.Value";
                    node.Attributes.Append(vis);
                }
                else
                {
                    if (phases.Phases != PhaseVisibility.Phase.All)
                    {
                        // Example: text "My Tab" with _mangle at 3 gives the key
                        // "MyTab3Visibility" and the Visibility "@MyTab3Visibility.Value"; bumping
                        // the counter keeps two items with the same text from sharing a key.
                        var key = text.Text.Replace(" ", "");
                        var sensKey = key + _mangle + "Visibility";
                        _mangle++;
                
                        var vis = _newCustom.CreateAttribute("Visibility");
                        vis.Value = "@" + sensKey + ".Value";
                        node.Attributes.Append(vis);
                 
                        // force datasource to be at the top of the tree to get around multiphase data sources trying to replace
                        var ds = _newCustom.CreateNode(XmlNodeType.Element, "DataSource", "");

                        var keyAttr = _newCustom.CreateAttribute("Key");
                        keyAttr.Value = sensKey;
                        ds.Attributes.Append(keyAttr);
                        var typeAttr = _newCustom.CreateAttribute("Type");
                        typeAttr.Value = "Syrevex.Apps.Generic.ADPUtils.MultiPhaseChecker";
                        ds.Attributes.Append(typeAttr);
                        
                        // An empty phase list leaves out PhaseNames entirely.
                        if (phases.PhaseList != "")
                        {
                            var phasesAttr = _newCustom.CreateAttribute("PhaseNames");
                            phasesAttr.Value = phases.PhaseList;
                            ds.Attributes.Append(phasesAttr);
                        }
                        // The Blade bit also adds a license restriction to the checker.
                        if ((phases.Phases & PhaseVisibility.Phase.Blade) != 0)
                        {
                            var licenseAttr = _newCustom.CreateAttribute("LicenseNames");
                            licenseAttr.Value = "Blade";
                            ds.Attributes.Append(licenseAttr);
                        }

                        // Custom='True' is what RemoveTabs matches on, so these generated
                        // DataSources are removed after each save and rebuilt on the next one.
                        var customAttr = _newCustom.CreateAttribute("Custom");
                        customAttr.Value = "True";
                        ds.Attributes.Append(customAttr);

                        var tabs = _newCustom.SelectSingleNode("/GAML/Tabs");
                        // PrependChild puts each new DataSource ahead of the earlier ones, so the
                        // last item processed ends up first under Tabs.
                        tabs.PrependChild(ds);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the tab-switching check box once and hands the tab node to the studio or control
        /// attach rule, chosen by the customization service. Both append the node under parent,
        /// either directly or inside a new Context.
        /// </summary>
        private bool AttachWithContext(TreeViewItem item, XmlNode parent, XmlNode node)
        {
            var disableTabSwitching = (DisableTabSwitchingCheck.IsChecked == true);
            
            var _docManager = ComponentServices.Svc<IGAMLCustomizationService>.Value;
            if (_docManager.IsStudio)
                return StudioAttach(item, parent, node, disableTabSwitching);
            else
                return ControlAttach(item, parent, node, disableTabSwitching);
        }

        /// <summary>
        /// Maps a tab to a context by its displayed text plus a matching phase bit. The first
        /// matching test wins: a "Points" tab with both Scan and Point set gets ScanContext.
        /// Unmatched tabs are appended plainly and return false; matched tabs return true.
        /// </summary>
        private bool StudioAttach(TreeViewItem item, XmlNode parent, XmlNode node, bool disableTabSwitching)
        {
            var text = item.Header as EditableTextBlock;
            if (text == null)
                return false;
            var phases = text.Metadata as PhaseVisibility;
            if (phases == null)
                return false;

            var t = text.Text;
            PhaseVisibility.Phase p = phases.Phases;

            string ctx = null;
            // Used both as the Context's i18n_Text and as its context label.
            string lbl = "Active";
            string vis = null;
            
            // The tests compare the raw displayed text, so a renamed tab matches no row and is
            // attached without a context.
            if (t == "Curves" && (p & PhaseVisibility.Phase.Curve) != 0)
            {
                ctx = "CurvesContext";
                vis = "@CurvePhase.Value";
            }
            else if (t == "Points" && (p & PhaseVisibility.Phase.Scan) != 0)
            {
                ctx = "ScanContext";
                vis = "@ScanPhase.Value";
            }
            else if (t == "Points" && (p & PhaseVisibility.Phase.Point) != 0)
            {
                ctx = "PointsContext";
                vis = "@PointsPhase.Value";
            }
            else if (t == "Polygons" && (p & PhaseVisibility.Phase.Wrap) != 0)
            {
                ctx = "WrapContext";
                vis = "@WrapPolygonsTabVisibility.Value";
            }
            else if (t == "Polygons" && (p & PhaseVisibility.Phase.Polygon) != 0)
            {
                ctx = "PolygonsContext";
                vis = "@PolygonsTabVisibility.Value";
            }
            else if (t == "Exact Surfaces" && (p & PhaseVisibility.Phase.Shape) != 0)
            {
                ctx = "ExactSurfacesContext";
                vis = "@ShapePhase.Value";
            }
            else if (t == "Parametric Surfaces" && (p & PhaseVisibility.Phase.Fashion) != 0)
            {
                ctx = "ParametricSurfacesContext";
                vis = "@FashionPhase.Value";
            }
            else if (t == "CAD" && (p & PhaseVisibility.Phase.Cad) != 0)
            {
                ctx = "CADContext";
                vis = "@CADPhase.Value";
            }
            else if (t == "Edit Sketch" && (p & PhaseVisibility.Phase.EditSketch) != 0)
            {
                ctx = "EditSketchContext";
                vis = "@SketchProfileTabVisibility.Value";
            }
            else if (t == "Exit Features Toggle" && (p & PhaseVisibility.Phase.ExitFeaturesToggle) != 0)
            {
                ctx = "ExitFeaturesToggleContext";
                vis = "@ExitFeaturesToggle.Value";
            }
            
            if (vis == null)
            {
                parent.AppendChild(node);
                return false;
            }

            // With switching disabled, the tab is wrapped in a new Context under parent carrying
            // the name, label and visibility. Otherwise the tab stays a direct child and gets
            // ActiveContext set to the visibility expression instead.
            if (disableTabSwitching)
            {
                // parent is <Tabs>, which is where we want to attach
                var cxt = _newCustom.CreateNode(XmlNodeType.Element, "Context", "");
                var name = _newCustom.CreateAttribute("Name");
                name.Value = ctx;
                cxt.Attributes.Append(name);
                var it = _newCustom.CreateAttribute("i18n_Text");
                it.Value = lbl;
                cxt.Attributes.Append(it);
                var visibility = _newCustom.CreateAttribute("Visibility");
                visibility.Value = vis;
                cxt.Attributes.Append(visibility);
                var ic = _newCustom.CreateAttribute("i18n_ContextLabel");
                ic.Value = lbl;
                cxt.Attributes.Append(ic);

                parent.AppendChild(cxt);
                cxt.AppendChild(node);
                return true;
            }
            else
            {
                var activeContext = _newCustom.CreateAttribute("ActiveContext");
                activeContext.Value = vis;
                node.Attributes.Append(activeContext);
                var ic = _newCustom.CreateAttribute("i18n_ContextLabel");
                ic.Value = "Active";
                node.Attributes.Append(ic);
                parent.AppendChild(node);
                return true;
            }
        }

        /// <summary>
        /// Wraps a tab in a Context only when the tab node already has a Visibility attribute,
        /// which Save adds through AttachVisibility before this runs, and its text equals the
        /// translated form of one of six names. The Context's Name is a fresh GUID, so it differs
        /// on every save. Anything else is appended directly and returns false.
        /// </summary>
        private bool ControlAttach(TreeViewItem item, XmlNode parent, XmlNode node, bool disableTabSwitching)
        {
            var text = item.Header as EditableTextBlock;
            var t = text.Text;

            string vis = null;
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Visibility")
                {
                    vis = attribute.Value;
                    break;
                }
            }
            string ctx = null;
            string lbl = null;
            
            if (t != null && vis != null)
            {
                ctx = Guid.NewGuid().ToString();
                if      (t == Syrevex.Shared.Interop.Services.I18n.Value("CAD") ||
                         t == Syrevex.Shared.Interop.Services.I18n.Value("Points") ||
                         t == Syrevex.Shared.Interop.Services.I18n.Value("Curves") ||
                         t == Syrevex.Shared.Interop.Services.I18n.Value("Polygons") ||
                         t == Syrevex.Shared.Interop.Services.I18n.Value("Result") ||
                         t == Syrevex.Shared.Interop.Services.I18n.Value("Hidden"))
                
                    lbl = "Active";
            }

            if (ctx == null || lbl == null || vis == null)
            {
                parent.AppendChild(node);
                return false;
            }
            else
            {
                // parent is <Tabs>, which is where we want to attach
                var cxt = _newCustom.CreateNode(XmlNodeType.Element, "Context", "");
                var name = _newCustom.CreateAttribute("Name");
                name.Value = ctx;
                cxt.Attributes.Append(name);
                var it = _newCustom.CreateAttribute("i18n_Text");
                it.Value = lbl;
                cxt.Attributes.Append(it);
                var visibility = _newCustom.CreateAttribute("Visibility");
                visibility.Value = vis;
                cxt.Attributes.Append(visibility);
                
                parent.AppendChild(cxt);
                cxt.AppendChild(node);
                return true;
            }
        }
        
        /// <summary>
        /// Command items keep their label as the second child of a StackPanel header, after the
        /// icon, as CreateTreeViewCommand builds it; tabs and groups use the EditableTextBlock
        /// header directly. Returns null when neither shape matches.
        /// </summary>
        private static string GetTreeItemText(TreeViewItem item)
        {
            EditableTextBlock text;
            var cmd = (item as CommandTreeViewItem);
            if (cmd != null)
                text = (cmd.Header as StackPanel).Children[1] as EditableTextBlock;
            else
                text = item.Header as EditableTextBlock;
            return text == null ? null : text.Text;
        }

        /// <summary>
        /// Gives the Ref captured when a tab or group was read from XML; new items carry null, and
        /// command items with their StackPanel header also give null.
        /// </summary>
        private static string GetTreeItemReference(TreeViewItem item)
        {
            var text = item.Header as EditableTextBlock;
            if (text != null)
                return text.Reference;
            else
                return null;
        }

        /// <summary>
        /// Only groups read by VisitGroup carry a visibility string; new items and tabs give null
        /// here.
        /// </summary>
        private static string GetTreeItemVisibilityString(TreeViewItem item)
        {
            var text = item.Header as EditableTextBlock;
            if (text != null)
                return text.VisibilityString;
            else
                return null;
        }

        /// <summary>
        /// Turns a command's icon size into the attribute text; NameOnly, unknown values and
        /// non-command items all give null.
        /// </summary>
        private static string GetTreeItemSize(TreeViewItem item)
        {
            var cmd = (item as CommandTreeViewItem);
            if (cmd == null)
                return null;
            else
            {
				switch(cmd.IconSize)
				{
					case CommandTreeViewItem.Size.Large: return "Large";
					case CommandTreeViewItem.Size.Small: return "Small";
					case CommandTreeViewItem.Size.NameOnly: return null;
					case CommandTreeViewItem.Size.ImageOnly: return "ImageOnly";
					default: return null;
				}
            }
        }

        /// <summary>
        /// Makes a node's Name distinct, and recursively every non-comment descendant's, by
        /// appending the shared counter in hex and bumping it. Example: Name "Scan" with _mangle at
        /// 10 becomes "ScanA" and the counter moves to 11; a node with no Name then gets "aB". A
        /// missing Name attribute is created through the node's own document.
        /// </summary>
        private void Mangle(XmlNode node)
        {
            string name = null;
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Name")
                {
                    name = attribute.Value + _mangle.ToString("X");
                    _mangle++;
                }
            }

            if (name == null)
            {
                name = "a" + _mangle.ToString("X");
                _mangle++;
            }

            bool found = false;
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Name")
                {
                    attribute.Value = name;
                    found = true;
                }
            }
            if (!found)
            {
                var doc = node.OwnerDocument;
                var attribute = doc.CreateAttribute("Name");
                attribute.Value = name;
                node.Attributes.Append(attribute);
            }
  
            // Comment nodes have no attributes, so they are left out of the recursion.
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Comment)
                    Mangle(child);
            }
        }

        /// <summary>
        /// Reports whether a node's Name is unused by every command in the tree, checking each
        /// command node and its direct children. A null node or one without attributes gives false;
        /// a node with no Name searches for the empty string.
        /// </summary>
        private bool Unique(XmlNode node)
        {
            if (node == null)
                return false;

            if (node.Attributes == null)
                return false;
                                    
            var name = "";
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Name")
                {
                    name = attribute.Value;
                    break;
                }
            }
                   
            foreach (TreeViewItem tab in GuiTree.Items)
            {
                foreach (TreeViewItem group in tab.Items)
                { 
                    // The loop casts every group child to CommandTreeViewItem, so groups are
                    // expected to hold only command items.
                    foreach (CommandTreeViewItem cButton in group.Items)
                    {
                        foreach (XmlAttribute attribute in cButton.Node.Attributes)
                        {
                            if (attribute.Name  == "Name" && attribute.Value == name)
                                return false;
                        }

                        if (cButton.Node.ChildNodes != null)
                        {
                            foreach (XmlNode child in cButton.Node.ChildNodes)
                            {
                                if (child.Attributes != null)
                                {
                                    foreach (XmlAttribute attribute in child.Attributes)
                                    {
                                        if (attribute.Name  == "Name" && attribute.Value == name)
                                            return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares a tab's display text with every other tab's. A duplicate, or a header that is
        /// not an EditableTextBlock, gives false, and Save then mangles the tab's XML names.
        /// </summary>
        private bool UniqueTab(TreeViewItem tab)
        {
            var text = tab.Header as EditableTextBlock;
            if (text == null)
                return false;
            var name = text.Text;
            foreach (TreeViewItem t in GuiTree.Items)
            {
                if (t == tab)
                    continue;

                text = t.Header as EditableTextBlock;
                if (text == null)
                    continue;

                if (text.Text == name)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Searches groups under every tab, not only the owning one, so two groups with the same
        /// text in different tabs still count as duplicates.
        /// </summary>
        private bool UniqueGroup(TreeViewItem group)
        {
            var text = group.Header as EditableTextBlock;
            if (text == null)
                return false;
            var name = text.Text;
            foreach (TreeViewItem t in GuiTree.Items)
            {
                foreach (TreeViewItem g in t.Items)
                {
                    if (g == group)
                        continue;
                    text = g.Header as EditableTextBlock;
                    if (text == null)
                        continue;
                    if (text.Text == name)
                        return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Rebuilds tabs and groups from the tree into the working document, writes it, then strips
        /// it back so the next save starts from the same skeleton. Each tab gets a Name derived
        /// from its text, its visibility, mangling when needed, and context handling. Each group
        /// gets Name, Text, Ref and visibility, and each command is appended as its NodeForSave.
        /// </summary>
        public void Save(string filePath)
        {
            var tabs = _newCustom.SelectSingleNode("/GAML/Tabs");
            string text = null;
            XmlAttribute textAttr = null, nameAttr = null;
            foreach (var item in GuiTree.Items)
            {
                var tabTreeItem = (TreeViewItem) item;

                nameAttr = _newCustom.CreateAttribute("Text");
                text = GetTreeItemText(tabTreeItem);
                nameAttr.Value = text;
                textAttr = _newCustom.CreateAttribute("Name");
                // Example: "New Tab" yields the Name "NewTab", while the other attribute keeps the
                // display text.
                textAttr.Value = MakeVariableName(text);
                
                XmlNode tabNode = _newCustom.CreateNode(XmlNodeType.Element, "Tab", "");
                tabNode.Attributes.Append(textAttr);
                tabNode.Attributes.Append(nameAttr);

                // Must run before AttachWithContext, because ControlAttach reads the Visibility
                // attribute this adds.
                AttachVisibility(tabTreeItem,tabNode);

                // Repeated tab texts would give repeated Name values, so the tab node gets a
                // counter suffix.
                if (!UniqueTab(tabTreeItem))
                    Mangle(tabNode);

                // The tab is placed in the document here, before its groups exist; groups appended
                // to tabNode afterwards still land inside the placed tab. The return value is
                // ignored.
                AttachWithContext(tabTreeItem, tabs, tabNode);

                foreach (var innerItem in tabTreeItem.Items)
                {
                    var groupTreeItem = (TreeViewItem) innerItem;
                        
                    text = GetTreeItemText(groupTreeItem);
                    nameAttr = _newCustom.CreateAttribute("Text");
                    nameAttr.Value = text;
                    textAttr = _newCustom.CreateAttribute("Name");
                    textAttr.Value = MakeVariableName(text);

                    XmlNode groupNode = _newCustom.CreateNode(XmlNodeType.Element, "Group", "");
                    groupNode.Attributes.Append(textAttr);
                    groupNode.Attributes.Append(nameAttr);

                    var groupRef = GetTreeItemReference(groupTreeItem);
                    if (groupRef != null)
                    {
                        var refAttr = _newCustom.CreateAttribute("Ref");
                        refAttr.Value = groupRef;
                        groupNode.Attributes.Append(refAttr);
                    }

                    AttachVisibility(groupTreeItem,groupNode);

                    // Groups are mangled when their text repeats anywhere in the tree; the node is
                    // still empty here, so only its own Name changes.
                    if (!UniqueGroup(groupTreeItem))
                        Mangle(groupNode);
                    tabNode.AppendChild(groupNode);

                    foreach (var childItem in groupTreeItem.Items)
                    {
                        var cmd = (CommandTreeViewItem) childItem;

                        // image
                        var foundImage = false;
                        foreach (XmlAttribute attribute in cmd.Node.Attributes)
                        {
                            if (attribute.Name == "Image")
                            {
                                foundImage = true;
                                break;
                            }
                        }
                        // A command with no Image attribute, unless it is shown by name only, gets
                        // the service's current ImagePath; a null path leaves it without one.
                        if (!foundImage && (cmd.IconSize != CommandTreeViewItem.Size.NameOnly))
                        {
                            var docManager = ComponentServices.Svc<IGAMLCustomizationService>.Value;
                            var image = docManager.ImagePath;
                            if (image != null)
                            {
                                var imageAttr = _newCustom.CreateAttribute("Image");
                                imageAttr.Value = image;
                                // This writes onto cmd.Node itself, so the attribute stays on the
                                // tree item's node after the save.
                                cmd.Node.Attributes.Append(imageAttr);
                            }
                        }

                        groupNode.AppendChild(cmd.NodeForSave);
                    }
                }
            }
                                    
            // After writing, RemoveTabs removes the tabs and visibility DataSources just added,
            // and the counter reset makes an unchanged tree produce the same keys next time.
            _newCustom.Save(filePath);
            RemoveTabs();
            _mangle = 0;
            HasUnsavedChanges = false;
        }

        /// <summary>
        /// Yields only children that carry an Availability attribute. Comments and text nodes have
        /// null Attributes and are passed over, so the filter can read the attribute without
        /// checks.
        /// </summary>
        public IEnumerable<XmlNode> Shim(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes == null || node.Attributes["Availability"] == null)
                    continue;
                yield return node;
            }
        }
        
        /// <summary>
        /// Recursively removes elements whose Availability neither contains the mode string nor
        /// equals "All"; elements without Availability are kept and descended into. Matching is a
        /// substring test, so Availability "Basic,Advanced" survives mode "Advanced".
        /// </summary>
        public void FilterNodesByMode(XmlNode root, string GAMLMode)
        {
            // ToList collects the matches before any removal, because removing from root while
            // enumerating its live ChildNodes would disturb the enumeration.
            var filteredNodes = Shim(root.ChildNodes)
                .Where(n => !n.Attributes["Availability"].Value.Contains(GAMLMode) &&
                n.Attributes["Availability"].Value != "All").ToList();

            foreach (XmlNode node in filteredNodes)
                root.RemoveChild(node);

            // Recurses only into the children that remain after removal.
            foreach (XmlNode node in root.ChildNodes)
                FilterNodesByMode(node, GAMLMode);

        }

        /// <summary>
        /// Rebuilds the tree from _custom. The ribbon-mode filter applies only to the default file,
        /// and only when the registry value APP/UseGAMLModes equals "true" and the RibbonMode
        /// setting is non-empty. Plain tabs are added before context tabs, so a later save writes
        /// them in that order.
        /// </summary>
        private void InitializeTreeView()
        {
            GuiTree.Items.Clear();
            // The filter edits _custom in place; the same document is reused until SetDefault or
            // OnRestore reloads it.
            XmlElement root = _custom.DocumentElement;
            if (!_usingCustom)
            {
                IAppRegistry ar = ComponentServices.Svc<IAppRegistry>.Value;
                string useGAMLModes = ar.find("APP/UseGAMLModes");
                bool isGAMLModeEnabled = !String.IsNullOrEmpty(useGAMLModes) && useGAMLModes.CompareTo("true") == 0;
                if (isGAMLModeEnabled)
                {
                    var ribbonMode = new CStringItem("General/RibbonMode");                    
                    string GAMLMode = ribbonMode.Value;
                    if (!String.IsNullOrEmpty(GAMLMode))
                        FilterNodesByMode(root, GAMLMode);
                }
            }
            XmlNodeList tabs = root.SelectNodes("/GAML/Tabs/Tab");
            XmlNodeList contextTabs = root.SelectNodes("/GAML/Tabs/Context/Tab");
            
            foreach (XmlNode node in tabs)
                VisitTab(node, GuiTree);

            foreach (XmlNode node in contextTabs)
                VisitTab(node, GuiTree);
        }

        /// <summary>
        /// Both flags refresh the button states whenever they are set.
        /// </summary>
        public bool ChangesMade
        {
            get { return _changesMade; }
            private set
            {
                _changesMade = value;
                UpdateButtonSensitivities();
            }
        }

        /// <summary>
        /// Every edit handler sets it; only Save clears it.
        /// </summary>
        public bool HasUnsavedChanges
        {
            get { return _hasUnsavedChanges; }
            private set
            {
                _hasUnsavedChanges = value;
                UpdateButtonSensitivities();
            }
        }

        /// <summary>
        /// Copies a node deeply into the given document so it can be appended there, and gives the
        /// copy a Name if it has none: from Ref, else from i18n_Text, both through
        /// MakeVariableName, else "Unknown". Example: Ref "Tools/Measure" yields "ToolsMeasure".
        /// CreateTreeViewCommand mangles this Name unless script DataSources refer to it.
        /// </summary>
        private XmlNode Import(XmlDocument document, XmlNode node)
        {
            var result = document.ImportNode(node, true);
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Name")
                    return result;
            }
            var name = document.CreateAttribute("Name");
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Ref")
                {
                    name.Value = MakeVariableName(attribute.Value);
                    result.Attributes.Append(name);
                    return result;
                }
            }
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "i18n_Text")
                {
                    name.Value = MakeVariableName(attribute.Value);
                    result.Attributes.Append(name);
                    return result;
                }
            }
            name.Value = "Unknown";
            result.Attributes.Append(name);
            return result;
        }

        /// <summary>
        /// Walks up the visual tree until it reaches a TreeViewItem or the TreeView itself, so the
        /// item must already be realized in the tree. A tab yields the TreeView, a group its tab,
        /// and a command its group.
        /// </summary>
        private ItemsControl GetTreeViewItemParent(TreeViewItem item)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(item);
            while (!(parent is TreeViewItem || parent is TreeView))
            {
               parent = VisualTreeHelper.GetParent(parent);    
            }

            return parent as ItemsControl;
        }

        /// <summary>
        /// Any exception while walking the visual tree counts as "not a tab".
        /// </summary>
        private bool TreeViewItemIsTab(TreeViewItem item)
        {
            try
            {
                if (item == null)
                    return false;
                var parent = GetTreeViewItemParent(item);
                return (parent is TreeView);
            }
            catch
            {
            }
            return false;
        }
        
        /// <summary>
        /// A group is an item whose parent is a tab. For a tab, the parent is the TreeView, which
        /// becomes null as a TreeViewItem and fails the tab test.
        /// </summary>
        private bool TreeViewItemIsGroup(TreeViewItem item)
        {
            if (item == null)
                return false;
            var parent = GetTreeViewItemParent(item);
            return TreeViewItemIsTab((parent as TreeViewItem));
        }

        /// <summary>
        /// Only command items are built as CommandTreeViewItem, so the type alone identifies them.
        /// </summary>
        private bool TreeViewItemIsGroupChild(TreeViewItem item)
        {
            if (item == null)
                return false;
            return (item is CommandTreeViewItem);
        }

        /// <summary>
        /// Recognised by its display text alone, which is why BeginEditSelectedItem blocks renaming
        /// it.
        /// </summary>
        private bool TreeViewItemIsSketchTab(TreeViewItem item)
        {
            if (item == null)
                return false;
            var text = item.Header as EditableTextBlock;
            if (text == null)
                return false;
            return text.Text == "Edit Sketch";
        }
        private bool TreeViewItemIsGroupInSketchTab(TreeViewItem item)
        {
            if (item == null)
                return false;

            var parentItem = GetTreeViewItemParent(item) as TreeViewItem;

            return TreeViewItemIsGroup(item) && TreeViewItemIsSketchTab(parentItem);
        }
        /// <summary>
        /// Covers all three depths: a tab is never under the sketch tab, a group checks its own
        /// tab, and a command checks its group's tab.
        /// </summary>
        private bool TreeViewItemIsUnderSketchTab(TreeViewItem item)
        {
            if (item == null)
                return false;

            if (TreeViewItemIsTab(item))
                return false;

            if (TreeViewItemIsGroup(item))
                return TreeViewItemIsGroupInSketchTab(item);

            var groupItem = GetTreeViewItemParent(item) as TreeViewItem;

            return TreeViewItemIsGroupInSketchTab(groupItem);
        }

        private bool TreeViewItemIsExitFeaturesGroup(TreeViewItem item)
        {
            if (item == null)
                return false;

            var parent = GetTreeViewItemParent(item);
            
            var groupItem = parent as TreeViewItem;
            if (groupItem == null)
                return false;

            var text = item.Header as EditableTextBlock;
            if (text == null)
                return false;

            var vis = text.VisibilityString;

            if (String.IsNullOrEmpty(vis))
                return false;

            // if the group has an exit features toggle in visibility, then it is the exit features group
            return vis.IndexOf("ExitFeaturesToggle") > 0;  
        }

        /// <summary>
        /// Builds a tab or group item whose EditableTextBlock header carries everything Save later
        /// reads: the text, the PhaseVisibility metadata, the Ref and the original Visibility
        /// string. Editing the label calls OnTreeItemEdited.
        /// </summary>
        private TreeViewItem CreateTreeItem(string text, PhaseVisibility phases, string reference, string visibility)
        {
            var tvItem = new TreeViewItem();
            var label = new EditableTextBlock();
            label.EditedEvent = OnTreeItemEdited;
            label.Text = text;
            label.Metadata = phases;
            label.Reference = reference;
            label.VisibilityString = visibility;
            tvItem.Header = label;
            return tvItem;
        }

        /// <summary>
        /// A null reference is thrown as an exception, so a missing reference and any lookup
        /// failure both end in the catch and return the swirl image.
        /// </summary>
        private ImageSource GetImageSource(string reference)
        {
            var gamlUtils = ComponentServices.Svc<IGAMLUtils>.Value;
            try
            {
                if (reference == null)
                    throw new NullReferenceException();
                return gamlUtils.GetImage(reference, null);
            }
            catch
            {
                return _swirl;
            }
        }
        /// <summary>
        /// A null node or a node without an Image attribute gives the swirl without a lookup.
        /// </summary>
        private ImageSource GetImage(XmlNode node)
        {
            string imagename = null;
			if (node != null)
			{
				foreach(XmlAttribute attribute in node.Attributes)
				{
					if (attribute.Name == "Image")
					{
						imagename = attribute.Value;
						break;
					}
				}
			}
            if (imagename != null)
                return GetImageSource(imagename);
            else
                return _swirl;
        }

        /// <summary>
        /// Adds a licensed tab together with its groups; unlicensed tabs are dropped with
        /// everything in them. The item is added only after its groups are built, and children
        /// other than Group are ignored.
        /// </summary>
        private void VisitTab(XmlNode node, TreeView parent)
        {
            if (GAMLUtilities.LicenseAvailable(node))
            {
                var text = GAMLUtilities.GetText(node, true /* useName */, true /* translate */);
                var visibilityChecks = GAMLUtilities.GetPhaseVisibility(node);
                string tabRef = null;
                GAMLUtilities.FindAttributeValue(node, "Ref", ref tabRef);
                var treeItem = CreateTreeItem(text, visibilityChecks, tabRef, null /* visibility */);
                foreach (XmlNode child in node.ChildNodes)
                {
                    var name = child.Name;
                    if (name == "Group")
                        VisitGroup(child, treeItem);
                }
                parent.Items.Add(treeItem);
            }
        }

        /// <summary>
        /// Builds a group item from its text, phase settings, Ref and Visibility. Supported command
        /// elements are added directly, and a Layout's commands are flattened into the same group.
        /// Other child elements are not kept, so a later save does not contain them.
        /// </summary>
        private void VisitGroup(XmlNode node, TreeViewItem parent)
        {
            var text = GAMLUtilities.GetText(node, true, true);
            var visibilityChecks = GAMLUtilities.GetPhaseVisibility(node);
            string groupRef = null;
            GAMLUtilities.FindAttributeValue(node, "Ref", ref groupRef);
            string visibility = null;
            // The raw Visibility string is kept so TreeViewItemIsExitFeaturesGroup can recognise
            // the exit features group.
            GAMLUtilities.FindAttributeValue(node, "Visibility", ref visibility);
            var treeItem = CreateTreeItem(text, visibilityChecks, groupRef, visibility);

            foreach (XmlNode child in node.ChildNodes)
            {
                var name = child.Name;
                if (name == "Menu" ||
                    name == "ButtonGroup" ||
                    name == "Button" ||
                    name == "Toggle" ||
                    name == "CheckBox")
                    Visit(child, treeItem);
                else if (name == "Layout")
                    VisitLayout(child, treeItem);
            }

            parent.Items.Add(treeItem);
        }

        /// <summary>
        /// Takes only the direct children of a Layout; a nested Layout is not descended into, and
        /// the Layout element itself is not recreated on save.
        /// </summary>
        private void VisitLayout(XmlNode node, TreeViewItem parent)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                var name = child.Name;
                if (name == "Menu" || name == "ButtonGroup" ||
                    name == "Button" || name == "Toggle" ||
                    name == "CheckBox")
                    Visit(child, parent);
                else if (name == "ButtonGroup")
                    Visit(child, parent);
                else if (name == "Button")
                    Visit(child, parent);
                else if (name == "Toggle")
                    Visit(child, parent);
            }
        }

        /// <summary>
        /// The node is imported into _newCustom before the item is built, so the item's node
        /// belongs to the document Save appends into.
        /// </summary>
        private void Visit(XmlNode node, TreeViewItem parent)
        {   
            var newNode = Import(_newCustom, node);
            parent.Items.Add(CreateTreeViewCommand(newNode));
        }

        /// <summary>
        /// A Menu takes its text from its own i18n_Text when present, otherwise from its first
        /// child; other elements use their own text. Checkboxes may stay without an icon, and
        /// everything else falls back to the swirl. The header is a StackPanel of a 16x16 image
        /// followed by the label, the layout GetTreeItemText relies on.
        /// </summary>
        private CommandTreeViewItem CreateTreeViewCommand(XmlNode node)
        {
            var text = "";
            if (node.Name == "Menu")
            {
                if (!GAMLUtilities.FindAttributeValue(node, "i18n_Text", ref text))
                {
                    if (node.ChildNodes.Count > 0)
                        text = GAMLUtilities.GetText(node.ChildNodes[0], true, true);
                }
                else
                    text = GAMLUtilities.GetText(node, false, true);
            }
            else
                text = GAMLUtilities.GetText(node, false, true);

            var image = GAMLUtilities.GetImage(node);
            var imageSize = GAMLUtilities.GetIconSize(node);
            
            var treeItem = new CommandTreeViewItem();
            var header = new StackPanel();
            header.Orientation = Orientation.Horizontal;
            var picture = new Image();
            picture.Width = 16;
            picture.Height = 16;
            if ((image == null) && (node.Name != "CheckBox"))
                image = _swirl;
            picture.Source = image;
            header.Children.Add(picture);
            var label = new EditableTextBlock {Text = text};
            header.Children.Add(label);
            treeItem.Header = header;
            treeItem.IconSize = imageSize;
            // Command nodes are renamed when their tree item is built, so the same command added
            // twice carries two distinct Name values. Script commands keep their Name, which links
            // them to their data sources.
            treeItem.Node = node;
            // The DataSource lookup reads treeItem.Node, which is why Node is assigned just before
            // it.
            var associatedNodes = GetAssociatedDataSourceNodes(treeItem);
            if (associatedNodes == null || associatedNodes.Count == 0)
                Mangle(node);
            return treeItem;
        }

        private void OnTreeItemEdited()
        {
            HasUnsavedChanges = true;
            UpdateButtonSensitivities();
        }

        /// <summary>
        /// Finds the chosen tab in the default document by its untranslated name, trying
        /// CustomizerName and then i18n_Text, each on plain tabs before context tabs, and stops at
        /// the first hit. The resulting command list gets swirl icons for image-less non-checkbox
        /// entries and scrolls to the top. With no match, the list is left unchanged.
        /// </summary>
        private void OnComboSelectionChanged(object sender, RoutedEventArgs e)
        {
            var index = TabCombo.SelectedIndex;
            var text = _untranslatedComboList[index];
            
            string[] possibleTabs = {
                                       "/GAML/Tabs/Tab[@CustomizerName='",
                                       "/GAML/Tabs/Context/Tab[@CustomizerName='",
                                       "/GAML/Tabs/Tab[@i18n_Text='",
                                       "/GAML/Tabs/Context/Tab[@i18n_Text='"
                                    };

            CustomCommandList cursor = null;
            foreach (string possibility in possibleTabs)
            {
                // Example: the name "Scan" is first tried as
                // "/GAML/Tabs/Tab[@CustomizerName='Scan']".
                XmlNode tab = _original.SelectSingleNode(possibility + text + "']");
                if (tab == null)
                    continue;
                cursor = new CustomCommandList(tab, true);
                break;
            }
            if (cursor == null)
                return;

            foreach (CustomCommandItem item in cursor)
            {
                if (item.Image == null && (item.Node.Name != "CheckBox"))
                    item.Image = _swirl;
            }
            
            CommandList.ItemsSource = cursor;
            CommandList.Items.Refresh();
            if (CommandList.Items.Count > 0)
                CommandList.ScrollIntoView(CommandList.Items[0]);
        }

        /// <summary>
        /// Adds a fresh copy of the picked command; Import makes it independent of _original, so
        /// the same command can be added many times. With a group selected, it goes at the end of
        /// that group; with a command selected, at the end of that command's group. With a tab
        /// selected, nothing is added but the unsaved flag is still set.
        /// </summary>
        private void OnAdd(object sender, RoutedEventArgs e)
        {
            var item = CommandList.SelectedItem as CustomCommandItem;
            if (item == null)
                return;

            var selectedItem = GuiTree.SelectedItem as TreeViewItem;
            if (TreeViewItemIsGroup(selectedItem))
            {
                selectedItem.IsExpanded = true;
                var node1 = Import(_newCustom, item.Node);
                var index = selectedItem.Items.Add(CreateTreeViewCommand(node1));
                GuiTree.Focus();
                var newItem = selectedItem.Items[index] as TreeViewItem;
                newItem.IsSelected = true;
                newItem.BringIntoView();
            }
            else if (TreeViewItemIsGroupChild(selectedItem))
            {
                var parent = GetTreeViewItemParent(selectedItem) as TreeViewItem;
                parent.IsExpanded = true;
                var node1 = Import(_newCustom, item.Node);
                var index = parent.Items.Add(CreateTreeViewCommand(node1));
                GuiTree.Focus();
                var newItem = parent.Items[index] as TreeViewItem;
                newItem.IsSelected = true;
                newItem.BringIntoView();
            }
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Moves the selected item one place among its siblings: a negative direction moves it up,
        /// zero or positive moves it down. A tab's parent is the TreeView, which becomes null as a
        /// TreeViewItem, so its siblings are GuiTree.Items. Example: index 2 of 5 moving down is
        /// removed and reinserted at 3. Items already at an end stay put, and the unsaved flag is
        /// left alone.
        /// </summary>
        private void MoveSelectedItem(int direction)
        {
            var item = GuiTree.SelectedItem as TreeViewItem;
            if (item != null)
            {
                var itemParent = GetTreeViewItemParent(item) as TreeViewItem;

                ItemCollection siblings = null;
                if (itemParent == null)
                {
                    siblings = GuiTree.Items;
                }
                else
                {
                    siblings = itemParent.Items;
                    itemParent.IsExpanded = true;
                }
                
                var index = siblings.IndexOf(item);
                
                if ((direction < 0) && (index > 0))
                {
                    siblings.Remove(item);
                    siblings.Insert(index-1, item);
                    GuiTree.Focus();
                    item.IsSelected = true;
                    HasUnsavedChanges = true;
                }
                else if ((direction >= 0) && (index < siblings.Count - 1))
                {
                    siblings.Remove(item);
                    siblings.Insert(index+1, item);
                    GuiTree.Focus();
                    item.IsSelected = true;
                    HasUnsavedChanges = true;
                }
            }
        }

        private void OnUp(object sender, RoutedEventArgs e)
        {
            MoveSelectedItem(-1);
        }

        /// <summary>
        /// Removes the selected item and selects the neighbour that slid into its place, or the new
        /// last one if it was last. Example: deleting index 2 of 3 leaves 2 items, index 2 is out
        /// of range, so index 1 is selected. A group emptied of its commands selects the group
        /// itself.
        /// </summary>
        private void OnDelete(object sender, RoutedEventArgs e)
        {
            var item = GuiTree.SelectedItem as TreeViewItem;
            if (item != null)
            {
                var itemParent = GetTreeViewItemParent(item);

                var tab = itemParent as TreeView;
                if (tab != null)
                {
                    var index = tab.Items.IndexOf(item);
                    tab.Items.Remove(item);
                    if (tab.Items.Count > 0)
                    {
                        if (index >= tab.Items.Count)
                            index = index - 1;
                        var newItem = tab.Items[index] as TreeViewItem;
                        newItem.IsSelected = true;
                    }
                    GuiTree.Focus();
                }
                else if (itemParent is TreeViewItem)
                {
                    var group = itemParent as TreeViewItem;
                    var index = group.Items.IndexOf(item);
                    group.Items.Remove(item);
                    if (group.Items.Count > 0)
                    {
                        if (index >= group.Items.Count)
                            index = index - 1;
                        var newItem = group.Items[index] as TreeViewItem;
                        newItem.IsSelected = true;
                    }
                    else
                        group.IsSelected = true;
                    
                    GuiTree.Focus();
                }
                HasUnsavedChanges = true;

                // Deleting a script command also removes its DataSources from the working
                // document, found by the button's Name; for a plain command the lookup finds
                // nothing.
                if (item is CommandTreeViewItem)
                    RemoveScriptCommandData(item);
            }
        }

        private void OnDown(object sender, RoutedEventArgs e)
        {
            MoveSelectedItem(1);
        }

        /// <summary>
        /// Creates a tab visible in all phases with the translated default text, adds it at the end
        /// and opens its label for editing at once.
        /// </summary>
        private void OnNewTab(object sender, RoutedEventArgs e)
        {
            var tviNewTab = CreateTreeItem(Syrevex.Shared.Interop.Services.I18n.Value("New Tab"), new PhaseVisibility("All"), null, null);
            GuiTree.Focus();
            tviNewTab.IsSelected = true;
            GuiTree.Items.Add(tviNewTab);
            tviNewTab.BringIntoView();

            var header = (EditableTextBlock) tviNewTab.Header;
            header.IsInEditMode = true;
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Accepts only a real tab, one whose parent is the TreeView. It adds a group visible in
        /// all phases at the end of the tab, expands the tab and opens the group's label for
        /// editing; anything else returns false.
        /// </summary>
        private bool AttachNewGroup(TreeViewItem tab)
        {
            if (tab == null)
                return false;
            
            var parent = GetTreeViewItemParent(tab);

            var check = parent as TreeView;
            if (check != null)
            {
                var tviNewGroup = CreateTreeItem(Syrevex.Shared.Interop.Services.I18n.Value("New Group"), new PhaseVisibility("All"), null, null);
                GuiTree.Focus();
                tviNewGroup.IsSelected = true;

                tab.Items.Add(tviNewGroup);
                tab.IsExpanded = true;
                tviNewGroup.BringIntoView();

                var header = (EditableTextBlock) tviNewGroup.Header;
                header.IsInEditMode = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the selection to its tab, then hands it to AttachNewGroup: a command climbs two
        /// levels, a group one, and a tab uses itself. The unsaved flag is set whenever something
        /// is selected, even if no group was added.
        /// </summary>
        private void OnNewGroup(object sender, RoutedEventArgs e)
        {
            var item = GuiTree.SelectedItem;
            if (item != null)
            {
                if (item is CommandTreeViewItem)
                {
                    var itemAsTVI = item as TreeViewItem;

                    var parent1 = GetTreeViewItemParent(itemAsTVI) as TreeViewItem;
                    var parent2 = GetTreeViewItemParent(parent1) as TreeViewItem;

                    AttachNewGroup(parent2);
                }
                else if (item is TreeViewItem)
                {
                    var tvi = item as TreeViewItem;
                    var parent = GetTreeViewItemParent(tvi);
                    var check = parent as TreeView;

                    if (check != null)
                    {
                        AttachNewGroup(tvi);
                    }
                    else
                    {
                        var tab = (parent as TreeViewItem);
                        AttachNewGroup(tab);
                    }
                }
                HasUnsavedChanges = true;
            }
        }

        /// <summary>
        /// XmlAttributeCollection.Append replaces an existing attribute of the same name, so
        /// editing a script command overwrites its Name, Clicked and i18n_Text rather than adding
        /// second copies.
        /// </summary>
        private void CreateAttribute(XmlDocument doc, string name, string innerText, XmlNode node)
        {
            var attribute = doc.CreateAttribute(name);
            attribute.InnerText = innerText;
            node.Attributes.Append(attribute);
        }

        /// <summary>
        /// Finds the DataSources under Tabs whose Custom attribute equals the command's Name. A
        /// script command names its button and tags its DataSources with the same RefName, so this
        /// returns that set; visibility DataSources carry "True" instead. A missing node or Name
        /// gives null, which CreateTreeViewCommand and RemoveScriptCommandData treat as an empty
        /// result.
        /// </summary>
        private XmlNodeList GetAssociatedDataSourceNodes(CommandTreeViewItem ctvi)
        {
            var xmlNode = ctvi.Node;

            if ((xmlNode != null) && (xmlNode.Attributes["Name"] != null))
            {
                // find any possibly/previously associated data source nodes with this button
                var query = "/GAML/Tabs/DataSource[@Custom='" + xmlNode.Attributes["Name"].InnerText + "']";
                var associatedNodes = _newCustom.SelectNodes(query);
                return associatedNodes;
            }

            return null;
        }

        /// <summary>
        /// Detaches the linked DataSources from Tabs, where OnNewScriptCmd inserts all of them as
        /// direct children.
        /// </summary>
        private void RemoveScriptCommandData(TreeViewItem item)
        {
            var ctvi = item as CommandTreeViewItem;
            var associatedNodes = GetAssociatedDataSourceNodes(ctvi);
            if (associatedNodes != null)
            {
                if (associatedNodes.Count > 0)
                {
                    // remove them
                    var tabs = _newCustom.SelectSingleNode("/GAML/Tabs");
                    foreach (XmlNode n in associatedNodes)
                        tabs.RemoveChild(n);
                }
            }
        }

        /// <summary>
        /// Creates a script command or, when a command is selected, edits it. In edit mode the
        /// dialog is filled back from the linked DataSources, told apart by Key suffix: ScriptCmd
        /// gives the file and Ref, PhaseSens gives the phases, and the presence of CmdSens or
        /// MacroSens clears the matching availability flag. On OK the old DataSources are removed,
        /// the full set is regenerated and the button's attributes are written.
        /// </summary>
        private void OnNewScriptCmd(object sender, RoutedEventArgs e)
        {
            var scriptDialog = new ScriptCommandDialog();
            var editScriptCmd = false;
            var curCmd = GuiTree.SelectedItem as CommandTreeViewItem;
            if (curCmd != null)
            {
                editScriptCmd = true;
                var refName = "";
                var fname = "";
                var phases = "";
                var availInCmd = true;
                var availInMacro = true;
                
                // OnTreeViewSelectedItemChanged enables this button for a command only when such
                // DataSources exist.
                var associatedNodes = GetAssociatedDataSourceNodes(curCmd);
                foreach (XmlNode n in associatedNodes)
                {
                    var key = n.Attributes["Key"].InnerText;
                    if (key.Contains("ScriptCmd"))
                    {
                        fname = n.Attributes["ScriptFile"].InnerText;
                        refName = n.Attributes["Ref"].InnerText;
                    }
                    else if (key.Contains("PhaseSens"))
                    {
                        phases = n.Attributes["PhaseNames"].InnerText;
                    }
                    else if (key.Contains("CmdSens"))
                    {
                        availInCmd = false;
                    }
                    else if (key.Contains("MacroSens"))
                    {
                        availInMacro = false;
                    }
                }
                scriptDialog.RefName = refName;
                scriptDialog.AvaialableRecordingMacro = availInMacro;
                scriptDialog.AvailableInCommand = availInCmd;
                scriptDialog.FileName = fname;
                scriptDialog.Phases = phases;
                scriptDialog.CommandText = curCmd.Node.Attributes["i18n_Text"].InnerText;
            }

            scriptDialog.ShowDialog();

            // Only an explicit true result applies changes; cancelling leaves the document and the
            // tree as they were.
            if (scriptDialog.DialogResult != null)
            {
                if (scriptDialog.DialogResult == true)
                {
                    // remove pre associated data sources so that new duplicate ones don't get added
                    if (editScriptCmd)
                            RemoveScriptCommandData(curCmd);

                    // create DataSource for command state
                    var cmdDataSource = _newCustom.CreateNode(XmlNodeType.Element, "DataSource", "");
                    // RefName "Export" gives the Key "ExportScriptCmd", which the button's Clicked
                    // expression "@ExportScriptCmd.Execute" refers to; Custom carries RefName so
                    // GetAssociatedDataSourceNodes can find the set again.
                    CreateAttribute(_newCustom, "Key", scriptDialog.RefName + "ScriptCmd", cmdDataSource);
                    CreateAttribute(_newCustom, "Type", "Syrevex.Apps.Generic.CommonResources.ScriptCommand", cmdDataSource);
                    CreateAttribute(_newCustom, "ScriptFile", scriptDialog.FileName, cmdDataSource);
                    CreateAttribute(_newCustom, "Ref", scriptDialog.RefName, cmdDataSource);
                    CreateAttribute(_newCustom, "Custom", scriptDialog.RefName, cmdDataSource);

                    var tabs = _newCustom.SelectSingleNode("/GAML/Tabs");
                    tabs.InsertBefore(cmdDataSource, tabs.FirstChild);

                    // if they have phase restrictions then we need to add our Multi..
                    var sensDatasources = new List<XmlNode>();
                    var sensSuffixes = new List<string>();

                    // Each restriction adds one DataSource, placed just before the command
                    // DataSource, together with the suffix its value is read with: .Value for
                    // phases and .NotValue for the two boolean ones.
                    if (scriptDialog.Phases.Length > 0)
                    {
                        sensDatasources.Add(_newCustom.CreateNode(XmlNodeType.Element, "DataSource", ""));
                        sensSuffixes.Add(".Value");

                        var index = sensDatasources.Count - 1;
                        var keyName = scriptDialog.RefName + "PhaseSens";
                        CreateAttribute(_newCustom, "Key", keyName, sensDatasources[index]);
                        CreateAttribute(_newCustom, "Type", typeof(MultiPhaseChecker).FullName, sensDatasources[index]);
                        CreateAttribute(_newCustom, "PhaseNames", scriptDialog.Phases, sensDatasources[index]);
                        CreateAttribute(_newCustom, "Custom", scriptDialog.RefName, sensDatasources[index]);
                        
                        tabs.InsertBefore(sensDatasources[index], cmdDataSource);
                    }

                    // if it's never available in command then we need to add a BoolDatasource sub
                    if (!scriptDialog.AvailableInCommand)
                    {
                        sensDatasources.Add(_newCustom.CreateNode(XmlNodeType.Element, "DataSource", ""));
                        sensSuffixes.Add(".NotValue");

                        var index = sensDatasources.Count - 1;
                        CreateAttribute(_newCustom, "Key", scriptDialog.RefName + "CmdSens", sensDatasources[index]);
                        CreateAttribute(_newCustom, "Type", typeof(BoolDsItem).FullName, sensDatasources[index]);
                        CreateAttribute(_newCustom, "Ref", "Document/InCommand", sensDatasources[index]);
                        CreateAttribute(_newCustom, "Custom", scriptDialog.RefName, sensDatasources[index]);

                        tabs.InsertBefore(sensDatasources[index], cmdDataSource);
                    }

                    // if it's never available in macro record then we need to add a BoolDatasource sub
                    if (!scriptDialog.AvaialableRecordingMacro)
                    {
                        sensDatasources.Add(_newCustom.CreateNode(XmlNodeType.Element, "DataSource", ""));
                        sensSuffixes.Add(".NotValue");

                        var index = sensDatasources.Count - 1;
                        CreateAttribute(_newCustom, "Key", scriptDialog.RefName + "MacroSens", sensDatasources[index]);
                        CreateAttribute(_newCustom, "Type", typeof(BoolDsItem).FullName, sensDatasources[index]);
                        CreateAttribute(_newCustom, "Ref", "Document/MacroRecording", sensDatasources[index]);
                        CreateAttribute(_newCustom, "Custom", scriptDialog.RefName, sensDatasources[index]);

                        tabs.InsertBefore(sensDatasources[index], cmdDataSource);
                    }

                    // if we had any restrictions then we might have to add an AndDatasource to mash them together
                    XmlNode and = null;
                    string suffix = null;

                    // if only one restriction, then it doesn't need an AndDataSource attr, it just gets doesn't.
                    // three restrictions get put in ->	<Datasource Key="Name" Type="AndDataSource">
                    if (sensDatasources.Count == 1)
                    {
                        and = sensDatasources[0];
                        suffix = sensSuffixes[0];
                        tabs.InsertAfter(and, cmdDataSource);
                    }
                    else if (sensDatasources.Count > 0)
                    {
                        and = _newCustom.CreateNode(XmlNodeType.Element, "DataSource", "");
                        CreateAttribute(_newCustom, "Key", scriptDialog.RefName + "AndSens", and);
                        CreateAttribute(_newCustom, "Type", "Syrevex.Apps.Generic.ADPUtils.AndDataSource", and);
                        CreateAttribute(_newCustom, "Custom", scriptDialog.RefName, and);
                        //find out how many we need to add
                        for (int i = 0; i < sensDatasources.Count; ++i)
                        {
                            var attName = "Item" + (i + 1).ToString();
                            var attVal = "@" + sensDatasources[i].Attributes["Key"].InnerText + sensSuffixes[i];
                            CreateAttribute(_newCustom, attName, attVal, and);
                        }

                        suffix = ".Value";
                        tabs.InsertAfter(and, cmdDataSource); //plop this down here
                    }

                    // Editing reuses the existing node, so the tree item keeps its place and its
                    // icon settings.
                    XmlNode button;
                    if (editScriptCmd)
                        button = curCmd.Node;
                    else
                        button = _newCustom.CreateElement("Button");

                    // The button's Name must equal RefName, because the DataSources' Custom
                    // attribute links to it.
                    CreateAttribute(_newCustom, "Name", scriptDialog.RefName, button);
                    CreateAttribute(_newCustom, "Clicked", "@" + scriptDialog.RefName + "ScriptCmd.Execute", button);
                    CreateAttribute(_newCustom, "i18n_Text", scriptDialog.CommandText, button);

                    if (and != null)
                        CreateAttribute(_newCustom, "Sensitivity", "@" + and.Attributes["Key"].InnerText + suffix, button);

                    // The DataSources already exist at this point, so CreateTreeViewCommand finds
                    // them and keeps RefName as the Name instead of mangling it.
                    if (!editScriptCmd)
                    {   // now add it to the tree
                        var selectedItem = GuiTree.SelectedItem as TreeViewItem;
                        if (TreeViewItemIsGroup(selectedItem))
                        {
                            selectedItem.IsExpanded = true;
                            var index = selectedItem.Items.Add(CreateTreeViewCommand(button));
                            GuiTree.Focus();
                            var newItem = selectedItem.Items[index] as TreeViewItem;
                            newItem.IsSelected = true;
                            newItem.BringIntoView();
                        }
                        else if (TreeViewItemIsGroupChild(selectedItem))
                        {
                            var parent = GetTreeViewItemParent(selectedItem) as TreeViewItem;
                            parent.IsExpanded = true;
                            var index = parent.Items.Add(CreateTreeViewCommand(button));
                            GuiTree.Focus();
                            var newItem = parent.Items[index] as TreeViewItem;
                            newItem.IsSelected = true;
                            newItem.BringIntoView();
                        }
                    }
                    HasUnsavedChanges = true;
                }
            }
        }

        /// <summary>
        /// Discards the shown layout and rebuilds the tree from the default file, with the mode
        /// filter applied as on a first start. The working document is not reloaded, so script
        /// DataSources already in it remain. The tree now differs from the saved file, so the
        /// unsaved flag is set.
        /// </summary>
        public void SetDefault()
        {
            _custom = new XmlDocument();
            _usingCustom = false;
            _custom.Load(_gamlPath);
            InitializeTreeView();
            HasUnsavedChanges = true;
        }

        private void OnDefault(object sender, RoutedEventArgs e)
        {
            SetDefault();
        }
        
        /// <summary>
        /// Reloads the tree from the custom file if it exists, otherwise from the default, dropping
        /// edits made since; the unsaved flag is still set.
        /// </summary>
        private void OnRestore(object sender, RoutedEventArgs e)
        {
            var path = _gamlPath;
            _usingCustom = false;
            if (System.IO.File.Exists(_customGamlPath))
            {
                path = _customGamlPath;
                _usingCustom = true;
            }
            _custom = new XmlDocument();
            _custom.Load(path);
            InitializeTreeView();
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// F2 and double-click both end up here. The sketch tab and its groups are excluded because
        /// their display text "Edit Sketch" is what TreeViewItemIsSketchTab and StudioAttach match
        /// on.
        /// </summary>
        private void BeginEditSelectedItem()
        {
            var item = GuiTree.SelectedItem as TreeViewItem;
            if (TreeViewItemIsSketchTab(item) || TreeViewItemIsGroupInSketchTab(item))
            {
                return;   // no practical reason to allow this.
            }

            if (item != null)
            {
                // Command items have a StackPanel header, so this cast gives null and they cannot
                // be renamed this way.
                var text = item.Header as EditableTextBlock;
                if (text != null)
                    text.IsInEditMode = true;
            }
        }

        private void OnCommandListSelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateButtonSensitivities();
        }

        /// <summary>
        /// Return or Enter in the command list acts like the Add button.
        /// </summary>
        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Return) || (e.Key == Key.Enter))
            {
                OnAdd(null, null);
            }
        }

        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2)
            {
                BeginEditSelectedItem();
            }
        }

        private void OnTreePreviewMouseDoubleClick (object sender, MouseEventArgs e)
        {
            BeginEditSelectedItem();
        }

        /// <summary>
        /// Brings the side controls in line with the selection; the constructor also calls it with
        /// null arguments. For a command, the size radio buttons show its IconSize and are disabled
        /// for checkboxes, and the script button is on only for script commands so they can be
        /// edited. For a group the script button creates a new command; for a tab or no selection
        /// it is off.
        /// </summary>
        private void OnTreeViewSelectedItemChanged(object sender, RoutedEventArgs e)
        {
            var item = GuiTree.SelectedItem as TreeViewItem;
            if (TreeViewItemIsGroupChild(item))
            {
                var cmd = (item as CommandTreeViewItem);
                bool isCheckBox = (cmd.Node.Name == "CheckBox");
                bool imagesOK = !isCheckBox;
                LargeRadioButton.IsEnabled = imagesOK;
                SmallRadioButton.IsEnabled = imagesOK;
                NameOnlyRadioButton.IsEnabled = imagesOK;
                ImageOnlyRadioButton.IsEnabled = imagesOK;
                // All four are cleared first, so exactly one ends up checked, or none for an
                // unknown size.
                LargeRadioButton.IsChecked = false;
                SmallRadioButton.IsChecked = false;
                NameOnlyRadioButton.IsChecked = false;
                ImageOnlyRadioButton.IsChecked = false;

                XmlNodeList associatedNodes = GetAssociatedDataSourceNodes(cmd);
                if ((associatedNodes != null) && (associatedNodes.Count > 0))
                {
                    NewScriptCmdButton.IsEnabled = true;
                }
                else
                {
                    NewScriptCmdButton.IsEnabled = false;
                }

                switch (cmd.IconSize)
                {
                    case CommandTreeViewItem.Size.Large:        LargeRadioButton.IsChecked = true; break;
                    case CommandTreeViewItem.Size.Small:        SmallRadioButton.IsChecked = true; break;
                    case CommandTreeViewItem.Size.NameOnly:     NameOnlyRadioButton.IsChecked = true; break;
                    case CommandTreeViewItem.Size.ImageOnly:    ImageOnlyRadioButton.IsChecked = true; break;
                    default:  break;
                }
            }
            else
            {
                LargeRadioButton.IsEnabled = false;
                SmallRadioButton.IsEnabled = false;
                NameOnlyRadioButton.IsEnabled = false;
                ImageOnlyRadioButton.IsEnabled = false;
                NewScriptCmdButton.IsEnabled = TreeViewItemIsGroup(item);
            }
            
            if (item == null)
                NewGroupButton.IsEnabled = false;
            else
                NewGroupButton.IsEnabled = true;
            UpdateCheckBoxes();
            UpdateButtonSensitivities();
        }
        
        /// <summary>
        /// Applies a phase check box to the selected tab or group by changing its PhaseVisibility
        /// metadata, which AttachVisibility reads at save time.
        /// </summary>
        private void OnCheckBoxClick(object sender, RoutedEventArgs args)
        {
            if (sender == DisableTabSwitchingCheck)
            {
                // the context tabs option doesn't change phase visibility
                // at all. Just need to remember to save this state, since
                // the save state implies the existence of context tabs.
                HasUnsavedChanges = true;
                return;
            }
            var item = GuiTree.SelectedItem as TreeViewItem;
            var text = item.Header as EditableTextBlock;
            var phases = text.Metadata as PhaseVisibility;
            if (sender == AllCheck)
            {
                // Checking All sets every phase and unchecking sets none; both replace the
                // metadata object and redraw the boxes. A null state falls through to the sync at
                // the end.
                if (AllCheck.IsChecked != null)
                {
                    if (AllCheck.IsChecked.Value)
                        text.Metadata = new PhaseVisibility("All");
                    else
                        text.Metadata = new PhaseVisibility("");
                    HasUnsavedChanges = true;
                    UpdateCheckBoxes();
                    return;
                }
            }
            else if (sender == UnorderedPointsCheck)
            {
                // Toggle flips one bit on the metadata object in place, so no reassignment is
                // needed.
                phases.Toggle(PhaseVisibility.Phase.Point);
            }
            else if (sender == OrderedPointsCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Scan);
            }
            else if (sender == PolygonsCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Polygon);
            }
            else if (sender == WrapCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Wrap);
            }
            else if (sender == CurvesCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Curve);
            }
            else if (sender == ResultCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Result);
            }
            else if (sender == ExactSurfacesCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Shape);
            }
            else if (sender == ParametricSurfacesCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Fashion);
            }
            else if (sender == CadCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Cad);
            }
            else if (sender == BladeCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Blade);
            }
            else if (sender == PluginCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.Plugin);
            }
            else if (sender == HardProbePluginCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.HardProbePlugin);
            }
            else if (sender == EditSketchCheck)
            {
                phases.Toggle(PhaseVisibility.Phase.EditSketch);
            }
            // After a single toggle, All is ticked only when the bits together equal exactly All.
            AllCheck.IsChecked = (phases.Phases == PhaseVisibility.Phase.All);
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Rebuilds the 14 phase boxes from the selection. No selection, a command, a group in the
        /// sketch tab or the exit features group clears and disables them all, while the sketch tab
        /// shows its state read-only. All or None sets every box together; otherwise each box
        /// follows its own bit.
        /// </summary>
        private void UpdateCheckBoxes()
        {
            var item = GuiTree.SelectedItem as TreeViewItem;

            var allCheckBoxes = new CheckBox[14]
                                    {
                                        AllCheck,
                                        UnorderedPointsCheck,
                                        OrderedPointsCheck,
                                        PolygonsCheck,
                                        WrapCheck,
                                        CurvesCheck,
                                        ResultCheck,
                                        ExactSurfacesCheck,
                                        ParametricSurfacesCheck,
                                        CadCheck,
                                        BladeCheck,
                                        PluginCheck,
                                        HardProbePluginCheck,
                                        EditSketchCheck
                                    };

            if (item == null || TreeViewItemIsGroupChild(item) || TreeViewItemIsGroupInSketchTab(item) || TreeViewItemIsExitFeaturesGroup(item))
                foreach (CheckBox cb in allCheckBoxes)
                {
                    cb.IsChecked = false;
                    cb.IsEnabled = false;
                }
            else
            {
                var isSketchTab = TreeViewItemIsSketchTab(item);
                {
                    foreach (CheckBox cb in allCheckBoxes)
                    {
                        // Disabled for the sketch tab, so its phases are shown but cannot be
                        // changed.
                        cb.IsEnabled = !isSketchTab;
                        cb.IsChecked = false;
                    }
                }
                
                var text = item.Header as EditableTextBlock;
                {
                    var phases = text.Metadata as PhaseVisibility;
                    {
                        var phase = phases.Phases;

                        var isMaster = false;
                        var check = true;

                        if (phase == PhaseVisibility.Phase.All ||
                            phase == PhaseVisibility.Phase.None)
                        {
                            isMaster = true;
                            check = (phase == PhaseVisibility.Phase.All);
                        }

                        if (isMaster)
                            foreach (CheckBox cb in allCheckBoxes)
                                cb.IsChecked = check;
                        else
                        {
                            if ((phase & PhaseVisibility.Phase.Point) != 0)
                                UnorderedPointsCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Scan) != 0)
                                OrderedPointsCheck.IsChecked =  true;
                            
                            if ((phase & PhaseVisibility.Phase.Polygon) != 0)
                                PolygonsCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Wrap) != 0)
                                WrapCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Curve) != 0)
                                CurvesCheck.IsChecked = true;

                            if ((phase & PhaseVisibility.Phase.Result) != 0)
                                ResultCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Shape) != 0)
                                ExactSurfacesCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Fashion) != 0)
                                ParametricSurfacesCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Cad) != 0)
                                CadCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Blade) != 0)
                                BladeCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.Plugin) != 0)
                                PluginCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.HardProbePlugin) != 0)
                                HardProbePluginCheck.IsChecked = true;
                            
                            if ((phase & PhaseVisibility.Phase.EditSketch) != 0)
                                EditSketchCheck.IsChecked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add needs a picked command and a tree selection that is not a tab; Up, Delete and Down
        /// need only a tree selection, even at the ends where moving does nothing.
        /// </summary>
        private void UpdateButtonSensitivities()
        {
            var item = GuiTree.SelectedItem as TreeViewItem;
            var commandSelected = (CommandList.SelectedItem != null);
            var treeItemSelected = (GuiTree.SelectedItem != null);
            var bothSelected = commandSelected && treeItemSelected;

            AddButton.IsEnabled = bothSelected && !TreeViewItemIsTab(item);
            UpButton.IsEnabled = treeItemSelected;
            DeleteButton.IsEnabled = treeItemSelected;
            DownButton.IsEnabled = treeItemSelected;
        }

        /// <summary>
        /// Reachable only with a command selected, since the radios are disabled otherwise; the new
        /// IconSize decides at save time whether a missing Image attribute is filled in.
        /// </summary>
        private void OnRadioClick(object sender, RoutedEventArgs e)
        {
            var radio = sender as RadioButton;
            var cmd = GuiTree.SelectedItem as CommandTreeViewItem;
            if (radio == LargeRadioButton)
                cmd.IconSize = CommandTreeViewItem.Size.Large;
            else if (radio == SmallRadioButton)
                cmd.IconSize = CommandTreeViewItem.Size.Small;
            else if (radio == NameOnlyRadioButton)
                cmd.IconSize = CommandTreeViewItem.Size.NameOnly;
            else if (radio == ImageOnlyRadioButton)
                cmd.IconSize = CommandTreeViewItem.Size.ImageOnly;
            HasUnsavedChanges = true;
        }
    }
}
