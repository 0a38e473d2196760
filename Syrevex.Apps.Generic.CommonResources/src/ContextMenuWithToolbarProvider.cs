/*
 * Keeps context menus and their optional toolbars by name, and opens them. The constructor scans
 * each loaded assembly for the two registration attributes and records the types. The indexer and
 * GetToolbar create an instance on first request and cache it, so later calls get the same object.
 * Activate looks up a menu; given a toolbar name, it sets that toolbar as the menu's DataContext
 * and applies the toolbar style, and otherwise it clears both. The list overload builds buttons
 * from command references into a reusable toolbar named "temp" before opening the menu.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    class ContextMenuProvider : IContextMenuProvider
    {
        /// <summary>
        /// Menu types by reference name; the indexer uses these only when _menus has no instance
        /// under that name.
        /// </summary>
        IDictionary<string, Type> _menuTypes = new Dictionary<string, Type>();
        /// <summary>
        /// Menu instances, whether added directly or created from a type; the indexer looks here
        /// first.
        /// </summary>
        IDictionary<string, ContextMenu> _menus = new Dictionary<string, ContextMenu>();
        IDictionary<string, Type> _toolbarTypes = new Dictionary<string, Type>();
        /// <summary>
        /// Toolbar instances, including the GAML-built ones and "temp"; GetToolbar checks these
        /// before _toolbarTypes.
        /// </summary>
        IDictionary<string, IADPControlListProvider> _toolbars =
            new Dictionary<string, IADPControlListProvider>();
        /// <summary>
        /// Null when generic.xaml has no Style under that key; toolbar menus then open with no
        /// style.
        /// </summary>
        System.Windows.Style contextMenuWithToolbarStyle_;

        /// <summary>
        /// Data store flag at "GUI/Context Menu Shown": set true when Activate opens a menu, and
        /// false when that menu closes.
        /// </summary>
        BoolDsItem menuOpenItem = new BoolDsItem();

        public ContextMenuProvider()
        {
            var assemblies = ComponentManager.GetInstance().LoadedAssemblies;

            foreach (var assy in assemblies)
            {
                // Registration goes through Dictionary.Add, so a RefName declared twice across the
                // loaded assemblies throws ArgumentException here.
                var customAttrs = assy.GetCustomAttributes(typeof(ContextMenuAttribute), false);
                foreach (var attr in customAttrs)
                {
                    var bca = (ContextMenuAttribute)attr;
                    Add(bca.RefName, bca.ClassType);
                }

                customAttrs = assy.GetCustomAttributes(typeof(ContextMenuToolbarAttribute), false);
                foreach (var attr in customAttrs)
                {
                    var bca = (ContextMenuToolbarAttribute)attr;
                    AddToolbar(bca.RefName, bca.ClassType);
                }                
            }

            //From generic.xaml
            var resDictionary = new System.Windows.ResourceDictionary();
            resDictionary.Source = new Uri(
                            "/CommonResources;component/themes/generic.xaml",
                            UriKind.Relative);
            contextMenuWithToolbarStyle_ = resDictionary["ContextMenuWithToolbarStyle"] as System.Windows.Style;

            menuOpenItem.Ref = "GUI/Context Menu Shown";
        }

        public void Activate(String name, System.Drawing.Point location)
        {
            // The cast selects the toolbar-name overload over the list overload; a null name means
            // no toolbar.
            Activate(name, (String)null, location);
        }

        public void Activate(String name, String toolbarname, System.Drawing.Point location)
        {
            ContextMenu cm = this[name];

            if (cm != null)
            {
                
                if (toolbarname != null)
                {
                    // An unknown toolbar name gives a null DataContext, but the toolbar style is
                    // still applied.
                    IADPControlListProvider toolbar = GetToolbar(toolbarname);
                    cm.DataContext = toolbar;
                    cm.Style = contextMenuWithToolbarStyle_;
                    cm.VerticalOffset = -50;

                    //Hack to close the menu when a button in a toolbar inside - needs to be closed
                    RoutedEventHandler closeHack = null;
                    // Button.ClickEvent bubbles up from any button in the menu's toolbar. The
                    // handler detaches itself before closing, so it runs once per toolbar
                    // activation.
                    closeHack = delegate(object sender, RoutedEventArgs args)
                    {
                        ContextMenu me = sender as ContextMenu;

                        me.RemoveHandler(Button.ClickEvent, closeHack);
                        me.IsOpen = false;
                    };

                    cm.AddHandler(Button.ClickEvent, closeHack);
                }
                else
                {
                    // Menus are cached and reused, so settings left by an earlier toolbar
                    // activation must be cleared here.
                    cm.DataContext = null;
                    cm.VerticalOffset = 0;
                    cm.Style = null;
                }
                menuOpenItem.Value = true;
                cm.IsOpen = true;
                RoutedEventHandler closeHandler = null;
                // Detaches itself on the first Closed event, so handlers do not pile up on the
                // cached menu across activations.
                closeHandler = delegate(object sender, RoutedEventArgs args)
                {
                    cm.Closed -= closeHandler;
                    menuOpenItem.Value = false;
                };

                cm.Closed += closeHandler;
            }
        }

        public void Activate(String name, List<String> cmdRefs, System.Drawing.Point location)
        {
            // Example: {":Toolbar:", "Edit"} opens the menu with the registered toolbar "Edit" and
            // ignores any later entries. {"A", "B"} builds a toolbar with buttons for commands A
            // and B.
            if (cmdRefs.Count == 0)
            {
                Activate(name, (String)null, location);
                return;
            }
            else if (cmdRefs[0] == ":Toolbar:")
            {
                Activate(name,cmdRefs[1],location);
                return;
            }

            // The first call creates and registers "temp". Later calls empty it and refill it, so
            // each activation shows only its own buttons.
            var tempToolbar = GetToolbar("temp") as DefaultControlListProvider;

            if (tempToolbar == null)
            {
                tempToolbar = new DefaultControlListProvider();
                AddToolbar("temp", tempToolbar);
            }
            else
            {
                tempToolbar.Commands.Clear();
            }

            var cmdDict = Svc<ICommandDictionary>.Value;

            // Buttons appear in list order. An unknown reference throws after the earlier buttons
            // have been added, and no menu is opened.
            foreach (var cmdRef in cmdRefs)
            {
                if (cmdDict.ContainsKey(cmdRef))
                {
                    IGeoCommand cmd = cmdDict[cmdRef];

                    Button cmdButton = new ContextButton();

                    cmdButton.Command = cmd;

                    System.Windows.Controls.Image cmdImage =
                            new System.Windows.Controls.Image();
                    cmdImage.Source =
                        cmd.ImageSource;
                    cmdButton.Content = cmdImage;

                    cmdButton.ToolTip = cmd.CommandName;
                    System.Windows.Controls.ToolTipService.SetShowOnDisabled(cmdButton, true);

                    tempToolbar.Commands.Add(cmdButton);
                }
                else
                {
                    String errMsg = String.Format(
                        "ContextMenuProvider.Activate:Command Reference {0} is not in the command dictionary.", cmdRef);

                    throw new Exception(errMsg);
                }
            }

            Activate(name,"temp",location);
        }

        /// <summary>
        /// Each Add and AddToolbar overload throws ArgumentException for a name already in its
        /// dictionary. The type dictionaries and the instance dictionaries are separate, so one
        /// name can appear in both.
        /// </summary>
        public void Add(string refName, Type type)
        {
            _menuTypes.Add(refName, type);
        }

        public void Add(string refName, ContextMenu menu)
        {
            _menus.Add(refName, menu);
        }

        public void AddToolbar(string refName, Type type)
        {
            _toolbarTypes.Add(refName, type);
        }

        public void AddToolbar(string refName, IADPControlListProvider menu)
        {
            _toolbars.Add(refName,menu);
        }

        /// <summary>
        /// Example: for a name registered only by type, the first read creates the menu through its
        /// parameterless constructor and stores it in _menus. The second read returns that same
        /// object. Unknown names give null.
        /// </summary>
        public ContextMenu this[string name]
        {
            get
            {
                if (_menus.ContainsKey(name))
                {
                    return _menus[name];
                }

                if (_menuTypes.ContainsKey(name))
                {
                    ContextMenu cm = (ContextMenu)Activator.CreateInstance(_menuTypes[name]);
                    Add(name, cm);
                    return cm;
                }

                return null;
            }
        }

        public IADPControlListProvider GetToolbar(String name)
        {
            if (_toolbars.ContainsKey(name))
            {
                return _toolbars[name];
            }

            if (_toolbarTypes.ContainsKey(name))
            {
                // Same lazy pattern as the indexer; the registered type must implement
                // IADPControlListProvider, or the cast throws.
                IADPControlListProvider cm = (IADPControlListProvider)Activator.CreateInstance(_toolbarTypes[name]);
                AddToolbar(name, cm);
                return cm;
            }

            return null;
        }

    }

    /// <summary>
    /// A minimal toolbar model: an observable list of controls, filled by the GAML reader and by
    /// Activate, and set as a menu's DataContext.
    /// </summary>
    public class DefaultControlListProvider : IADPControlListProvider
    {
        public DefaultControlListProvider()
        {
            Commands = new System.Collections.ObjectModel.ObservableCollection<Control>();
        }

        public System.Collections.ObjectModel.ObservableCollection<Control> Commands { get; set; }
    }
}
