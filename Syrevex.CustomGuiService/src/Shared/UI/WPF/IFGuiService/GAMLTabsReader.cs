/*
 * Builds ribbon tabs, contexts, groups and their controls from the Tabs element of a GAML XML
 * description, using services fetched from the Svc locator. ReadElement walks the element's
 * children and sends each Tab, Context, DataSource or TabPanelButtons element to its handler. Tabs
 * become groups, and each group passes its child elements to ReadChildNodes, which picks a
 * ToolReader by element name. A ToolReader builds one control, applies the shared attributes and
 * adds the control through a ControlAdapter for a group, layout or menu. Layout, ButtonGroup and
 * Menu readers call ReadChildNodes again, so a shared reader instance can be re-entered.
 */
#region Using directives

using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using Syrevex.Shared.Core;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.CustomGuiService;
using Infragistics.Windows.Ribbon;

#endregion

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    /// <summary>
    /// Implements IGAMLElementReader for the Tabs element. The ToolReader table is built once, in
    /// the constructor, and reused by every call to ReadElement.
    /// </summary>
    class GAMLTabsReader : GAMLReaderBase, IGAMLElementReader
    {
        /// <summary>
        /// Fetched from the service locator at the start of each ReadElement. Top-level tabs use it
        /// as their container, and AddContext and AddTabButton add their items to it.
        /// </summary>
        private IGuiRibbon _ribbon;
        /// <summary>
        /// Fetched at the start of each ReadElement. Tool readers reach it through TabsReader to
        /// check licenses before they build Ref-bound buttons and radios.
        /// </summary>
        private IGUICommandFactory _commandFactory;

        public void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            // A fresh dictionary is created for each call and set to null in the finally block.
            // Anything that indexes _objects, such as GalleryToolReader, works only while this
            // method is running.
            _objects = new Dictionary<string, object>();
            _classFactory = BindingClassFactory.Instance;

            // Both services are fetched before any child is read, because AddTab, AddContext,
            // AddTabButton and the tool readers use these fields rather than calling the locator
            // themselves.
            _commandFactory = Svc<IGUICommandFactory>.Value;

            _ribbon = Svc<IGuiRibbon>.Value;

            try
            {
                XmlNodeList xmlnodelist;
                // The "*" path selects element children only, so text and comment nodes inside
                // Tabs are skipped. Children are handled in document order.
                xmlnodelist = element.SelectNodes("*");
                foreach (XmlNode node in xmlnodelist)
                {
                    // Element names are compared exactly, with case. For example, "tab" falls
                    // through to the else branch and throws.
                    if (node.Name == "Tab")
                    {
                        AddTab(node, _ribbon, utils, assy);
                    }
                    else if (node.Name == "DataSource")
                    {
                        AddDataSource(node, utils, assy);
                    }
                    else if (node.Name == "Context")
                    {
                        AddContext(node, utils, assy);
                    }
                    else if (node.Name == "TabPanelButtons")
                    {
                        AddPostTabItem(node, utils, assy);
                    }
                    else
                    {
                        // An unrecognised child ends the whole read. Elements handled before it
                        // stay on the ribbon, and the finally block still clears the per-read
                        // state.
                        throw new Exception(string.Format("Invalid Element of type {0} in Tabs element", node.Name));
                    }
                }
            }
            catch (Exception x)
            {
                throw x;
            }
            finally
            {
                // These are cleared on success and on failure alike, so no per-read objects carry
                // over into the next call.
                _objects = null;
                _classFactory = null;
            }

        }

        /// <summary>
        /// Nothing is deferred to this stage; all building happens inside ReadElement.
        /// </summary>
        public void PostRead(IGAMLUtils utils)
        {
        }

        /// <summary>
        /// Adds a tab to the ribbon or to a context, or extends one that already exists, then reads
        /// its command, groups, active-context binding, sticky flag and key tip. When the container
        /// already returns a tab for Name, that tab is reused and the new groups are appended to
        /// it.
        /// </summary>
        private void AddTab(XmlNode element, IGuiTabContainer tabContainer, IGAMLUtils utils, Assembly assy)
        {
            // Name is required (the third argument is true); Text and i18n_Text are both optional.
            string name = utils.GetAttribute(element, "Name", true);
            string i18nText = utils.GetAttribute(element, "i18n_Text", false);
            string text = utils.GetAttribute(element, "Text", false);
            IGuiTab tab = tabContainer.Tab(name);
            if (tab == null)
            {
                tab = Svc<IGuiTab>.Value;

                // Literal Text takes priority over i18n_Text. When neither attribute is present,
                // i18n is called with null.
                if (text != null)
                {
                    tab.Text = text;
                }
                else
                {
                    tab.Text = utils.i18n(i18nText);
                }
                
                // Spaces become underscores only in the stored name, so "Page Layout" is stored as
                // "Page_Layout" while the text is unchanged.
                name = name.Replace(' ', '_');
                tab.Name = name;
                tabContainer.AddTab(tab);
            }

            // Visibility and sensitivity are applied to reused tabs as well, so a later Tab
            // element can change the state of an earlier one.
            HandleVisibility(element, utils, tab);
            HandleSensitivity(element, utils, tab);
            
            string refName = utils.GetAttribute(element, "Ref", false);

            if (refName != null)
            {
                // The command is created from Ref without a license check here. ExtraCmdString is
                // copied onto it only when the attribute is present.
                IGuiCommand command = _commandFactory.newCommand(refName);
                command.RefName = refName;
                
                string extraCmdString = utils.GetAttribute(element, "ExtraCmdString", false);
                
                if (extraCmdString != null)
                {
                    command.ExtraString = extraCmdString;
                }
                
                // The command goes to whichever IGAMLTabCommand the locator returns. When the
                // locator returns null, the command is not passed on.
                IGAMLTabCommand gamlTabCommand = Svc<IGAMLTabCommand>.Value;

                if (gamlTabCommand != null)
                {
                    gamlTabCommand.Command = command;
                }
               
            }

            XmlNodeList xmlnodelist;
            // Only Group children are read, in document order; other elements inside a Tab are
            // ignored without error.
            xmlnodelist = element.SelectNodes("Group");
            foreach (XmlNode node in xmlnodelist)
            {
                readTabGroup(node, utils, tab, assy);
            }

            string contextName = utils.GetAttribute(element, "ActiveContext", false);
            string contextLabel = utils.GetAttribute(element, "i18n_ContextLabel", false);

            // Both ActiveContext and i18n_ContextLabel must be non-empty. Either one on its own is
            // ignored.
            if (!string.IsNullOrEmpty(contextName) && !string.IsNullOrEmpty(contextLabel))
            {
                object source = null;
                string path = null;

                GetClassPath(contextName, out source, out path);
                string switchText = utils.GetAttribute(element, "SwitchOnActive", false);
                // SwitchOnActive defaults to true when it is missing or empty. A present value
                // goes through bool.TryParse, which writes false when parsing fails, so "yes"
                // leaves switchIt false.
                bool switchIt = true;

                if (!string.IsNullOrEmpty(switchText))
                {
                    bool.TryParse(switchText, out switchIt);
                }

                // The binding is made only when GetClassPath resolves both a source and a path;
                // otherwise the active-context settings are dropped without error.
                if (source != null && path != null)
                {
                    tab.BindActiveContext(source, path, utils.i18n(contextLabel), switchIt);
                }
            }
            // StickyContext is applied only when it parses as a bool. An unparseable value leaves
            // the tab's current setting as it was.
            string sticky_Context = utils.GetAttribute(element, "StickyContext", false);
            if (!string.IsNullOrEmpty(sticky_Context))
            {
                bool temp_sticky;
                if (bool.TryParse(sticky_Context, out temp_sticky))
                {
                    tab.StickyContext = temp_sticky;
                }
            }

            string keyTip = utils.GetAttribute(element, "KeyTip", false);
            if (keyTip != null)
            {
                // The key tip applies only when the tab implementation also implements
                // IGuiKeyTipable; otherwise the attribute is ignored.
                IGuiKeyTipable tipableControl = tab as IGuiKeyTipable;
                if (tipableControl != null)
                {
                    tipableControl.KeyTip = keyTip;
                }
            }
        }

        

        /// <summary>
        /// Maps an element name to its reader. The dictionary uses the default ordinal comparer, so
        /// names must match case exactly.
        /// </summary>
        private IDictionary<string, ToolReader> _tools = new Dictionary<string, ToolReader>();

        /// <summary>
        /// There is one reader instance per element type, and it is shared across recursion. Nested
        /// elements such as a Menu inside a Menu reuse the same instance, so a reader that recurses
        /// keeps its control in a local and restores its fields and Control after ReadChildNodes.
        /// </summary>
        public GAMLTabsReader()
        {
            // Each reader gets this instance so it can call back into ReadChildNodes,
            // HandleVisibility, HandleSensitivity, GetClassPath and the command factory. Any name
            // registered here becomes valid inside groups, layouts, button groups and menus alike.
            _tools["Button"] = new ButtonToolReader(this);
            _tools["CheckBox"] = new CheckboxToolReader(this);
            _tools["Menu"] = new MenuToolReader(this);
            _tools["ButtonGroup"] = new ButtonGroupToolReader(this);
            _tools["Layout"] = new LayoutToolReader(this);
            _tools["ComboBox"] = new CombBoxToolReader(this);
            _tools["Label"] = new LabelToolReader(this);
            _tools["Radio"] = new RadioToolReader(this);
            _tools["Edit"] = new TextEditorToolReader(this);
            _tools["Toggle"] = new ToggleButtonToolReader(this);
            _tools["Gallery"] = new GalleryToolReader(this);
        }

        /// <summary>
        /// Adds a context with the given Name to the ribbon, or reuses an existing one, and then
        /// adds its Tab children to it. Text and visibility are set only when the context is new,
        /// and no sensitivity is read for contexts.
        /// </summary>
        private void AddContext(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            string name = utils.GetAttribute(element, "Name", true);
            string i18nText = utils.GetAttribute(element, "i18n_Text", false);
            
            IGuiContext context = _ribbon.Context(name);
            if (context == null)
            {
                context = Svc<IGuiContext>.Value;

                context.Name = name;
                context.Text = utils.i18n(i18nText);
                HandleVisibility(element, utils, context);

                _ribbon.AddContext(context);
            }

            XmlNodeList xmlnodelist;
            // Only Tab children are read; any other element inside a Context is ignored.
            xmlnodelist = element.SelectNodes("Tab");
            foreach (XmlNode node in xmlnodelist)
            {
                // The check runs per tab, just before AddTab. Tabs that come before an offending
                // one have already been added when the exception is thrown.
                if (!string.IsNullOrEmpty(utils.GetAttribute(node, "ActiveContext", false)))
                {
                    throw new Exception("A tab within a Context can not specify an ActiveContext");
                }

                AddTab(node, context, utils, assy);
            }

            return;
        }

        /// <summary>
        /// Reads the Button children of TabPanelButtons as WPF Button objects, not as ribbon tool
        /// readers. Other child elements are ignored.
        /// </summary>
        private void AddPostTabItem(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            XmlNodeList xmlnodelist;
            xmlnodelist = element.SelectNodes("Button");

            foreach(XmlNode node in xmlnodelist)
            {
                AddTabButton(node, utils, assy);
            }
        }

        private void AddTabButton(XmlNode node, IGAMLUtils utils, Assembly assy)
        {
            string refName = utils.GetAttribute(node, "Ref", true);

            // A Ref without a license produces no button and raises no error.
            if (_commandFactory.hasLicenseFor(refName))
            {
                IGuiCommand command = _commandFactory.newCommand(refName);
                command.RefName = refName;
                Button refButton = null;

                string buttonType = utils.GetAttribute(node, "ButtonType", false);

                if (buttonType != null)
                {
                    // ButtonType names a class that the binding class factory creates, cast with
                    // as to a WPF Button. Without ButtonType, a plain Button is used.
                    refButton = _classFactory.Create(buttonType) as Button;
                }
                else
                {
                    refButton = new Button();
                }

                // Because this is an as cast, a command object that does not implement ICommand
                // leaves the button's Command null.
                refButton.Command = command as ICommand;
                
                string i18nText = utils.GetAttribute(node, "i18n_Text", false);

                if (i18nText != null)
                {
                    refButton.Content = utils.i18n(i18nText);
                }

                string image = utils.GetAttribute(node, "Image", false);

                if (image != null)
                {
                    // When both i18n_Text and Image are given, the image is assigned second and
                    // replaces the text as Content.
                    refButton.Content = utils.GetImage(image, assy);
                }

                // The ribbon service must also implement IGuiTabControl for the button to be
                // placed.
                IGuiTabControl proxy = _ribbon as IGuiTabControl; 
                proxy.AddControl(refButton);
            } 
        }

        /// <summary>
        /// Builds one ribbon group from a Group element, fills it with controls read from the
        /// element's children, and only then appends it to the tab.
        /// </summary>
        private void readTabGroup(XmlNode element, IGAMLUtils utils, IGuiTab tab, Assembly assy)
        {
            IGuiTabGroup group = Svc<IGuiTabGroup>.Value;
            string name = utils.GetAttribute(element, "Name", true);
            // Name gets underscores while Id keeps the raw value. For example, "Clip Board" gives
            // Name "Clip_Board" and Id "Clip Board".
            group.Name = name.Replace(' ', '_');
            group.Id = name;

            string i18nText = utils.GetAttribute(element, "i18n_Text", false);
            string text = utils.GetAttribute(element, "Text", false);

            if (text != null)
            {
                group.Text = text;
            }
            else
            {
                group.Text = utils.i18n(i18nText);
            }

            string refName = utils.GetAttribute(element, "Ref", false);

            if (refName != null)
            {
                // A group's Ref is stored only as a command name; no command object is created,
                // unlike a tab's Ref.
                group.Command = refName;
            }

            // CompressionPriority defaults to 5 when missing. A present value must parse as Int32:
            // "3" sets 3, while "high" throws and ends the whole read.
            string compressionPriority = utils.GetAttribute(element, "CompressionPriority", false);
            if (compressionPriority != null)
            {
                int priority;

                if (Int32.TryParse(compressionPriority, out priority))
                {
                    group.CompressionPriority = priority;
                }
                else
                {
                    throw new Exception(string.Format("{0} is an invalid Compression Priority.  An integer is required.", compressionPriority));
                }
            }
            else
            {
                group.CompressionPriority = 5;
            }

            string helpId = utils.GetAttribute(element, "HelpID", false);

            // The help ID is applied only when the group implementation supports tooltips.
            if (helpId != null && group is IGuiToolTipable)
            {
                (group as IGuiToolTipable).ToolTipId = helpId;
            }

            HandleVisibility(element, utils, group);
            HandleSensitivity(element, utils, group);
            // Children are read with the raw name (spaces kept) and the group's Ref. The adapter
            // sends every control built below this group into it.
            ReadChildNodes(element, utils, assy, name, refName, new RibbonGroupControlAdapter(group));

            tab.AddGroup(group);
        }

        /// <summary>
        /// Passes each element child of a container to the ToolReader registered for its name,
        /// together with the adapter that places the finished control. Layout, ButtonGroup and Menu
        /// readers call back into this method, so it recurses once for each level of nesting.
        /// </summary>
        private void ReadChildNodes(XmlNode element, IGAMLUtils utils, Assembly assy, string name, string refName, ControlAdapter control)
        {
            XmlNodeList nodeList = element.SelectNodes("*");
            foreach (XmlNode node in nodeList)
            {
                ToolReader reader = null;
                // A child whose name has no registered reader produces no control and raises no
                // error.
                if (_tools.TryGetValue(node.Name, out reader))
                {
                    reader.ReadElement(node, utils, control, assy);
                }
                else
                {
                    StringBuilder builder = new StringBuilder();

                    if (name != null)
                    {
                        builder.Append(name);
                    }

                    if (refName != null)
                    {
                        builder.Append(":");
                        builder.Append(refName);
                    }

                    if (builder.Length == 0)
                    {
                        builder.Append("<unknown Tab>");
                    }
                }
            }
        }

        /// <summary>
        /// When GetClassPath resolves a source and a path, visibility is bound. Otherwise the raw
        /// text is compared with "true", ignoring case: "TRUE" shows the control, and "yes" or "1"
        /// hide it. A missing attribute leaves visibility as it is.
        /// </summary>
        private void HandleVisibility( XmlNode node, IGAMLUtils utils, IGuiControl control )
        {
            string vis = utils.GetAttribute(node, "Visibility", false);
            if (vis != null)
            {
                object o = null;
                String path = null;

                GetClassPath(vis, out o, out path);
                if (o != null && path != null)
                {
                    control.BindVisibility(o, path);
                }
                else
                {
                    control.IsVisible = vis.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
            }
        }

        /// <summary>
        /// Follows the same rule as HandleVisibility, but reads the Sensitivity attribute and
        /// drives the enabled state through BindEnabled or IsEnabled.
        /// </summary>
        private void HandleSensitivity( XmlNode node, IGAMLUtils utils, IGuiControl control )
        {
            string vis = utils.GetAttribute(node, "Sensitivity", false);
            if (vis != null)
            {
                object o = null;
                String path = null;

                GetClassPath(vis, out o, out path);
                if (o != null && path != null)
                {
                    control.BindEnabled(o, path);
                }
                else
                {
                    control.IsEnabled = vis.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                }
            }
        }

        #region Nested Classes

        /// <summary>
        /// Gives tool readers one way to add a finished control, whether the container is a ribbon
        /// group, a layout or a menu.
        /// </summary>
        private abstract class ControlAdapter
        {
			public abstract void AddControl(IGuiControl control);
        }

        private class RibbonGroupControlAdapter : ControlAdapter
        {
            private IGuiTabGroup _group;

            public RibbonGroupControlAdapter( IGuiTabGroup group )
            {
                _group = group;
            }

			public override void AddControl(IGuiControl control)
			{
				_group.AddControl(control);
			}
        }

        /// <summary>
        /// Used by both ButtonGroupToolReader and LayoutToolReader, since each of them adds its
        /// children to an IGuiControlLayout.
        /// </summary>
        private class ButtonGroupAdapter : ControlAdapter
        {
            private IGuiControlLayout _layout;
            
            public ButtonGroupAdapter( IGuiControlLayout layout )
            {
                _layout = layout;
            }

			public override void AddControl(IGuiControl control)
			{
                _layout.AddControl(control);
			}
        }

        private class MenuToolControlAdapter : ControlAdapter
        {
			/// <summary>
			/// Kept internal so GalleryToolReader can make the menu the parent of a gallery placed
			/// inside it.
			/// </summary>
			internal IGuiMenu _menu;

			public MenuToolControlAdapter(IGuiMenu menu)
            {
                _menu = menu;
            }

			public override void AddControl(IGuiControl control)
			{
                _menu.AddControl(control);
			}
        }

        /// <summary>
        /// Base class for every reader in _tools. A subclass builds its control in AddElement and
        /// assigns it to Control, and ReadElement then applies the shared attributes and adds it.
        /// If Control is left null, nothing is added.
        /// </summary>
        private abstract class ToolReader
        {
            /// <summary>
            /// These hold values only while ReadElement runs. The subclasses' SetText and SetImage
            /// callbacks read them through the utils and assy properties, so those callbacks must
            /// run inside AddElement.
            /// </summary>
            private IGAMLUtils _utils;
            private Assembly _assy;
            private IGuiControl _control;
            private GAMLTabsReader _tabReader;

            /// <summary>
            /// A Binding receives the resolved source and path; a SetValue receives the raw
            /// attribute text when it does not resolve.
            /// </summary>
            protected delegate void Binding(object source, string path);
            protected delegate void SetValue(string value);

            protected IGAMLUtils utils { get { return _utils; } }
            protected Assembly assy { get { return _assy; } }
            protected IGuiControl Control
            {
                get
                {
                    return _control;
                }

                set
                {
                    _control = value;
                }
            }

            protected GAMLTabsReader TabsReader
            {
                get
                {
                    return _tabReader;
                }
            }
                      
            public ToolReader( GAMLTabsReader tabReader)
            {
                _tabReader = tabReader;
            }

            /// <summary>
            /// The steps run in a fixed order: AddElement builds the control, then visibility,
            /// sensitivity and size are set, then the control is added to the container, and
            /// finally the tooltip and key tip are set.
            /// </summary>
            public void ReadElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _utils = utils;
                _assy = assy;
                AddElement(element, utils, group, assy);
                if (Control != null)
                {
                    TabsReader.HandleVisibility(element, utils, Control);
                    TabsReader.HandleSensitivity(element, utils, Control);
                                 
                    string size = utils.GetAttribute(element, "Size", false);
                    // Size is compared exactly, with case. Only "Large" and "ImageOnly" are
                    // recognised; anything else, including "large" or a missing attribute, gives
                    // Normal.
                    if (size == "Large")
                    {
                        Control.Size = ControlSize.Large;
                    }
                    else if (size == "ImageOnly")
                    {
                        Control.Size = ControlSize.ImageOnly;
                    }
                    else
                    {
                        Control.Size = ControlSize.Normal;
                    }

					group.AddControl(Control);

                    string helpId = utils.GetAttribute(element, "HelpID", false);
                    if (helpId != null )
                    {
                        if (Control is IGuiToolTipable)
                        {
                            (Control as IGuiToolTipable).ToolTipId = helpId;
                        }
                    }

                    string keyTipValue = utils.GetAttribute(element, "KeyTip", false);
                    if (keyTipValue != null)
                    {
                        IGuiKeyTipable tipableControl = Control as IGuiKeyTipable;
                        if (tipableControl != null)
                        {
                            tipableControl.KeyTip = keyTipValue;
                        }
                    }
                }

                // The state is cleared after every element. When a reader is re-entered for a
                // nested element, the inner call leaves Control, utils and assy null. Recursive
                // readers therefore restore Control from a local before returning.
                Control = null;
                _utils = null;
                _assy = null;
            }

            protected abstract void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy);

            /// <summary>
            /// Resolves the value through GetClassPath and binds it when both a source and a path
            /// come back. Otherwise the raw text goes to the setter: for example, unresolved button
            /// text goes to SetText, which translates it with i18n.
            /// </summary>
            protected void HandleValue( string name, Binding bind, SetValue setValue )
            {
                object obj = null;
                string path = null;

                TabsReader.GetClassPath(name, out obj, out path);

                if (obj != null && path != null)
                {
                    bind(obj, path);
                }
                else
                {
                    setValue(name);
                }
            }
        }

        private class ButtonToolReader : ToolReader
        {
            private IGuiButton _button;

            public ButtonToolReader( GAMLTabsReader reader )
                : base( reader )
            {

            }

            private void SetText(string text)
            {
                _button.Text = utils.i18n(text);
            }

            private void SetImage(object value)
            {
                _button.Image = utils.GetImage(value as string, assy);
            }

            /// <summary>
            /// Any literal Clicked value throws, because clicks can only be bound. The message
            /// points to a missing "@" prefix.
            /// </summary>
            private void SetClick(string value)
            {
                throw new Exception(string.Format("Click events on buttons must be bound. {0} is an invalid syntax. Are you missing a \"@\"?", value));
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                // Name is required unless a licensed Ref provides the fallback name.
                bool needName = true;
                _button = Svc<IGuiButton>.Value;
                Control = _button;

                string refName = utils.GetAttribute(element, "Ref", false);
                if (refName != null)
                {
                    // A Ref without a license drops the button. Control is cleared before
                    // returning, so the base ReadElement skips all shared attributes and adds
                    // nothing.
                    if (TabsReader._commandFactory.hasLicenseFor(refName))
                    {
                        _button.Command = refName;
                        needName = false;
                    }
                    else
                    {
                        Control = null;
                        _button = null;
                        return;
                    }
                }

                string i18nText = utils.GetAttribute(element, "i18n_Text", false);
                if (i18nText != null)
                {
                    HandleValue(i18nText, new Binding(_button.BindText), new SetValue(SetText));
                }
                
                // With a licensed Ref, a missing Name falls back to the Ref. For example, Ref
                // "Save" without a Name gives Name and Id "Save".
                string name = utils.GetAttribute(element, "Name", needName);

                if (name == null)
                {
                    name = refName;
                }

                name = name.Replace(' ', '_');
                _button.Name = name;

                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    HandleValue(image, new Binding(_button.BindImage), new SetValue(SetImage));
                }

                string click = utils.GetAttribute(element, "Clicked", false);
                if (click != null)
                {
                    HandleValue(click,new Binding(_button.BindClick), new SetValue( SetClick));
                }

                // Id joins the name and ExtraCmdString with no separator. For example, Name "Zoom"
                // and ExtraCmdString "In" give Id "ZoomIn", so buttons that share a command can
                // still have different Ids.
                string extraCmdText = utils.GetAttribute(element, "ExtraCmdString", false);
                if (extraCmdText != null)
                {
                    _button.ExtraCmdText = extraCmdText;
                    _button.Id = name + extraCmdText;
                }
                else
                {
                    _button.Id = name;
                }

                // Parameter must convert to Int32. "12" sets 12, while "abc" or an out-of-range
                // number is rethrown as an exception that names the button.
                string parameter = utils.GetAttribute(element, "Parameter", false);
                if (parameter != null)
                {
                    try
                    {
                        int i = Convert.ToInt32(parameter);
                        _button.Parameter = i;
                    }
                    catch (Exception)
                    {
                        throw new Exception(string.Format("Invalid int for Parameter for {0}", name));
                    }
                }

                // Only the reader's field is cleared. Control still refers to the button so the
                // base ReadElement can finish it.
                _button = null;
            }
        }

        private class CheckboxToolReader : ToolReader
        {
            private IGuiCheckBox _cb;

            public CheckboxToolReader( GAMLTabsReader reader )
                : base( reader )
            {

            }

            private void SetText(string text)
            {
                _cb.Text = utils.i18n(text);
            }

            private void SetImage(string imgRef)
            {
                _cb.Image = utils.GetImage(imgRef, assy);
            }

            private void SetCheck(string check)
            {
                // A literal Checked value counts as checked only when it equals "true", ignoring
                // case.
                _cb.Checked = check.Equals("true", StringComparison.InvariantCultureIgnoreCase);
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                // Name is required. Its spaces become underscores, and the converted value is used
                // for both Name and Id.
                string name = utils.GetAttribute(element, "Name", true);
                name = name.Replace(' ', '_');
                _cb = Svc<IGuiCheckBox>.Value;
                Control = _cb;
                _cb.Name = name;
                _cb.Id = name;

                string i18nText = utils.GetAttribute(element, "i18n_Text", false);
                if (i18nText != null)
                {
                    HandleValue(i18nText, new Binding(_cb.BindText), new SetValue(SetText));
                }

                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    HandleValue(image, new Binding(_cb.BindImage), new SetValue(SetImage));
                }

                string check = utils.GetAttribute( element, "Checked", false);
                if (check != null)
                {
                    HandleValue(check, new Binding(_cb.BindChecked), new SetValue(SetCheck));
                }

                _cb = null;
            }

          
        }

        private class ButtonGroupToolReader : ToolReader
        {
            private IGuiControlLayout _layout;
            
            public ButtonGroupToolReader( GAMLTabsReader reader )
                : base( reader )
            {
            }

            /// <summary>
            /// Builds a ButtonGroup-type layout and reads its child elements into it recursively.
            /// </summary>
            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _layout = new ControlLayoutProxy();
                _layout.Type = ControlLayoutType.ButtonGroup;
                Control = _layout;
                string refName = utils.GetAttribute(element, "Ref", false);

                // The layout is kept in a local because a nested ButtonGroup re-enters this reader
                // and clears _layout and Control. Control is reassigned afterwards so the base
                // ReadElement adds this layout.
                IGuiControlLayout layout = _layout;
                TabsReader.ReadChildNodes(element, utils, assy, null, refName, new ButtonGroupAdapter(layout));
                Control = layout;

                _layout = null;
            }
        }

        private class LayoutToolReader : ToolReader
        {
            private IGuiControlLayout _layout;

            public LayoutToolReader( GAMLTabsReader reader )
                : base( reader )
            {
            }

            /// <summary>
            /// Type accepts "Vertical" or "Horizontal", matched with case, and defaults to Vertical
            /// when missing. Any other value throws with the Ref and the bad type in the message.
            /// </summary>
            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _layout = new ControlLayoutProxy();
                Control = _layout;
                string refName = utils.GetAttribute(element, "Ref", false);
                string type = utils.GetAttribute(element, "Type", false);

                if (type != null)
                {
                    switch ( type )
                    {
                        case "Vertical":
                            _layout.Type = ControlLayoutType.Vertical;
                            break;

                        case "Horizontal":
                            _layout.Type = ControlLayoutType.Horizontal;
                            break;

                        default:
                            throw new Exception(string.Format("Error Parsing layout {0}.  Invalid type {1}", refName, type));
                    }
                }
                else
                {
                    _layout.Type = ControlLayoutType.Vertical;
                }

                // The same local-and-restore pattern as ButtonGroupToolReader protects the layout
                // from a nested Layout element re-entering this reader.
                IGuiControlLayout layout = _layout;
                TabsReader.ReadChildNodes(element, utils, assy, null, refName, new ButtonGroupAdapter(layout));
                Control = layout;

                _layout = null;
            }
        }

        private class MenuToolReader : ToolReader
        {
            private IGuiMenu _menu;

            public MenuToolReader( GAMLTabsReader reader )
                : base( reader )
            {
            }

            private void SetText(string text)
            {
                _menu.Text = utils.i18n(text);
            }

            private void SetImage(string imgRef)
            {
                _menu.Image = utils.GetImage(imgRef, assy);
            }

            private void SetIndex(string index)
            {
                // Int32.Parse throws FormatException for a non-numeric literal Selected value.
                _menu.SelectedItem = Int32.Parse(index);
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter adapter, Assembly assy)
            {
                _menu = Svc<IGuiMenu>.Value;
                Control = _menu;
                string type = utils.GetAttribute(element, "Type", false);

                // The Type attribute is passed straight through, as null when it is absent.
                _menu.ButtonType = type;

                string i18nText = utils.GetAttribute(element, "i18n_Text", false);
                if (i18nText != null)
                {
                    HandleValue(i18nText, new Binding(_menu.BindText), new SetValue(SetText));
                }

                string refName = utils.GetAttribute(element, "Ref", false);
                if (refName != null)
                {
                    _menu.Command = refName;
                }

                // Name falls back to Ref, and a menu with neither throws. Name gets underscores
                // while Id keeps the raw value.
                string name = utils.GetAttribute(element, "Name", false);
                if (name == null)
                {
                    if (refName != null)
                    {
                        name = refName;
                    }
                    else
                    {
                        throw new Exception("Menu must either have a name or a reference");
                    }
                }
                _menu.Name = name.Replace(' ', '_');
                _menu.Id = name;

                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    HandleValue(image, new Binding(_menu.BindImage), new SetValue(SetImage));
                }

                // Nested Menu elements re-enter this reader and set _menu and Control to null, so
                // both are restored from the local. Selected and Content are applied after the
                // children have been read.
                IGuiMenu menu = _menu;
                // The i18n_Text value is passed as the name argument, and the Ref as the refName
                // argument.
                TabsReader.ReadChildNodes(element, utils, assy, i18nText, refName, new MenuToolControlAdapter(menu));
                _menu = menu;
                Control = menu;

                string index = utils.GetAttribute(element, "Selected", false);
                if (index != null)
                {
                    HandleValue(index, new Binding(_menu.BindSelectedItem), new SetValue(SetIndex));
                }

                string content = utils.GetAttribute(element, "Content", false);

                if (content != null)
                {
                    object obj = null;
                    string path = null;

                    // Content has no literal fallback; whatever GetClassPath returns is passed to
                    // BindItemSource.
                    TabsReader.GetClassPath(content, out obj, out path);

                    _menu.BindItemSource(obj, path);
                }

                // When the underlying control is an Infragistics MenuTool, its Opened and Closed
                // events are wired to the ribbon proxy's popup handlers. This relies on the
                // IGuiRibbon service being a RibbonProxy.
                MenuTool tool = _menu.Control as MenuTool;

                if (tool != null)
                {
                    var proxy = Svc<IGuiRibbon>.Value as RibbonProxy;
                    tool.Opened += new RoutedEventHandler(proxy.PopupOpened);
                    tool.Closed += new RoutedEventHandler(proxy.PopupClosed);
                }

                _menu = null;
            }
        }

        private class CombBoxToolReader : ToolReader
        {
            private IGuiComboBox _combo;

            public CombBoxToolReader( GAMLTabsReader reader )
                : base( reader )
            {
            }

            private void SetSelected(string selected)
            {
                // A literal "2" sets Selected to 2, while a non-numeric value throws
                // FormatException from Convert.ToInt32.
                int i = Convert.ToInt32(selected);
                _combo.Selected = i;
            }

            private void SetItems( string itemString )
            {
                // Splits on commas only and keeps spaces and empty entries, so "A, B,,C" gives
                // "A", " B", "" and "C".
                string[] itemArray = itemString.Split(new char[] { ',' });
                List<string> items = new List<string>();

                foreach (string item in itemArray)
                {
                    items.Add(item);
                }

                _combo.Items = items;
            }

            private void SetText(string text)
            {
                _combo.Text = utils.i18n(text);
            }

            private void SetCaption(string caption)
            {
                _combo.Caption = utils.i18n(caption);
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _combo = Svc<IGuiComboBox>.Value;
                Control = _combo;

                // Name is required and is used unchanged for both Name and Id; spaces are not
                // replaced here.
                string name = utils.GetAttribute(element, "Name", true);
                _combo.Name = name;
                _combo.Id = name;

                string selected = utils.GetAttribute(element, "SelectedItem", false);
                if (selected != null)
                {
                    HandleValue(selected, new Binding(_combo.BindSelected), new SetValue(SetSelected));
                }

                string items = utils.GetAttribute(element, "Items", false);
                if (items != null)
                {
                    HandleValue(items, new Binding(_combo.BindItems), new SetValue(SetItems));
                }

                string editable = utils.GetAttribute(element, "Editable", false);
                // Only "true", ignoring case, makes the combo editable. Any other value, or a
                // missing attribute, sets IsEditable to false.
                if (editable != null && editable.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                {
                    _combo.IsEditable = true;
                }
                else
                {
                    _combo.IsEditable = false;
                }

                // The editable text comes from i18n_Text_Text and is read only for editable
                // combos. i18n_Text always sets the caption.
                if (_combo.IsEditable)
                {
                    string text = utils.GetAttribute(element, "i18n_Text_Text", false);
                    if (text != null)
                    {
                        HandleValue(text, new Binding(_combo.BindText), new SetValue(SetText));
                    }
                }

                string caption = utils.GetAttribute(element, "i18n_Text", false);
                if (caption != null)
                {
                    HandleValue(caption, new Binding(_combo.BindCaption), new SetValue(SetCaption));
                }

                _combo = null;
            }
        }

        private class RadioToolReader : ToolReader
        {
            private IGuiRadio _button;

            public RadioToolReader( GAMLTabsReader reader )
                : base( reader )
            {

            }

            private void SetText(string text)
            {
                _button.Text = utils.i18n(text);
            }

            private void SetImage(string imgRef)
            {
                _button.Image = utils.GetImage(imgRef, assy);
            }

            private void SetChecked(string @checked)
            {
                _button.Checked = @checked.Equals("true", StringComparison.InvariantCultureIgnoreCase);
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _button = Svc<IGuiRadio>.Value;
                Control = _button;

                string refName = utils.GetAttribute(element, "Ref", false);
                if (refName != null)
                {
                    // As in ButtonToolReader, a Ref without a license clears Control and returns,
                    // so no radio is added.
                    if (TabsReader._commandFactory.hasLicenseFor(refName))
                    {
                        _button.Command = refName;
                    }
                    else
                    {
                        //Invalid license. Don't add a button.
                        Control = null;
                        _button = null;
                        return;
                    }
                }

                string i18nText = utils.GetAttribute(element, "i18n_Text", false);
                if (i18nText != null)
                {
                    HandleValue(i18nText, new Binding(_button.BindText), new SetValue(SetText));
                }

                // Name falls back to Ref, and a radio with neither throws. Because the license
                // check runs first, an unlicensed Ref returns before this point is reached.
                string name = utils.GetAttribute(element, "Name", false);
                if (name == null && refName != null)
                {
                    name = refName;
                }
                else if (name == null)
                {
                    throw new Exception("Radio Button must have either a \"Name\" or a \"Ref\" attribute");
                }

                name = name.Replace(' ', '_');
                _button.Name = name;

                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    HandleValue(image, new Binding(_button.BindImage), new SetValue(SetImage));
                }

                string check = utils.GetAttribute( element, "Checked", false);
                if (check != null)
                {
                    HandleValue(check, new Binding(_button.BindChecked), new SetValue(SetChecked));
                }

                // Group is required and sets GroupName on the radio.
                string groupName = utils.GetAttribute(element, "Group", true);
                _button.GroupName = groupName;

                _button = null;
            }
        }

        private class LabelToolReader : ToolReader
        {
            private IGuiLabel _label;

            public LabelToolReader( GAMLTabsReader reader )
                : base( reader )
            {

            }

            private void SetText(string text)
            {
                _label.Text = utils.i18n(text);
            }

            private void SetImage(string imgRef)
            {
                _label.Image = utils.GetImage(imgRef, assy);
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                // Name is required and is stored unchanged; labels get no Id.
                string name = utils.GetAttribute(element, "Name", true);
                string i18nText = utils.GetAttribute(element, "i18n_Text", false);
                string image = utils.GetAttribute(element, "Image", false);

                _label = Svc<IGuiLabel>.Value;
                Control = _label;

                _label.Name = name;

                if (i18nText != null)
                {
                    HandleValue(i18nText, new Binding(_label.BindText), new SetValue(SetText));
                }

                if (image != null)
                {
                    HandleValue(image, new Binding(_label.BindImage), new SetValue(SetImage));
                }

                _label = null;
            }
        }

        private class TextEditorToolReader : ToolReader
        {
            private IGuiEditor _editor;

            public TextEditorToolReader( GAMLTabsReader reader )
                : base( reader )
            {
            }

            private void SetImage(string imgRef)
            {
                _editor.Image = utils.GetImage(imgRef, assy);
            }

            private void SetCaption(string caption)
            {
                _editor.Caption = utils.i18n(caption);
            }

            /// <summary>
            /// Editor text is stored exactly as given, while its caption goes through i18n.
            /// </summary>
            private void SetText(string text)
            {
                _editor.Text = text;
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                // Name is required and stored unchanged; editors get no Id.
                string name = utils.GetAttribute(element, "Name", true);
                _editor = Svc<IGuiEditor>.Value;
                Control = _editor;
                _editor.Name = name;

                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    HandleValue(image, new Binding(_editor.BindImage), new SetValue(SetImage));
                }

                string caption = utils.GetAttribute(element, "i18n_Text", false);
                if (caption != null)
                {
                    HandleValue(caption, new Binding(_editor.BindCaption), new SetValue(SetCaption));
                }

                string text = utils.GetAttribute(element, "Text", false);
                if (text != null)
                {
                     HandleValue(text, new Binding(_editor.BindText), new SetValue(SetText));
                }

                _editor = null;
            }

        }

        private class ToggleButtonToolReader : ToolReader
        {
            private IGuiToggleButton _button;

            public ToggleButtonToolReader( GAMLTabsReader reader )
                : base( reader )
            {
            }

            private void SetText(string text)
            {
                _button.Text = utils.i18n(text);
            }

            private void SetImage(string imgRef)
            {
                _button.Image = utils.GetImage(imgRef, assy);
            }

            private void SetChecked(string @checked)
            {
                _button.Checked = @checked.Equals("true", StringComparison.InvariantCultureIgnoreCase);
            }

            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _button = Svc<IGuiToggleButton>.Value;
                Control = _button;
                string name = utils.GetAttribute(element, "Name", false);
                string refName = utils.GetAttribute(element, "Ref", false);
                // Name falls back to Ref, and a toggle with neither throws. The Ref is assigned as
                // the command without any license check.
                if (name == null && refName != null)
                {
                    name = refName;
                }

                if (name == null)
                {
                    throw new Exception("Toggle button must either have a name or a command reference");
                }

                name = name.Replace(' ', '_');
                _button.Name = name;

                if (refName != null)
                {
                    _button.Command = refName;
                }

                string i18nText = utils.GetAttribute(element, "i18n_Text", false);
                if (i18nText != null)
                {
                    HandleValue(i18nText, new Binding(_button.BindText), new SetValue(SetText));
                }

                string image = utils.GetAttribute(element, "Image", false);
                if (image != null)
                {
                    HandleValue(image, new Binding(_button.BindImage), new SetValue(SetImage));
                }

                string check = utils.GetAttribute( element, "Checked", false);
                if (check != null)
                {
                    HandleValue(check, new Binding(_button.BindChecked), new SetValue(SetChecked));
                }

                string uncheckRef = utils.GetAttribute(element, "UnCheckRef", false);
                if (uncheckRef != null)
                {
                    // UnCheckRef is stored as a second command name, separate from the Ref
                    // command.
                    _button.UncheckCommand = uncheckRef;
                }

                string extraCmdText = utils.GetAttribute(element, "ExtraCmdString", false);
                if (extraCmdText != null)
                {
                    _button.ExtraCmdText = extraCmdText;
                    // Builds the Id the same way as ButtonToolReader: the name followed directly
                    // by ExtraCmdString.
                    _button.Id = name + extraCmdText;
                }
                else
                {
                    _button.Id = name;
                }

                _button = null;
            }
        }

        private class GalleryToolReader : ToolReader
        {
            IGuiGallery _gallery;

            public GalleryToolReader(GAMLTabsReader reader)
                : base(reader)
            {

            }

            private void SetText(string text)
            {
                _gallery.Text = utils.i18n(text);
            }

            private void SetImage(object value)
            {
                _gallery.Image = utils.GetImage(value as string, assy);
            }

            /// <summary>
            /// Control is never assigned here, so the base ReadElement applies no shared attributes
            /// and does not add the gallery through the adapter. Instead, the gallery reads its own
            /// element and is registered with IGalleryService under its name at the end.
            /// </summary>
            protected override void AddElement(XmlNode element, IGAMLUtils utils, ControlAdapter group, Assembly assy)
            {
                _gallery = Svc<IGuiGallery>.Value;
                // When the gallery is being added inside a Menu, that menu is set as its parent
                // before it reads its own element.
                MenuToolControlAdapter menuAdapter = group as MenuToolControlAdapter;
                
                if (menuAdapter != null)
                {
                    (_gallery as IParentable).Parent = menuAdapter._menu;
                }
                
                (_gallery as IGAMLElementReader).ReadElement(element, utils, assy);

                string galleryHandler = _gallery.GalleryHandler;
                // The GalleryHandler value must be a key in _objects, which exists only during the
                // outer ReadElement; the indexer throws KeyNotFoundException for a missing key. An
                // object that is not an IGalleryHandler means no click handler is wired.
                IGalleryHandler handler = TabsReader._objects[galleryHandler] as IGalleryHandler;

                if (handler != null)
                {
                    _gallery.OnGalleryToolClicked += new GalleryToolClicked(handler.OnGalleryToolClicked);
                }

                // Added so it makes it easier to Update the gallery to set the images.
                Svc<IGalleryService>.Value[_gallery.Name] = _gallery;
            }
        }
        #endregion
    }
}
