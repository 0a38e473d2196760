/*
 * Wraps the main window's Infragistics XamRibbon, fetched through the layout service, behind the
 * IGuiRibbon interfaces. Tabs and contexts are kept in the private lists _tabs and _contexts as
 * well as in the ribbon's own Tabs and ContextualTabGroups. Each add, insert or remove goes
 * through a Trigger method that updates both and then raises the matching event. Ribbon tab
 * selection is mapped back to IGuiTab objects by comparing RibbonTabItem references. Extra
 * controls, starting with a search box wired to a RibbonFilter, collect in a horizontal StackPanel
 * that is handed to the ribbon's tab control once Loaded finds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Core;
using MainWindow = Syrevex.Shared.UI.WPF.IFGuiService.MainWindow;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.IFGuiService;
using Infragistics.Windows.Controls;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Forms;

namespace Syrevex.CustomGuiService
{
    internal class RibbonProxy : TipableControlProxy, IGuiRibbon
    {
        public RibbonProxy()
        {
            // The constructor must run after the layout service has a main window, and that window
            // must be the MainWindow type; otherwise the cast below throws InvalidCastException.
            ILayoutService service = Syrevex.Shared.Core.ComponentServices.Svc<ILayoutService>.Value;

            _ribbon = ((MainWindow)service.MainWindow).Ribbon;
            _ribbon.RibbonTabItemSelected += new EventHandler<Infragistics.Windows.Ribbon.Events.RibbonTabItemSelectedEventArgs>(_ribbon_RibbonTabItemSelected);
            Control = _ribbon;
            _ribbon.Loaded += new RoutedEventHandler(TabContentHack);
            // CreateFilter goes through AddControl, which creates _tabControlContent, so the panel
            // and its search box already exist when TabContentHack later hands the panel to the
            // tab control.
            CreateFilter();
        }

        /// <summary>
        /// Runs on every Loaded of the ribbon. After the first call that finds a XamTabControl,
        /// _tabControl is non-null and later calls do nothing, so the style is applied and
        /// OnRibbonProxyLoaded is raised at most once. If no tab control is found yet, the next
        /// Loaded tries again.
        /// </summary>
        private void TabContentHack(object sender, System.EventArgs args)
        {
            if (_tabControl == null) {
                _tabControl = Infragistics.Windows.Utilities.GetDescendantFromType(_ribbon, typeof(XamTabControl), true) as XamTabControl;
                var captionPanel = Infragistics.Windows.Utilities.GetDescendantFromType(_ribbon, typeof(RibbonCaptionPanel), true);

                if (_tabControl != null) {
                    _tabControl.PostTabItemContent = _tabControlContent;
                    // If the resource is missing or is not a Style, the as cast gives null and the
                    // tab control falls back to its default style.
                    Style style = InfragisticsTemplateOverrides.Resources["SyrevexTabControlStyle"] as Style;
                    _tabControl.Style = style;

                    if (OnRibbonProxyLoaded != null)
                    {
                        RoutedEventArgs eventargs = new RoutedEventArgs();
                        OnRibbonProxyLoaded(this, eventargs);
                        
                    }
                }
            }
            
        }

        /// <summary>
        /// PreviousSelectedRibbonTabItem may not map to a tracked tab, in which case previousTab is
        /// null. The event is raised only when the newly selected item maps to a tab this proxy
        /// knows.
        /// </summary>
        void _ribbon_RibbonTabItemSelected(object sender, Infragistics.Windows.Ribbon.Events.RibbonTabItemSelectedEventArgs e)
        {
            IGuiTab tab = TabFromRibbonTabItem(e.NewSelectedRibbonTabItem);
            IGuiTab previousTab = TabFromRibbonTabItem(e.PreviousSelectedRibbonTabItem);
            if(tab != null)
            {
                TriggerSelectionChanged(tab, previousTab);
            }
        }

        /// <summary>
        /// Searches top-level tabs first, then the tabs of each context in order, and returns the
        /// first tab whose RibbonTabItem is the same reference as item. Every tab must be a
        /// TabProxy or the cast throws.
        /// </summary>
        private IGuiTab TabFromRibbonTabItem(Infragistics.Windows.Ribbon.RibbonTabItem item)
        {
            foreach(IGuiTab tab in _tabs)
            {
                if(((TabProxy)tab).RibbonTabItem == item)
                {
                    return tab;
                }
            }
            foreach(IGuiContext context in _contexts)
            {
                foreach(IGuiTab tab in context.Tabs)
                {
                    if(((TabProxy)tab).RibbonTabItem == item)
                    {
                        return tab;
                    }
                }
            }
            return null;
        }

        private void TriggerTabAdded(IGuiTab tab)
        {
            
            // Appending to both _tabs and _ribbon.Tabs keeps their indexes aligned, which
            // TriggerTabInserted relies on when it uses one index for both.
            _tabs.Add(tab);
            ((TabProxy)tab).Parent = this;
            RibbonTabItem item = ((TabProxy)tab).RibbonTabItem;
            _ribbon.Tabs.Add(item);
            // The handler reselects when the selected tab is hidden. The subscription is also made
            // in TriggerTabInserted.
            tab.Control.IsVisibleChanged += new DependencyPropertyChangedEventHandler(Tab_IsVisibleChanged);
            
            if(OnTabbAdded != null)
            {
                TabAddedEventArgs eventArgs = new TabAddedEventArgs(tab);
                OnTabbAdded(this, eventArgs);
            }
        }

        /// <summary>
        /// Acts only when a tab becomes hidden and the currently selected tab is itself invisible.
        /// It then selects the first visible top-level tab in list order; context tabs are not
        /// considered. The SelectedTab setter still refuses the change if the current tab is
        /// StickyContext.
        /// </summary>
        void Tab_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                if (SelectedTab != null)
                {
                    if (!SelectedTab.IsVisible)
                    {
                        foreach (IGuiTab tab in this.Tabs)
                        {
                            if (tab.IsVisible)
                            {
                                SelectedTab = tab;
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void TriggerTabInserted(int loc, IGuiTab tab)
        {
            // Only too-large positions are clamped. For example, with 3 tabs, loc 7 becomes 3 and
            // the tab is appended. A negative loc reaches List.Insert and throws
            // ArgumentOutOfRangeException.
            if(loc > _tabs.Count)
            {
                loc = _tabs.Count;
            }
            _tabs.Insert(loc, tab);
            ((TabProxy)tab).Parent = this;
            RibbonTabItem item = ((TabProxy)tab).RibbonTabItem;
            _ribbon.Tabs.Insert(loc, item);
            tab.Control.IsVisibleChanged += new DependencyPropertyChangedEventHandler(Tab_IsVisibleChanged);
            if(OnTabbAdded != null)
            {
                TabAddedEventArgs eventArgs = new TabAddedEventArgs(tab);
                OnTabbAdded(this, eventArgs);
            }
        }

        private void TriggerTabRemoved(IGuiTab tab)
        {
            // List.Remove returns false and leaves the list unchanged if the tab is absent. The
            // public RemoveTab checks Contains first, so the event is raised only for tracked
            // tabs.
            _tabs.Remove(tab);
            ((TabProxy)tab).Parent = null;
            RibbonTabItem item = ((TabProxy)tab).RibbonTabItem;
            _ribbon.Tabs.Remove(item);
            // A new delegate with the same target and method compares equal, so this unsubscribes
            // the handler added in TriggerTabAdded or TriggerTabInserted.
            tab.Control.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(Tab_IsVisibleChanged);
            if(OnTabRemoved != null)
            {
                TabRemovedEventArgs eventArgs = new TabRemovedEventArgs(tab);
                OnTabRemoved(this, eventArgs);
            }
        }

        private void TriggerSelectionChanged(IGuiTab tab, IGuiTab previousTab)
        {
            if(OnTabSelectionChanged != null)
            {
                TabSelectionChangedEventArgs eventArgs = new TabSelectionChangedEventArgs(tab, previousTab);
                OnTabSelectionChanged(this, eventArgs);
            }
        }

        private void TriggerContextAdded(IGuiContext context)
        {
            _contexts.Add(context);
            ContextualTabGroup group = ((ContextProxy)context).ContextTabGroup;
            _ribbon.ContextualTabGroups.Add(group);
            if(OnContextAdded != null)
            {
                ContextAddedEventArgs eventArgs = new ContextAddedEventArgs(context);
                OnContextAdded(this, eventArgs);
            }
        }

        /// <summary>
        /// Unlike TriggerTabInserted, loc is not clamped here, so a position beyond the count
        /// throws.
        /// </summary>
        private void TriggerContextInserted(int loc, IGuiContext context)
        {
            _contexts.Insert(loc, context);
            ContextualTabGroup group = ((ContextProxy)context).ContextTabGroup;
            _ribbon.ContextualTabGroups.Insert(loc, group);
            if(OnContextAdded != null)
            {
                ContextAddedEventArgs eventArgs = new ContextAddedEventArgs(context);
                OnContextAdded(this, eventArgs);
            }
        }

        private void TriggerContextRemoved(IGuiContext context)
        {
            // RemoveContext calls this without a Contains check, so OnContextRemoved is raised
            // even for a context that was never added.
            _contexts.Remove(context);
            ContextualTabGroup group = ((ContextProxy)context).ContextTabGroup;
            _ribbon.ContextualTabGroups.Remove(group);
            if(OnContextRemoved != null)
            {
                ContextRemovedEventArgs eventArgs = new ContextRemovedEventArgs(context);
                OnContextRemoved(this, eventArgs);
            }
        }

        #region IGuiRibbon Members

        public event ContextAdded OnContextAdded;

        public event ContextRemoved OnContextRemoved;

        public event TabSelectionChanged OnTabSelectionChanged;

        public event TabAdded OnTabbAdded;

        public event TabRemoved OnTabRemoved;

        #endregion

        #region IGuiTabContainer Members

        public void AddTab(IGuiTab tab)
        {
            TriggerTabAdded(tab);
        }

        /// <summary>
        /// "begin" and "end" are matched case-insensitively through ToLower, but tab names are
        /// compared exactly. loc starts at 1, so the new tab lands just after the named one. For
        /// example, with [A, B, C] and after "B", loc is 2 and the order becomes A, B, new, C. If
        /// no name matches, the tab is not added at all. A null after throws
        /// NullReferenceException.
        /// </summary>
        public void AddTab(IGuiTab tab, string after)
        {
            if(after.ToLower() == "begin")
            {
                TriggerTabInserted(0,tab);
                return;
            }
            if(after.ToLower() == "end")
            {
                TriggerTabAdded(tab);
                return;
            }
            int loc = 1;
            foreach(IGuiTab existingTab in _tabs)
            {
                if(existingTab.Name == after)
                {
                    TriggerTabInserted(loc, tab);
                    return;
                }
                ++loc;
            }
        }

        /// <summary>
        /// Forwards the index unchanged, so the clamping rules of TriggerTabInserted apply.
        /// </summary>
        public void InsetTab(int index, IGuiTab tab)
        {
            TriggerTabInserted(index, tab);
        }

        public void RemoveTab(IGuiTab tab)
        {
            if(_tabs.Contains(tab))
            {
                TriggerTabRemoved(tab);
            }
        }

        /// <summary>
        /// Tab(name) also finds context tabs, but RemoveTab(IGuiTab) removes only tabs in _tabs, so
        /// naming a context tab removes nothing.
        /// </summary>
        public void RemoveTab(string tabName)
        {
            IGuiTab tab = Tab(tabName);
            if(tab != null)
            {
                RemoveTab(tab);
            }
        }

        /// <summary>
        /// Top-level tabs win over context tabs with the same name. Context tabs are read through a
        /// ContextProxy cast, so a context of another type gives null and throws here.
        /// </summary>
        public IGuiTab Tab(string name)
        {
            foreach(IGuiTab tab in _tabs)
            {
                if(tab.Name == name)
                {
                    return tab;
                }
            }
            foreach(IGuiContext context in _contexts)
            {
                foreach(IGuiTab tab in (context as ContextProxy).Tabs)
                {
                    if(tab.Name == name)
                    {
                        return tab;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a fresh copy of the top-level tabs only, so changing the returned list does not
        /// affect the ribbon.
        /// </summary>
        public IList<IGuiTab> Tabs
        {
            get 
            {
                IList<IGuiTab> tabs = new List<IGuiTab>();
                foreach(IGuiTab tab in _tabs)
                {
                    tabs.Add(tab);
                }
                return tabs;
            }
        }

        public IGuiTab SelectedTab
        {
            get
            {
                // Gives null when the ribbon's selected item is not wrapped by any tracked tab.
                Infragistics.Windows.Ribbon.RibbonTabItem item = _ribbon.SelectedTab;
                return TabFromRibbonTabItem(item);
            }
            set
            {
                // While the current tab has StickyContext set, every assignment is silently
                // ignored. The value must be non-null, because a null cast to TabProxy stays null
                // and reading RibbonTabItem on it throws.
                if (SelectedTab != null && SelectedTab.StickyContext) { return;}
                Infragistics.Windows.Ribbon.RibbonTabItem item = ((TabProxy)value).RibbonTabItem;
                if(item != null)
                {
                    _ribbon.SelectedTab = item;
                }
            }
        }

        #endregion

        #region IGuiContextContainer Members

        public void AddContext(IGuiContext context)
        {
            TriggerContextAdded(context);
        }

        public void AddContext(IGuiContext context, string after)
        {
            // Same placement rules as AddTab(IGuiTab, string): "begin" or "end" in any case,
            // otherwise after the first exact name match, and nothing is added if no name matches.
            if(after.ToLower() == "begin")
            {
                TriggerContextInserted(0, context);
                return;
            }
            if(after.ToLower() == "end")
            {
                TriggerContextAdded(context);
                return;
            }
            int loc = 1;
            foreach(IGuiContext existingContext in _contexts)
            {
                if(existingContext.Name == after)
                {
                    TriggerContextInserted(loc, context);
                    return;
                }
                ++loc;
            }
        }

        public void RemoveContext(IGuiContext context)
        {
            TriggerContextRemoved(context);
        }

        public void RemoveContext(string contextName)
        {
            IGuiContext context = Context(contextName);
            if(context != null)
            {
                RemoveContext(context);
            }
        }

        public IGuiContext Context(string name)
        {
            foreach(IGuiContext context in _contexts)
            {
                if(context.Name == name)
                {
                    return context;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike Tabs, this returns the live list, so adding to it directly skips the ribbon's
        /// ContextualTabGroups and the OnContextAdded event.
        /// </summary>
        public IList<IGuiContext> Contexts
        {
            get
            {
                return _contexts;
            }
        }

        #endregion

        #region IGuiQACControlContainer Members

        public IList<IGuiControl> QATControls
        {
	        get 
	        { 
                return _qatControls;
            }
        }

        /// <summary>
        /// The control's WPF element is added to the ribbon's ToolsNotInRibbon collection, and the
        /// wrapper is kept in _qatControls, which QATControls exposes live.
        /// </summary>
        public void AddQatControl(IGuiControl control)
        {
            _qatControls.Add(control);
            _ribbon.ToolsNotInRibbon.Add(control.Control);
        }

        #endregion

        #region IGuiRibbon Members


        public bool IsPopupOpen
        {
            get { return _isPopupOpen; }
        }

        #endregion

        #region IGuiRibbon Members

        /// <summary>
        /// IsPopupOpen only reflects what PopupOpened and PopupClosed are told; nothing in this
        /// class attaches them to a popup.
        /// </summary>
        public void PopupOpened(object sender, System.Windows.RoutedEventArgs args)
        {
            _isPopupOpen = true;
        }

        public void PopupClosed(object sender, System.Windows.RoutedEventArgs args)
        {
            _isPopupOpen = false;
        }

        #endregion

        #region IGuiRibbon Members

        /// <summary>
        /// _firstTabItem makes the panel get created exactly once, on the first call. Because
        /// TabContentHack hands over this same panel instance, controls added after Loaded still
        /// appear beside the tabs.
        /// </summary>
        public void AddControl(System.Windows.Controls.Control control)
        {
            if(_firstTabItem)
            {
                _firstTabItem = false;
                _tabControlContent = new System.Windows.Controls.StackPanel();
                _tabControlContent.Orientation = System.Windows.Controls.Orientation.Horizontal;
            }
            if(_tabControlContent != null)
            {
                _tabControlContent.Children.Add(control);                
            }
        }

        public RibbonFilter Filter { get; set; }

        void CreateFilter() 
        {
            SearchTextBox searchBox = new SearchTextBox();
            searchBox.SearchMode = SearchMode.Instant;
            // One tick, which is 100 nanoseconds, so with Instant mode the Search event follows
            // typing with effectively no delay.
            searchBox.SearchEventTimeDelay = new TimeSpan(1);
            ResourceDictionary searchboxstyledict = new ResourceDictionary();
            searchboxstyledict.Source = new System.Uri("/CustomGuiService;component/Resources/SearchBoxStyle.xaml", UriKind.RelativeOrAbsolute);
            searchBox.Resources.MergedDictionaries.Add(searchboxstyledict);
            searchBox.Width = 150;

            RibbonFilter filter = new RibbonFilter();
            // The search text is trimmed before filtering, so leading or trailing spaces do not
            // change the results.
            searchBox.Search += delegate(object sender, RoutedEventArgs args)
            {
                filter.DoSearch(searchBox.Text.Trim());
            };

            this.AddControl(searchBox);
            Filter = filter;
            // The filter gets a back-reference to this proxy, presumably so it can walk the
            // ribbon's tabs and groups when searching.
            filter.Ribbon = this;
        }

        /// <summary>
        /// Uses the first SearchTextBox in the panel, which is normally the one CreateFilter added.
        /// _tabControlContent is non-null after construction because CreateFilter has already
        /// called AddControl.
        /// </summary>
        public void FocusToRibbonFilter()
        {
            SearchTextBox searchText = null;
            foreach (UIElement ele in this._tabControlContent.Children)
            {
                if (ele is SearchTextBox )
                {
                    searchText = ele as SearchTextBox;
                    break;
                }
            }

            if (searchText != null)
            {
                // Pumps pending Windows Forms messages before the focus is set.
                System.Windows.Forms.Application.DoEvents();
                FocusManager.SetFocusedElement(System.Windows.Application.Current.MainWindow, searchText);
                // Selecting all the text means the next keystrokes replace the previous search.
                searchText.SelectAll();
            }
        }

        public event System.Windows.RoutedEventHandler OnRibbonProxyLoaded;

        #endregion

        #region IGuiTabControl Members

        Infragistics.Windows.Ribbon.XamRibbon _ribbon;
        Infragistics.Windows.Controls.XamTabControl _tabControl;
        System.Windows.Controls.StackPanel _tabControlContent;
        bool _isPopupOpen;
        /// <summary>
        /// Holds top-level tabs only, in the same order as _ribbon.Tabs; context tabs are reached
        /// through _contexts.
        /// </summary>
        IList<IGuiTab> _tabs = new List<IGuiTab>();
        IList<IGuiContext> _contexts = new List<IGuiContext>();
        bool _firstTabItem = true;
        IList<IGuiControl> _qatControls = new List<IGuiControl>();

        #endregion
    }
}
