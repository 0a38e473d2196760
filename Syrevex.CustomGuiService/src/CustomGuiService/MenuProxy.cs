/*
 * Adapts an Infragistics ribbon MenuTool to the IGuiMenu interface, with menu behaviour chosen per
 * kind. Setting ButtonType must come first, because it creates the MenuTool and an IMenuSupport
 * strategy that most other members rely on. Child controls pass through AddControl/RemoveControl
 * into both the _controls list and the menu's Items, and the strategy is told about the first and
 * every later addition. Children can also be built by reflection from a bound list of descriptor
 * objects, which is re-read each time the menu opens while cached entries are kept. State-type
 * menus bind their selected index both ways to an int property, using a flag so the echo of their
 * own write is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Infragistics.Collections;
using System.Collections;

namespace Syrevex.CustomGuiService
{
    class MenuProxy : TipableControlProxy, IGuiMenu
    {
        /// <summary>
        /// Created only by the ButtonType setter; every member that dereferences it needs
        /// ButtonType to be set first.
        /// </summary>
        private MenuTool _menu = null;
        /// <summary>
        /// Becomes true after the first successful Populate, after which descriptors marked Cached
        /// are not rebuilt.
        /// </summary>
        bool _initialized = false;
        string _menuType = null;
        object _clickSource = null;
        string _clickPath = null;
        IMenuSupport _menuSupport = null;
        IList<IGuiControl> _controls = new List<IGuiControl>();
        /// <summary>
        /// Flags kept by index next to _controls for Populate-built items, telling ClearControls
        /// which controls survive a repopulation.
        /// </summary>
        IList<Boolean> _cached = new List<bool>();

        /// <summary>
        /// Gives the support classes access to the base tooltip id; the overridden ToolTipId routes
        /// through _menuSupport, so going through it from there would loop.
        /// </summary>
        protected string BaseToolTipId
        {
            get { return base.ToolTipId; }
            set { base.ToolTipId = value; }
        }

        void _menu_Click(object sender, RoutedEventArgs e)
        {
            // Calls the bound method by name through reflection with no arguments; nothing happens
            // until BindClick has supplied both a source and a method name.
            if (_clickSource != null && _clickPath != null)
                _clickSource.GetType().InvokeMember(_clickPath, System.Reflection.BindingFlags.InvokeMethod, null, _clickSource, null);     
        }

        public string ButtonType
        {
            get { return _menuType; }
            set 
            {
                _menuType = value;
                // "ButtonStack" gives a split button with standard behaviour; the sticky, state
                // and toggle kinds use state-menu classes whose SelectionChanged feeds the bound
                // selection; any other value gives a plain default menu.
                if (value == "ButtonStack")
                {
                    _menu = new MenuTool();
                    _menu.ButtonType = Infragistics.Windows.Ribbon.MenuToolButtonType.Split;
                    _menuSupport = new StandardMenuSupport(_menu, this);
                }
                else if (value == "StickyStack")
                {
                    _menu = new StickyMenu();
                    (_menu as StickyMenu).SelectionChanged += MenuProxy_SelectionChanged;
                    _menuSupport = new StickyMenuSupport(_menu as StickyMenu, this);
                }
                else if (value == "StickyState")
                {
                    _menu = new StateMenu();
                    (_menu as StateMenu).SelectionChanged += MenuProxy_SelectionChanged;
                    _menuSupport = new StateMenuSupport(_menu as StateMenu, this);
                }
                else if (value == "ToggleStack")
                {
                    _menu = new ToggleMenu();
                    (_menu as StateMenu).SelectionChanged += MenuProxy_SelectionChanged;
                    _menuSupport = new ToggleMenuSupport(_menu as ToggleMenu, this);
                }
                else
                {
                    _menu = new MenuTool();
                    _menu.ButtonType = Infragistics.Windows.Ribbon.MenuToolButtonType.Default;
                    _menuSupport = new StandardMenuSupport(_menu, this);
                }

                // These handlers are attached to whichever menu was just created, so setting
                // ButtonType again creates a new menu and wires that one too.
                _menu.Opening += _menu_Opening;
                _menu.Closed += _menu_Closed;
                Control = _menu;
                _menu.Click += _menu_Click;
            }
        }

        void _menu_Closed(object sender, RoutedEventArgs e)
        {
            if (MenuClosing != null)
                MenuClosing(this, e);
        }

        void _menu_Opening(object sender, Infragistics.Windows.Ribbon.Events.ToolOpeningEventArgs e)
        {
            if (MenuOpening != null)
                MenuOpening(this, e);
        }
       
        /// <summary>
        /// Set while this class writes the bound selection property, so npc_PropertyChanged skips
        /// the PropertyChanged raised by that write.
        /// </summary>
        bool _recursiveCall = false;

        string _selectedPath = null;
        object _selectedObject = null;

        void MenuProxy_SelectionChanged(object sender, SelectedEventArgs e)
        {
            if (_selectedObject != null)
            {
                // Writes the newly selected value back to the bound source property found by name;
                // without a BindSelectedItem call, _selectedObject is null and nothing is written.
                var pInfo = _selectedObject.GetType().GetProperty(_selectedPath);
                if (pInfo != null)
                {
                    _recursiveCall = true;
                    pInfo.SetValue(_selectedObject, e.Value, null);
                    _recursiveCall = false;
                }
            }
        }

        public int SelectedItem
        {
            get { return _menuSupport.SelectedItem; }
            set { _menuSupport.SelectedItem = value; }
        }

        public override string ToolTipId
        {
            get { return _menuSupport.ToolTipId; }
            set { _menuSupport.ToolTipId = value; }
        }

        /// <summary>
        /// Only the state-type strategies accept this; the standard strategy throws.
        /// </summary>
        public void BindSelectedItem(object source, string path)
        {
            _menuSupport.BindSelectedItem(source, path);
        }

        bool _firstControl = true;

        string _itemsPath = null;
        object _itemsSource = null;
        public void BindItemSource(object source, string path)
        {
            // The source and path are kept so Populate can re-read the descriptor list later.
            _itemsPath = path;
            _itemsSource = source;
            Populate();
            // Each opening of the menu repopulates, so changes to the source list appear the next
            // time it is shown.
            MenuOpening += new MenuEvent(MenuProxy_MenuOpening);
        }
        private void ClearControls()
        {
            int i = 0;
            // The index advances only when a control is kept, because RemoveControl shrinks
            // _controls and _cached shifts down with RemoveAt. With flags [true, false, true],
            // index 1 is removed and the list becomes the first and third controls.
            while (i < _controls.Count)
            {
                if (!_cached[i])
                {
                    RemoveControl(_controls[i]);
                    _cached.RemoveAt(i);
                }
                else
                    i++;
            }
        }
        private void Populate()
        {
            try
            {
                if (_itemsSource != null && _itemsPath != null)
                {
                    // Non-cached controls from the previous pass are dropped first, so only they
                    // are rebuilt below.
                    ClearControls();
                    var pInfo = _itemsSource.GetType().GetProperty(_itemsPath);
                    //If is not initialized that is the first time to go here. Cached items are only built then.

                    List<object> controlDesc = pInfo.GetValue(_itemsSource, null) as List<object>;
                    // Each descriptor is read by reflection and must expose Cached, Text, Ref,
                    // HelpId and Parameter properties.
                    foreach (var item in controlDesc)
                    {
                        //Type --------------
                        var type = item.GetType();
                        //------ Cached --------
                        pInfo = type.GetProperty("Cached");
                        var isCached = (bool)pInfo.GetValue(item, null);
                        //----- Create control--------
                        if (!(isCached && _initialized))
                        {
                            ButtonProxy proxy = new ButtonProxy();
                            //------ Text --------
                            pInfo = type.GetProperty("Text");
                            proxy.Text = (string)pInfo.GetValue(item, null);
                            //-------- Ref ---------
                            pInfo = type.GetProperty("Ref");
                            proxy.Command = (string)pInfo.GetValue(item, null);
                            //--------- Help ID -------------
                            var toolTipable = proxy as IGuiToolTipable;
                            if (toolTipable != null)
                            {
                                pInfo = type.GetProperty("HelpId");
                                string helpId = (string)pInfo.GetValue(item, null);
                                // A null HelpId leaves the button's default tooltip id unchanged.
                                if (helpId != null)
                                    toolTipable.ToolTipId = helpId;
                            }

                            //--------- Parameter --------
                            pInfo = type.GetProperty("Parameter");
                            proxy.Parameter = (int?)pInfo.GetValue(item, null);

                            AddControl(proxy);
                            // The flag is appended in the same order as the control, keeping the
                            // two lists aligned by index.
                            _cached.Add(isCached);
                        }
                    }

                    // Any exception raised above, such as a missing property or a list of a
                    // different type, is caught by the empty handler below, so _initialized is
                    // then not set and the controls built so far remain.
                    _initialized = true;
                }
            }
            catch
            {
            }
        }

        void MenuProxy_MenuOpening(object sender, RoutedEventArgs e)
        {
            Populate();
        }

        void npc_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_recursiveCall)
                return;

            if (e.PropertyName == _selectedPath)
            {
                // The bound property is read again from the sender and must be an int, which
                // BindSelectedItem checks when the binding is made.
                int val = (int)sender.GetType().GetProperty(_selectedPath).GetValue(sender, null);
                SelectedItem = val;
            }
        }

        public event Clicked OnClicked;

        public string Command
        {
            get
            {
                IGuiCommand existingCommand = _menu.Command as IGuiCommand;
                if (existingCommand != null)
                    return existingCommand.RefName;
                return null;
            }
            set
            {
                // A null value is ignored, leaving any existing command in place.
                if (value != null)
                {
                    IGuiCommand command = _menu.Command as IGuiCommand;
                    if (command == null)
                    {
                        // A command is created through the command factory only when the menu has
                        // none; an existing command is reused and renamed.
                        command = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.UI.WPF.GAMLInterfaces.IGUICommandFactory>.Value.newCommand(value);
                        _menu.Command = command as System.Windows.Input.ICommand;
                    }
                    if (command != null)
                    {
                        command.RefName = value;
                        // An image already on the menu takes priority and is copied to the
                        // command; otherwise the command's image fills the menu.
                        if (_menu.LargeImage != null)
                            command.Image = _menu.LargeImage;
                        else if (command.Image != null)
                            _menu.LargeImage = command.Image;

                        // The command's text is used only when no caption has been set, so an
                        // explicit Text is kept.
                        if (_menu.Caption == null)
                            _menu.Caption = command.Text;
                    }
                    // The command's reference name also becomes the tooltip id, routed through the
                    // current strategy.
                    ToolTipId = value;
                }
            }
        }

        public void BindCommand(object source, string path)
        {
            // The string at the source path is bound to the WPF Command dependency property; the
            // final argument names the binding for SetBinding.
            SetBinding(source, path, typeof(string), System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "Button.BindCommand");
        }

        public System.Windows.Media.ImageSource Image
        {
            get 
            {
                return _menu.LargeImage;
            }
            set 
            {
                // The image is set on both the menu and its command, so the two stay matched.
                _menu.LargeImage = value;
                IGuiCommand command = _menu.Command as IGuiCommand;
                if (command != null)
                {
                    command.Image = value;
                }
            }
        }

        public void BindImage(object source, string path)
        {
            SetBinding(source, path, typeof(System.Windows.Media.ImageSource), MenuTool.LargeImageProperty, "Menu.BindImage");
        }

        public string Text
        {
            get
            {
                return _menu.Caption;
            }
            set
            {
                _menu.Caption = value;
            }
        }

        public void BindText(object source, string path)
        {
            SetBinding(source, path, typeof(string), MenuTool.CaptionProperty, "Menu.BindText");
        }

        public void BindClick(object source, string path)
        {
            _clickSource = source; _clickPath = path;
        }
        public event MenuEvent MenuOpening;
        public event MenuEvent MenuClosing;

        public int? Parameter
        {
            // Parameter and ExtraCmdText read from and write to the menu's command; without a
            // command, reads return null and writes are dropped.
            get
            {
                IGuiCommand command = _menu.Command as IGuiCommand;
                if (command != null)
                    return command.Parameter;
                return null;
            }
            set
            {
                IGuiCommand command = _menu.Command as IGuiCommand;
                if (command != null)
                    command.Parameter = value;
            }
        }

        public string ExtraCmdText
        {
            get
            {
                IGuiCommand command = _menu.Command as IGuiCommand;
                if (command != null)
                    return command.ExtraString;
                return null;
            }
            set
            {
                IGuiCommand command = _menu.Command as IGuiCommand;
                if (command != null)
                    command.ExtraString = value;
            }
        }

        public string Id
        {
            get
            {
                return _menu.Id;
            }
            set
            {
                _menu.Id = value;
            }
        }

        public override IGuiControl Clone()
        {
            // A fresh menu is taken from the component service; ButtonType is copied first because
            // it creates the inner menu the other setters use.
            IGuiMenu newButton = Syrevex.Shared.Core.ComponentServices.Svc<IGuiMenu>.Value;
            newButton.ButtonType = ButtonType;
            newButton.Command = Command;
            newButton.Id = Id;
            newButton.Image = Image;
            newButton.Name = Name;
            newButton.Size = Size;
            newButton.Text = Text;
            newButton.IsEnabled = IsEnabled;
            foreach (IGuiControl ctrl in Controls)
            {
                IGuiControl tempControl = ctrl.Clone();
                // Children whose Clone returns null are skipped; the others get their tooltips
                // copied before being added to the new menu.
                if (tempControl != null)
                {
                    ToolTipCloner.AddToolTips(ctrl, tempControl);
                    newButton.AddControl(tempControl);
                }
            }

            return newButton;
        }

        public void AddControl(IGuiControl control)
        {
            // Goes through TriggerControlAdded, which keeps _controls, the menu Items and the
            // strategy in step.
            TriggerControlAdded(control);
        }

        // Summary:
        //     Removes the specified control from the control container.
        // 
        // Parameters:
        //   control:
        //     Control to be removed from the control container.
        public void RemoveControl(IGuiControl control)
        {
            TriggerControlRemoved(control);
        }

        // Summary:
        //     Removes the control from the control container as specified by the name.
        // 
        // Parameters:
        //   name:
        //     Name of the control to be removed from the control container.
        public void RemoveControl(string name)
        {
            // Removes only the first child with that name; nothing happens if no child matches.
            IGuiControl control = GuiControl(name);
            if (control != null)
                RemoveControl(control);
        }

        public IGuiControl GuiControl(string name)
        {
            foreach (IGuiControl control in _controls)
            {
                if (control.Name == name)
                    return control;
            }
            return null;
        }

        public IList<IGuiControl> Controls
        {
            get
            {
                // A copy is returned, so callers cannot change the internal list through it.
                IList<IGuiControl> newList = new List<IGuiControl>();
                foreach (IGuiControl control in _controls)
                {
                    newList.Add(control);
                }
                return newList;
            }
        }

        public event ControlAdded OnControlAdded;

        public event ControlRemoved OnControlRemoved;

        void TriggerControlAdded(IGuiControl control)
        {
            _controls.Add(control);
            (control as ControlProxy).Parent = this;
            _menu.Items.Add((control as ControlProxy).Control);
            if (OnControlAdded != null)
            {
                ControlAddedEventArgs e = new ControlAddedEventArgs(control);
                OnControlAdded(this, e);
            }
            // The first child after the menu was created or emptied gets the strategy's special
            // handling, such as taking over the caption or command.
            if (_firstControl)
            {
                _menuSupport.HandleFirstControlAdded(control);
                _firstControl = false;
            }

            // Every addition, the first included, then goes to HandleControlAdded.
            _menuSupport.HandleControlAdded(control);
        }

        void TriggerControlRemoved(IGuiControl control)
        {
            _controls.Remove(control);
            (control as ControlProxy).Parent = null;
            _menu.Items.Remove((control as ControlProxy).Control);
            if (OnControlRemoved != null)
            {
                ControlRemovedEventArgs e = new ControlRemovedEventArgs(control);
                OnControlRemoved(this, e);
            }
            // Once the last child is removed, the next one added counts as first again.
            if (_controls.Count == 0)
            {
                _firstControl = true;
            }
        }

        public string KeyTip
        {

            get
            {
                return _menu.KeyTip;
            }
            set
            {
                _menu.KeyTip = value;
            }
        }

        public string HelpCaption
        {
            // The help caption comes from the strategy: the menu text for standard menus, or the
            // selected child's help caption for state menus.
            get
            {
                return _menuSupport.HelpCaption;
            }
        }

        /// <summary>
        /// Strategy for the behaviour that differs between plain menus and selection-keeping state
        /// menus.
        /// </summary>
        private interface IMenuSupport
        {
            int SelectedItem { get; set; }
            string ToolTipId { get; set; }
            string HelpCaption { get; }
            void BindSelectedItem(object source, string path);
            void HandleFirstControlAdded(IGuiControl control);
            void HandleControlAdded(IGuiControl control);
        }

        /// <summary>
        /// Strategy used for "ButtonStack" and default menus, which keep no selection.
        /// </summary>
        private class StandardMenuSupport : IMenuSupport
        {
            private MenuTool _menu = null;
            private MenuProxy _proxy = null;

            public StandardMenuSupport(MenuTool menu, MenuProxy proxy)
            {
                _menu = menu;
                _proxy = proxy;
            }

            public int SelectedItem
            {
                get
                {
                    // Any selection access on a plain menu throws, so callers must know the menu
                    // kind.
                    throw new Exception("Attempt to get the selected item on a non-state menu type.");
                }
                set
                {
                    throw new Exception("Attempt to set the selected item on a non-state menu type.");
                }
            }

            public string ToolTipId
            {
                get { return _proxy.BaseToolTipId; }
                set { _proxy.BaseToolTipId = value; }
            }

            public void BindSelectedItem(object source, string path)
            {
                throw new Exception("Attempt to bind to the selected item on a non-state menu type.");
            }

            public void HandleFirstControlAdded(IGuiControl control)
            {
                // nothing to do here
            }

            public void HandleControlAdded(IGuiControl control)
            {
                // nothing to do here
            }

            public string HelpCaption
            {
                get { return _proxy.Text; }
            }
        }

        /// <summary>
        /// Strategy for menus that keep a selected child; the sticky and toggle kinds derive from
        /// it.
        /// </summary>
        private class StateMenuSupport : IMenuSupport
        {
            protected StateMenu _menu = null;
            protected MenuProxy _proxy = null;

            public StateMenuSupport(StateMenu menu, MenuProxy proxy)
            {
                _menu = menu;
                _proxy = proxy;
            }

            public virtual int SelectedItem
            {
                get { return _menu.SelectedItem; }
                set { _menu.SelectedItem = value; }
            }

            public virtual string ToolTipId
            {
                get 
                {
                    int index = _proxy.SelectedItem;
                    // When a child is selected, its own tooltip id is used, so the tooltip follows
                    // the selection; an index of -1 or an empty menu falls back to the base id.
                    if (index > -1 && _proxy._controls.Count > 0)
                        return (_proxy._controls[index] as IGuiToolTipable).ToolTipId; 
                    else
                        return _proxy.BaseToolTipId;
                }
                set { _proxy.BaseToolTipId = value; }
            }

            public virtual void BindSelectedItem(object source, string path)
            {
                var npc = source as System.ComponentModel.INotifyPropertyChanged;
                // A source without INotifyPropertyChanged is ignored and no binding is made.
                if (npc != null)
                {
                    var pInfo = npc.GetType().GetProperty(path);
                    if (pInfo == null)
                        throw new Exception("Invalid path name in StateMenu.BinSelectedItem. Path was " + path);
                    // Only int properties are accepted, because npc_PropertyChanged casts the
                    // value to int.
                    if (pInfo.PropertyType != typeof(int))
                        throw new Exception("Type of path: " + path + " is not an integer");
                    _proxy._selectedPath = path;
                    _proxy._selectedObject = source;
                    npc.PropertyChanged += _proxy.npc_PropertyChanged;
                    // Calling the handler once right away pushes the current source value into the
                    // menu before any change happens.
                    _proxy.npc_PropertyChanged(source, new System.ComponentModel.PropertyChangedEventArgs(path));                
                }
            }

            public virtual void HandleFirstControlAdded(IGuiControl control)
            {
                var button = control as IGuiButton;
                // A menu without a caption takes the first button's caption and image, and
                // UpadteCaption is turned on.
                if (_proxy._menu.Caption == null)
                {
                    if (button != null)
                    {
                        _menu.Caption = button.Text;
                        _menu.LargeImage = button.Image;

                    }
                    _menu.UpadteCaption = true;
                }
                // The first child's tooltip is copied to the menu whether or not the caption was
                // taken, so the first control needs to be an IGuiButton.
                _menu.ToolTip = button.Control.ToolTip;
            }

            public virtual void HandleControlAdded(IGuiControl control)
            {
                // nothing to do here                
            }

            public string HelpCaption
            {
                get
                {
                    // Mirrors ToolTipId: the selected child's help caption if it offers one,
                    // otherwise the menu's own text.
                    int index = _proxy.SelectedItem;
                    if (index > -1 && _proxy._controls.Count > 0)
                    {
                        var captionable = _proxy._controls[index] as IGuiCaptionable;
                        if (captionable != null) return captionable.HelpCaption;
                    }
                    return _proxy.Text;
                }
            }
        }

        /// <summary>
        /// Strategy for "StickyStack" menus, which also take a command from their first child.
        /// </summary>
        private class StickyMenuSupport : StateMenuSupport
        {
            public StickyMenuSupport(StickyMenu menu, MenuProxy proxy)
                : base(menu, proxy)
            {
            }

            public override void HandleFirstControlAdded(IGuiControl control)
            {
                base.HandleFirstControlAdded(control);
                ButtonProxy proxy = control as ButtonProxy;
                // The menu gets the first child's command, so that child must be a ButtonProxy
                // wrapping a ButtonTool.
                _proxy._menu.Command = (proxy.Control as ButtonTool).Command;                
            }
        }

        /// <summary>
        /// Strategy for "ToggleStack" menus, which listen to their toggle children.
        /// </summary>
        private class ToggleMenuSupport : StateMenuSupport
        {
            public ToggleMenuSupport(ToggleMenu menu, MenuProxy proxy)
                : base(menu, proxy)
            {
            }

            public override void HandleControlAdded(IGuiControl control)
            {
                base.HandleControlAdded(control);
                ToggleButtonTool button = control.Control as ToggleButtonTool;
                ToggleMenu toggleMenu= _menu as ToggleMenu;
                // Only ToggleButtonTool children are wired; becoming checked then reaches the
                // menu's toggle_changed handler.
                if (button != null && toggleMenu != null)
                {
                    button.Checked += toggleMenu.toggle_changed;
                }
            }
        }


    }
}
