using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Customizer {
	/// <summary>
	/// Interaction logic for CustomizeContextMenu.xaml
	/// </summary>
	public partial class CustomizeContextMenu : System.Windows.Controls.UserControl {
		string _gamlPath;
		string _customMenuPath;
		ImageSource _swirl;
		XmlDocument _custom;
		XmlDocument _original;
		bool _changesMade;
		bool _hasUnsavedChanges;

		/// <summary>
		/// When a tab was localized prev to the setting of the CSID_Name, all kinds of nasty issues would follow.
		/// The tab would be renamed to the i18n_Text in the loaded custom menu, and any orphaned commands not already
		/// set up in the menu would not be added.
		/// Now, we maintain a new list, populated from the loaded XML prior to localization, that maps directly
		/// to the combo list, and we can reference it when restoring the commands.
		/// </summary>
		IList<string> _untranslatedComboList = new List<string>();

		public CustomizeContextMenu() {
			InitializeComponent();

			DirectoryInfo configDir = DirectoryFinder.findDir("config");
			DirectoryInfo userConfigDir = DirectoryFinder.findDir("userconfig");

			_customMenuPath = Path.Combine(userConfigDir.FullName, "CustomContextMenu.xml");

			// Get the swirly image from the resource stream.
			IGAMLUtils gamlUtils = Svc<IGAMLUtils>.Value;
			var assemblies = ComponentManagerAccess.ComponentManager.LoadedAssemblies;
			IGAMLCustomizationService gamlCustomizationService = Svc<IGAMLCustomizationService>.Value;
			Assembly entryAssembly = Assembly.GetEntryAssembly();

			_swirl = gamlUtils.GetImage(gamlCustomizationService.ImagePath, entryAssembly);

			// Get GAML path
			//
			_gamlPath = Path.Combine(gamlCustomizationService.RootFolderPath, gamlCustomizationService.MainFileName);
			if (_gamlPath != null) {
				_original = new XmlDocument();
				_original.Load(_gamlPath);
			}

			_custom = new XmlDocument();
			// A saved custom layout takes priority over the default. The default string is used
			// only when no file exists.
			if (File.Exists(_customMenuPath)) {
				_custom.Load(this._customMenuPath);
			} else {
				_custom.LoadXml(DefaultContextMenuString());
			}

			// The command list is filled from the GAML and the tree from _custom. The two steps
			// read separate documents.
			InitializeCommandList();
			InitializeTreeView();
		}

		string DefaultContextMenuString() {
			string setDefault =
@"<?xml version=""1.0"" encoding=""utf-16""?>
<Menu>
	<Command i18n_Text=""Fit Model to View"" Ref=""Fit Model to View"" Image=""zoom_fit""/>
	<Command i18n_Text=""Zoom In"" Ref=""Magnify In"" Image=""zoom_in""/>
	<Command i18n_Text=""User Defined Views"" Ref=""User Defined Views"" Image=""resource:UserDefinedViews""/>
	<Separator/>
	<Command i18n_Text=""Set Rotation Center"" Ref=""Set Rotation Center"" Image=""SetRotation_active_32""/>
	<Command i18n_Text=""Reset Rotation Center"" Ref=""Reset Rotation Center""/>
	<Separator/>
	<Submenu i18n_Text=""Select"">
		<Command i18n_Text=""Bounded Components"" Ref=""Select Bounded Components""/>
		<Command i18n_Text=""Boundaries"" Ref=""Detect Boundary"" Image=""resource:SelectBoundaries""/>
		<Command i18n_Text=""By Curvature"" Ref=""Select By Curvature"" Image=""resource:SelectByCurvature""/>
		<Command i18n_Text=""Chain"" Ref=""Select Curve Chain""/>
		<Command i18n_Text=""Expand Selection"" Ref=""Expand Selection"" Image=""expand_selection""/>
	</Submenu>
	<Command i18n_Text=""Select All"" Ref=""Select All""/>
	<Command i18n_Text=""Clear All"" Ref=""Clear All""/>
	<Command i18n_Text=""Reverse Selection"" Ref=""Reverse Selection""/>
	<Separator/>
	<Command i18n_Text=""Add Selection"" Ref=""Add Selection""/>
</Menu>
";
			return setDefault;
		}

		void InitializeCommandList() {
			// Get the list of Tab names (translated) by searching the *original* GAML file.
			// Note that we want to use the translated names in the GUI.
			XmlNodeList tabs = _original.SelectNodes("/GAML/Tabs/Tab");
			// Tabs whose license is unavailable are skipped in both lists at once, which keeps the
			// combo and _untranslatedComboList aligned.
			foreach (XmlNode tab in tabs) {
				// Check license availablility of the tab:
				if (!GAMLUtilities.LicenseAvailable(tab))
					continue;

				// Admittedly inefficient, but I want to reuse existing GAML code.
				string untranslatedTabText = GAMLUtilities.GetText(tab, false, false);
				string translatedTabText = GAMLUtilities.GetText(tab, false, true);
				TabCombo.Items.Add(translatedTabText);
				_untranslatedComboList.Add(untranslatedTabText);
			}

			// Now do the same with the Context tabs:
			tabs = _original.SelectNodes("/GAML/Tabs/Context/Tab");
			foreach (XmlNode tab in tabs) {
				// Check tab license availability
				if (!GAMLUtilities.LicenseAvailable(tab))
					continue;

				string untranslatedTabText = GAMLUtilities.GetText(tab, false, false);
				string translatedTabText = GAMLUtilities.GetText(tab, false, true);
				TabCombo.Items.Add(translatedTabText);
				_untranslatedComboList.Add(untranslatedTabText);
			}

			// Selecting the first tab raises the combo's SelectionChanged event, which fills the
			// command list from the original GAML.
			TabCombo.SelectedIndex = 0;
		}

		public void Save() {
			XmlDocument output = new XmlDocument();
			XmlNode declaration = output.CreateXmlDeclaration("1.0", "utf-16", null);
			output.AppendChild(declaration);
			// The document holds exactly one Menu root, placed right after the utf-16 declaration.
			// This matches the layout of the default string.
			XmlNode menu = output.CreateNode(XmlNodeType.Element, "Menu", "");
			output.InsertAfter(menu, declaration);

			// Traverse tree, constructing a Menu document
			foreach (TreeViewItem item in GuiTree.Items) {
				// Ignore if it's not a top-level command or separator.  That will be handled
				// by whatever submenu it is part of
				if (TreeViewItemIsCommand(item) || TreeViewItemIsSeparator(item)) {
					ProcessElement(item, output, menu);
				} else if (TreeViewItemIsSubmenu(item)) {
					XmlNode submenu = output.CreateNode(XmlNodeType.Element, "Submenu", "");

					// Save the text of the submenu
					XmlAttribute textAttr = output.CreateAttribute("i18n_Text");
					textAttr.Value = GetTreeItemText(item);
					submenu.Attributes.Append(textAttr);

					// If there's an image, set that too
					string image = GetImageSourceString(item);
					if (image != null) {
						XmlAttribute imageAttr = output.CreateAttribute("Image");
						imageAttr.Value = image;
						submenu.Attributes.Append(imageAttr);
					}

					// Visit each child of the submenu
					foreach (TreeViewItem subItem in item.Items) {
						ProcessElement(subItem, output, submenu);
					}

					// Append the submenu
					menu.AppendChild(submenu);
				}
			}

			output.Save(_customMenuPath);

			// After a save nothing is pending, but ChangesMade stays true so the host can tell
			// that the file on disk now differs from what it loaded.
			HasUnsavedChanges = false;
			ChangesMade = true;
		}

		void ProcessElement(TreeViewItem item, XmlDocument xml, XmlNode parent) {
			string text = GetTreeItemText(item);
			// Separators are plain TreeViewItems whose header is a StackPanel, not a bare
			// EditableTextBlock. For them GetTreeItemText returns null, and that null is how a
			// separator is recognised here.
			if (text == null) {
				// Separator
				XmlNode separator = xml.CreateNode(XmlNodeType.Element, "Separator", "");
				parent.AppendChild(separator);
				return;
			}

			CommandTreeViewItem asCommandTreeViewItem = item as CommandTreeViewItem; // Should not be null at this point
			if (asCommandTreeViewItem != null) {
				string i18n_text = null;
				GAMLUtilities.FindAttributeValue(asCommandTreeViewItem.Node, "i18n_Text", ref i18n_text);
				string image = null;
				GAMLUtilities.FindAttributeValue(asCommandTreeViewItem.Node, "Image", ref image);
				string extra_text = null;
				GAMLUtilities.FindAttributeValue(asCommandTreeViewItem.Node, "ExtraCmdString", ref extra_text);

				XmlNode node = null;
				// A "Menu" node is written back as a Menu element. The exception is "User Defined
				// Views", which the panel treats as a single command (see OnAdd), so it takes the
				// Command branch and keeps its Ref.
				if (asCommandTreeViewItem.Node.Name == "Menu" && i18n_text != "User Defined Views") {
					node = xml.CreateNode(XmlNodeType.Element, "Menu", "");
					if (i18n_text != null) {
						XmlAttribute textAttr = xml.CreateAttribute("i18n_Text");
						textAttr.Value = i18n_text;
						node.Attributes.Append(textAttr);
					}
					if (image != null) {
						XmlAttribute imageAttr = xml.CreateAttribute("Image");
						imageAttr.Value = image;
						node.Attributes.Append(imageAttr);
					}
				} else {
					string cmdString = null;
					GAMLUtilities.FindAttributeValue(asCommandTreeViewItem.Node, "Ref", ref cmdString);

					node = xml.CreateNode(XmlNodeType.Element, "Command", "");
					if (cmdString != null) {
						XmlAttribute refAttr = xml.CreateAttribute("Ref");
						refAttr.Value = cmdString;
						node.Attributes.Append(refAttr);
					}
				}

				if (i18n_text != null) {
					XmlAttribute textAttr = xml.CreateAttribute("i18n_Text");
					textAttr.Value = i18n_text;
					node.Attributes.Append(textAttr);
				}
				if (image != null) {
					XmlAttribute imageAttr = xml.CreateAttribute("Image");
					imageAttr.Value = image;
					node.Attributes.Append(imageAttr);
				}
				if (extra_text != null) {
					XmlAttribute extraAttr = xml.CreateAttribute("ExtraCmdString");
					extraAttr.Value = extra_text;
					node.Attributes.Append(extraAttr);
				}

				parent.AppendChild(node);
			}
		}

		void InitializeTreeView() {
			GuiTree.Items.Clear();
			XmlNodeList menu = _custom.SelectNodes("/Menu");
			// The custom document is expected to have a single /Menu root. Its children become the
			// top level of the tree.
			VisitMenu(menu[0]);

			if (GuiTree.Items.Count == 0)
				return;

			TreeViewItem first = GuiTree.Items[0] as TreeViewItem;
			if (first != null) {
				first.IsSelected = true;
			}
		}

		/// <summary>
		/// Visits the node, dispatching to appropriate named method.
		/// </summary>
		/// <remarks>
		/// This is in line with the typical way we walk GAML DOM, but uses
		/// functions named for each type instead of a common Visit function.
		/// </remarks>
		void VisitMenu(XmlNode node) {
			foreach (XmlNode child in node.ChildNodes) {
				var name = child.Name;
				switch (name) {
				case "Submenu":
					VisitSubmenu(child, GuiTree);
					break;
				default:
					// Anything that is not a Submenu goes through Visit, which handles Separator,
					// Command and Menu.
					Visit(child, GuiTree);
					break;
				}
			}
		}

		void VisitSubmenu(XmlNode node, TreeView parent) {
			string text = null;
			GAMLUtilities.FindAttributeValue(node, "i18n_Text", ref text);
			string imageSourceString = GAMLUtilities.GetImageSourceString(node);

			TreeViewItem item = CreateTreeViewSubmenu(text, imageSourceString);
			parent.Items.Add(item);
			// Submenu children are added under the submenu's item rather than the tree, which
			// gives the two-level layout that Save writes back.
			foreach (XmlNode child in node.ChildNodes)
				Visit(child, item);
		}

		void Visit(XmlNode node, object parent) {
			TreeViewItem item = null;
			var name = node.Name;

			switch (name) {
			case "Separator":
				item = CreateSeparator();
				break;
			case "Command":
			case "Menu":
				item = CreateTreeViewCommand(node);
				break;
			}

			// The parent may be the TreeView itself or a submenu item. Items are added to
			// whichever one it is.
			TreeView tree = parent as TreeView;
			if (tree != null) {
				tree.Items.Add(item);
				return;
			}

			TreeViewItem treeItem = parent as TreeViewItem;
			if (treeItem != null) {
				treeItem.Items.Add(item);
				return;
			}
		}

        TreeViewItem CreateTreeViewCommand(XmlNode node) {
            string text = GAMLUtilities.GetText(node, false, true);
            ImageSource image = GAMLUtilities.GetImage(node);

            CommandTreeViewItem item = new CommandTreeViewItem();

            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            if (image != null) {
                Image imageResource = new Image();
                imageResource.Width = 16.0;
                imageResource.Height = 16.0;
                // The icon size is marked large only when an image is present. Items without an
                // image keep the default size.
                item.IconSize = CommandTreeViewItem.Size.Large;
                imageResource.Source = image;
                panel.Children.Add(imageResource);
            }

            EditableTextBlock textBlock = new EditableTextBlock();
            textBlock.Text = text;
            textBlock.VisibilityString = "Command";
            panel.Children.Add(textBlock);

            item.Header = panel;
            item.Node = node;

            return item;
        }

        TreeViewItem CreateTreeViewSubmenu(XmlNode node) {
			// Get the submenu name
            string text = GAMLUtilities.GetText(node, false, true);
			string imageSourceString = GAMLUtilities.GetImageSourceString(node);
            return CreateTreeViewSubmenu(text, imageSourceString);
        }

        TreeViewItem CreateTreeViewSubmenu(string text, string imageSourceString) {
            CommandTreeViewItem item = new CommandTreeViewItem();

            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            if (imageSourceString != null) {
                Image imageResource = new Image();
                imageResource.Width = 16.0;
                imageResource.Height = 16.0;
                item.IconSize = CommandTreeViewItem.Size.Large;
                imageResource.Source = GAMLUtilities.GetImageSource(imageSourceString);
                panel.Children.Add(imageResource);
            }

            EditableTextBlock textBlock = new EditableTextBlock();
			textBlock.Text = text;
			// Metadata carries the raw image source string. GetImageSourceString reads it back on
			// save, so the submenu keeps its Image attribute.
			textBlock.Metadata = imageSourceString;
            // Only submenus and CreateTreeItem items get an edit callback. Command items are
            // created without one, so renaming them is never reported as a change.
            textBlock.EditedEvent = OnTreeItemEdited;
            // This tag is what TreeViewItemIsCommand, IsSeparator and IsSubmenu test, and it
            // decides how Save writes the item.
            textBlock.VisibilityString = "Submenu";
			panel.Children.Add(textBlock);

            item.Header = panel;

            return item;
        }

        TreeViewItem CreateTreeItem(string text, string reference, bool isSubMenu) {
            TreeViewItem item = new TreeViewItem();
            EditableTextBlock textBlock = new EditableTextBlock();
            textBlock.EditedEvent = OnTreeItemEdited;
            textBlock.Text = text;
            textBlock.Reference = reference;
            textBlock.VisibilityString = null;
			textBlock.Metadata = isSubMenu;
            item.Header = textBlock;
            return item;
        }

        TreeViewItem CreateSeparator() {
            TreeViewItem item = new TreeViewItem();
			StackPanel panel = new StackPanel();
            EditableTextBlock textBlock = new EditableTextBlock();
            textBlock.Text = "[Separator]";
            textBlock.VisibilityString = "Separator";
			panel.Children.Add(textBlock);
            item.Header = panel;
            return item;
        }

		public bool ChangesMade {
			get { return _changesMade; }
			private set {
				_changesMade = value;
				// Both flag setters refresh the buttons, so setting either flag keeps the button
				// state current.
				UpdateButtonSensitivities();
			}
		}

		public bool HasUnsavedChanges {
			get { return _hasUnsavedChanges; }
			private set {
				_hasUnsavedChanges = value;
				UpdateButtonSensitivities();
			}
		}

		public void Restore() {
		}

		/// <summary>
		/// This keeps only letters, digits and underscores, then prefixes "_" if the result starts
		/// with a digit. For example, "3D View!" becomes "3DView" and then "_3DView". The first
		/// character of the result is read, so s must keep at least one allowed character.
		/// </summary>
		string MakeVariableName(string s) {
			string retval = s;
			foreach (char ch in s) {
				if (char.IsLetterOrDigit(ch) || ch == '_')
					continue;
				retval = retval.Replace(ch.ToString(), "");
			}
			if (char.IsDigit(retval[0])) {
				retval = "_" + retval;
			}
			return retval;
		}

		/// <summary>
		/// This walks up the visual tree to the nearest TreeViewItem or TreeView, which is the
		/// ItemsControl that owns the item's position. For a top-level item that is GuiTree. The
		/// item must already be in the visual tree for the walk to find its owner.
		/// </summary>
		ItemsControl GetTreeViewItemParent(TreeViewItem item) {
			if (item == null)
				return null;

			DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(item);
			if (parent == null)
				return null;
			for (; ; parent = System.Windows.Media.VisualTreeHelper.GetParent(parent)) {
				if (parent is TreeViewItem ||
					parent is TreeView) {
					break;
				}
			}
			return parent as ItemsControl;
		}

		/// <summary>
		/// This reads the role tag from the first EditableTextBlock in a StackPanel header. Items
		/// whose header is a bare block, as CreateTreeItem builds, yield null and count as none of
		/// the three roles.
		/// </summary>
		string TreeViewItemVisibilityString(TreeViewItem item) {
			if (item == null || item.Header == null)
				return null;
			StackPanel panel = item.Header as StackPanel;
			if (panel == null)
				return null;
			foreach (UIElement element in panel.Children) {
				if (element is EditableTextBlock) {
					var block = element as EditableTextBlock;
					return block.VisibilityString;
				}
			}
			return null;
		}

		bool TreeViewItemIsCommand(TreeViewItem item) {
			return TreeViewItemVisibilityString(item) == "Command";
		}

		bool TreeViewItemIsSeparator(TreeViewItem item) {
			return TreeViewItemVisibilityString(item) == "Separator";
		}

		bool TreeViewItemIsSubmenu(TreeViewItem item) {
			return TreeViewItemVisibilityString(item) == "Submenu";
		}

		bool CommandItemIsMenu(CustomCommandItem item) {
			return item.Node.Name == "Menu";
		}

		static string GetTreeItemText(TreeViewItem item) {
			EditableTextBlock textBlock = null;
			var commandItem = item as CommandTreeViewItem;
			if (commandItem != null) {
				StackPanel panel = commandItem.Header as StackPanel;
				foreach (object obj in panel.Children) {
					if (obj is EditableTextBlock) {
						textBlock = obj as EditableTextBlock;
						break;
					}
				}
			} else {
				textBlock = item.Header as EditableTextBlock;
			}

			return textBlock != null ? textBlock.Text : null;
		}

		static string GetImageSourceString(TreeViewItem item) {
			EditableTextBlock textBlock = null;
			var commandItem = item as CommandTreeViewItem;
			if (commandItem != null) {
				StackPanel panel = commandItem.Header as StackPanel;
				foreach (object obj in panel.Children) {
					if (obj is EditableTextBlock) {
						textBlock = obj as EditableTextBlock;
						break;
					}
				}
			} else {
				textBlock = item.Header as EditableTextBlock;
			}

			// This could be null.
			return textBlock != null ? textBlock.Metadata as string : null;
		}

		void OnTreeItemEdited() {
			HasUnsavedChanges = true;
			UpdateButtonSensitivities();
		}

		void OnComboSelectionChanged(object sender, RoutedEventArgs e) {
			// Note that we're using the _untranslatedComboList here; it maps directly to the
			// combo contents, but with the untranslated names.
			int index = TabCombo.SelectedIndex;
			// The combo index doubles as an index into _untranslatedComboList. Both lists are
			// filled together in InitializeCommandList, with the same license filter and order, so
			// item N in the combo is always item N here.
			string goal = _untranslatedComboList[index];
			// Because menu tab headers aren't resource-refed, we need to look for customizer names
			// first--if we can't find one, perform the next search based on "I18n_Text" attribute (note lowercase?)
			string[] searchStrings = new [] {
			"/GAML/Tabs/Tab[@CustomizerName='",
			"/GAML/Tabs/Context/Tab[@CustomizerName='",
			"/GAML/Tabs/Tab[@i18n_Text='",
			"/GAML/Tabs/Context/Tab[@i18n_Text='",
		};

			CustomCommandList list = null;

			foreach (string p in searchStrings) {
				// The untranslated name is placed directly inside the quoted XPath predicate. The
				// first node that matches supplies the commands.
				XmlNode commands = _original.SelectSingleNode(p + goal + "']");
				if (commands != null) {
					list = new CustomCommandList(commands, false);
					break;
				}
			}

			// If no tab matches, the command list keeps whatever it showed before.
			if (list == null)
				return;
			
			// Set icons for all commands missing them
			foreach (CustomCommandItem item in list) {
				// Commands without their own icon get the shared fallback image loaded in the
				// constructor, so every list row shows a 16x16 icon.
				if (item.Image == null)
					item.Image = _swirl;
			}

			CommandList.ItemsSource = list;
			CommandList.Items.Refresh();

			if( CommandList.Items.Count > 0 ) {
				CommandList.ScrollIntoView(CommandList.Items[0] );
			}
		}

		void OnAdd(object sender, RoutedEventArgs e) {
			// Get the selected item.
			CustomCommandItem customCmd = CommandList.SelectedItem as CustomCommandItem;
			if (customCmd == null)
				return;

			// Create a tree node (possibly a Submenu).
			bool isMenu = customCmd.Node.Name == "Menu";
			TreeViewItem definition = null;
			if( isMenu ) {
				string itemName = null;
				GAMLUtilities.FindAttributeValue( customCmd.Node, "i18n_Text", ref itemName );
				// "User Defined Views" is a Menu node but is added as one command, not expanded
				// into a submenu.
				if (itemName != null && itemName == "User Defined Views") {
					// Add it to the tree as a single command.
					definition = CreateTreeViewCommand( customCmd.Node );
				} else {
					// Add the submenu to the tree, with the referenced submenu nodes as children.
					definition = CreateTreeViewSubmenu( customCmd.Node );
					// Each child of the referenced Menu node becomes a command inside the new
					// submenu.
					foreach( XmlNode child in customCmd.Node.ChildNodes ) {
						TreeViewItem childItem = CreateTreeViewCommand( child );
						definition.Items.Add( childItem );
					}
				}
			} else {
				definition = CreateTreeViewCommand( customCmd.Node );
			}

			// Add to the tree after the selected node.  However, if the selected node is
			// a submenu item and we're not a submenu, add this at the head of that submenu.
			TreeViewItem selectedNode = GuiTree.SelectedItem as TreeViewItem;
			// A command added while a submenu is selected goes to the head of that submenu. A menu
			// is never nested this way and goes beside the selection instead.
			if (TreeViewItemIsSubmenu(selectedNode) && !isMenu) {
				selectedNode.Items.Insert(0, definition);
			} else {
				ItemsControl parent = GetTreeViewItemParent(selectedNode);
				if (parent == null) {
					parent = GuiTree;
				}
				// With nothing selected, IndexOf returns -1, so the new item is inserted at index
				// 0, the head of the tree.
				int index = parent.Items.IndexOf(selectedNode);
				parent.Items.Insert(index + 1, definition);
			}
			GuiTree.Focus();

			if (selectedNode != null) {
				if (!(isMenu)) {
					// The submenu is expanded so that a command just placed inside it stays
					// visible.
					selectedNode.IsExpanded = true; // otherwise the newly added becomes invisible
				}
			}
			definition.IsSelected = true;
			definition.BringIntoView();

			HasUnsavedChanges = true;
		}

		void OnUp(object sender, RoutedEventArgs e) {
			TreeViewItem node = GuiTree.SelectedItem as TreeViewItem;
			if (node == null)
				return;
			ItemsControl parent = GetTreeViewItemParent(node);

			// check current index, then remove and re-insert; or, if it's a submenu, skip over
			// the entire submenu.
			int index = parent.Items.IndexOf(node);

			if (TreeViewItemIsSubmenu(node)) {
				// ensure we're not at the top
				if (index == 0)
					return;

				// Remove the submenu item and re-insert at index - 1
				parent.Items.Remove(node);
				// A submenu moves as a whole, one place up among its siblings, and never enters
				// another submenu.
				parent.Items.Insert(index - 1, node);
			} else {
				// If our parent is a submenu:
				// 1. If we are the first item, remove from the submenu and insert as a submenu
				// 2. Remove and insert.
				TreeViewItem parentMenu = parent as TreeViewItem;
				if (TreeViewItemIsSubmenu(parentMenu)) {
					if (index == 0) {
						// Move this node outside the parent submenu
						ItemsControl parentParent = GetTreeViewItemParent(parentMenu);
						// Leaving a submenu from its first slot puts the node at the submenu's own
						// index, so it lands directly above the submenu.
						int parentParentIndex = parentParent.Items.IndexOf(parent);
						parent.Items.Remove(node);
						parentParent.Items.Insert(parentParentIndex, node);
					} else {
						parent.Items.Remove(node);
						parent.Items.Insert(index - 1, node);
					}
				} else {
					// Parent is not a submenu.
					// If we're at the top, we want to see if the upper node is a submenu.
					// If so, move into there.  Otherwise, remove and insert.
					if (index == 0)
						return;

					TreeViewItem siblingNode = parent.Items[index - 1] as TreeViewItem;
					parent.Items.Remove(node);

					// Moving up past a submenu places the node at the end of that submenu, so
					// items pass into a submenu one step at a time.
					if (TreeViewItemIsSubmenu(siblingNode)) {
						siblingNode.Items.Add(node);
						siblingNode.IsExpanded = true;
					} else {
						// Not at the top, we need to swap this with previous
						parent.Items.Remove(node);
						parent.Items.Insert(index - 1, node);
					}
				}
			}

			GuiTree.Focus();
			node.IsSelected = true;

			HasUnsavedChanges = true;
		}

		void OnDelete(object sender, RoutedEventArgs e) {
			TreeViewItem node = GuiTree.SelectedItem as TreeViewItem;
			if (node == null)
				return;
			ItemsControl parent = GetTreeViewItemParent(node);
			if (parent is TreeView) {
				var treeView = parent as TreeView;
				int index = treeView.Items.IndexOf(node);
				treeView.Items.Remove(node);
				if (treeView.Items.Count > 0) {
					// After a delete, the item now at the same index is selected. If the last item
					// was removed, the new last item is selected instead. For example, deleting
					// index 2 of 3 selects the new index 1.
					if (index >= treeView.Items.Count) {
						index--;
					}
					var select = treeView.Items[index] as TreeViewItem;
					select.IsSelected = true;
				}
				GuiTree.Focus();
			} else if (parent is TreeViewItem) {
				var parentItem = parent as TreeViewItem;
				int index = parentItem.Items.IndexOf(node);
				parentItem.Items.Remove(node);
				if (parentItem.Items.Count > 0) {
					if (index >= parentItem.Items.Count) {
						index--;
					}
					var select = parentItem.Items[index] as TreeViewItem;
					select.IsSelected = true;
				} else {
					// I need myself selected or later on focus issues prevent me from being able
					// to delete more than one item at a time.
					parentItem.IsSelected = true;
				}
				GuiTree.Focus();
			}

			HasUnsavedChanges = true;
		}

		void OnDown(object sender, RoutedEventArgs e) {
			TreeViewItem node = GuiTree.SelectedItem as TreeViewItem;
			if (node == null)
				return;

			ItemsControl parent = GetTreeViewItemParent(node);
			int index = parent.Items.IndexOf(node);
			if (TreeViewItemIsSubmenu(node)) {
				if (index == parent.Items.Count - 1)
					return;

				parent.Items.Remove(node);
				parent.Items.Insert(index + 1, node);
			} else {
				// If our parent is a submenu:
				// 1. If we are the last item, remove from the submenu and insert as a submenu item
				// 2. Remove and insert.
				var parentMenu = parent as TreeViewItem;
				if (TreeViewItemIsSubmenu(parentMenu)) {
					if (index == parent.Items.Count - 1) {
						// Move this node outside the parent submenu
						ItemsControl parentParent = GetTreeViewItemParent(parentMenu);
						int parentParentIndex = parentParent.Items.IndexOf(parent);
						parent.Items.Remove(node);
						// Leaving a submenu from its last slot inserts the node right after the
						// submenu.
						parentParent.Items.Insert(parentParentIndex + 1, node);
					} else {
						parent.Items.Remove(node);
						parent.Items.Insert(index + 1, node);
					}
				} else {
					// Parent is not a submenu.
					// If we're at the top, we want to see if the parent of the candidate
					// is a submenu.  If so, move into there.
					// If we're not at the top, we just move one node down.
					if (index == parent.Items.Count - 1)
						return;

					TreeViewItem siblingNode = parent.Items[index + 1] as TreeViewItem;
					parent.Items.Remove(node);
					if (TreeViewItemIsSubmenu(siblingNode)) {
						// Moving down onto a submenu puts the node at the head of that submenu,
						// mirroring the up move, which appends to the end.
						siblingNode.Items.Insert(0, node);
						siblingNode.IsExpanded = true;
					} else {
						// Not at the top, we need to swap this with previous
						parent.Items.Remove(node);
						parent.Items.Insert(index + 1, node);
					}
				}
			}

			GuiTree.Focus();
			node.IsSelected = true;

			HasUnsavedChanges = true;
		}

		void OnNewSubmenu(object sender, RoutedEventArgs e) {
			// New submenus are always appended at the end of the top level, whatever is selected.
			// The name text is opened for editing straight away.
			TreeViewItem newItem = CreateTreeViewSubmenu(I18n.Value("New Submenu"), null);
			GuiTree.Focus();
			newItem.IsSelected = true;
			GuiTree.Items.Add(newItem);
			newItem.BringIntoView();
			// Enable edit of the text (have to find it ...)
			StackPanel itemPanel = newItem.Header as StackPanel;
			foreach (object obj in itemPanel.Children) {
				if (obj is EditableTextBlock) {
					var editableTextBlock = obj as EditableTextBlock;
					editableTextBlock.IsInEditMode = true;
				}
			}
			HasUnsavedChanges = true;
		}

		void OnSeparator(object sender, RoutedEventArgs e) {
			object selected = GuiTree.SelectedItem;
			if (selected != null) {
				TreeViewItem item = selected as TreeViewItem;
				ItemsControl parent = GetTreeViewItemParent(item);
				TreeViewItem separatorItem = CreateSeparator();
				GuiTree.Focus();
				// The separator goes directly after the selected item, within the same parent.
				int index = parent.Items.IndexOf(selected);
				parent.Items.Insert(index + 1, separatorItem);
				item.BringIntoView();
				
				HasUnsavedChanges = true;
			}
		}

		/// <summary>
		/// This only replaces the working document and the tree. The saved file is untouched until
		/// Save runs, so the panel is flagged as having unsaved changes.
		/// </summary>
		public void SetDefault() {
			_custom = new XmlDocument();
			_custom.LoadXml(DefaultContextMenuString());

			InitializeTreeView();
			HasUnsavedChanges = true;
		}

		void OnDefault(object sender, RoutedEventArgs e) {
			this.SetDefault();
		}

		/// <summary>
		/// This reloads the saved file, or the default if no file exists, dropping edits made in
		/// the tree. It still marks unsaved changes, so the reloaded layout can be saved.
		/// </summary>
		void OnRestore(object sender, RoutedEventArgs e) {
			_custom = new XmlDocument();
			if (File.Exists(this._customMenuPath)) {
				_custom.Load(this._customMenuPath);
			} else {
				_custom.LoadXml(DefaultContextMenuString());
			}

			InitializeTreeView();

			HasUnsavedChanges = true;
		}

		void BeginEditSelectedItem() {
			TreeViewItem item = GuiTree.SelectedItem as TreeViewItem;
			// Only submenu names can be edited, whether by F2 or by double-click.
			if (TreeViewItemIsSubmenu(item)) {
				StackPanel panel = item.Header as StackPanel;
				if (panel != null) {
					foreach (var child in panel.Children) {
						if (child is EditableTextBlock) {
							var editableTextBlock = child as EditableTextBlock;
							editableTextBlock.IsInEditMode = true;
						}
					}
				}
			}
		}

		void OnCommandListSelectionChanged(object sender, RoutedEventArgs e) {
			UpdateButtonSensitivities();
		}

		void OnListKeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.Return && AddButton.IsEnabled) {
				// OnAdd ignores its arguments, so Return in the list behaves exactly like the Add
				// button.
				OnAdd(null, null);
			}
		}

		void OnTreeKeyDown(object sender, KeyEventArgs e) {
			if (e.Key == Key.F2) {
				BeginEditSelectedItem();
			}
		}

		void OnTreePreviewMouseDoubleClick(object sender, MouseEventArgs e) {
			BeginEditSelectedItem();
		}

		void OnTreeViewSelectedItemChanged(object sender, RoutedEventArgs e) {
			UpdateButtonSensitivities();
		}

		void UpdateButtonSensitivities() {
			bool canAddFromList = ( CommandList.SelectedItem != null );
			bool canAddToTree = ( GuiTree.SelectedItem != null );
			bool addEnabled = canAddFromList && canAddToTree;
			// Disallow adding menus inside command tree item submenus
			if (addEnabled) {
				CustomCommandItem commandItem = CommandList.SelectedItem as CustomCommandItem;
				if (CommandItemIsMenu(commandItem)) {
					TreeViewItem treeViewItem = GuiTree.SelectedItem as TreeViewItem;
					if ((TreeViewItemIsCommand(treeViewItem) || TreeViewItemIsSeparator(treeViewItem)) && GetTreeViewItemParent(treeViewItem) is TreeView == false) {
						addEnabled = false;
					}
				}
			}
			// always allow adding to the tree if it's empty
			if (GuiTree.Items.Count == 0) addEnabled = true;

			// Set sensitivity on all buttons, checking each one before setting...
			AddButton.IsEnabled = addEnabled;
			// Up, Down and Delete need only a selected tree item.
			UpButton.IsEnabled = canAddToTree;
			DeleteButton.IsEnabled = canAddToTree;
			DownButton.IsEnabled = canAddToTree;
		}
	}
}
