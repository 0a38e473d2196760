/*
 * Keeps a tab control and the navigation tree in step in both directions. A nav button click
 * selects the tab whose Tag is the same object as the item's Tag. A tab selection checks the
 * NavRadioButton with that tag, or unchecks the last one checked when none matches. The
 * constructor fetches the main navigation and tabs services by well-known name. The tab control
 * arrives later, when TabsManagerService.ManagedTabControl sets BoundTabControl.
 */
using System;
using Syrevex.Shared.Core.ComponentServices;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework
{
    class NavTabsBindingService: INavTabsBindingsService
    {
        #region Class Implementation
        
        private TabControl _boundTabControl;
        private NavRadioButton _lastCheckedRadio;
        private INavManagerService _navManager;
        private ITabsManagerService _tabsMgr;
        private NavEventHandler _navManagerEventHandler; //Store this as a member variable to ease the process of unregistering events later.
        
        public NavTabsBindingService()
        {
            ComponentManager cm = ComponentManager.GetInstance();

            // Created before NavService is assigned, because its setter subscribes this delegate;
            // in the reverse order the setter would subscribe nothing.
            _navManagerEventHandler = new NavEventHandler(navMgr_NavButtonClick);
            NavService = (INavManagerService)cm.ServicesRegistry.GetServiceFor(typeof(INavManagerService), WellKnownNames.MainNavManagerService);
            TabsService = (ITabsManagerService)cm.ServicesRegistry.GetServiceFor(typeof(ITabsManagerService), WellKnownNames.MainTabsManagerService);
        }

        private void navMgr_NavButtonClick(NavItem sender)
        {
            // Clicks before a tab control is bound, or with no item, are ignored, and a tag with
            // no open tab changes nothing.
            if (_boundTabControl != null && sender != null)
            {
                if (_tabsMgr == null)
                    throw new Exception("The Tabs Manager must not be null");

                TabItem tabItem = _tabsMgr.Find(sender.Tag);
                if (tabItem != null)
                {
                    // When the tabs service is TabsManagerService, its control is the same one
                    // bound here. Selecting the tab therefore raises SelectionChanged below, which
                    // checks the matching radio item.
                    _tabsMgr.ManagedTabControl.SelectedItem = tabItem;
                }
            }
        }
        #endregion

        #region INavTabsBindingsService Members

        public TabControl BoundTabControl
        {
            get 
            { 
                return _boundTabControl; 
            }
            set 
            { 
                _boundTabControl = value;
                if (_boundTabControl != null)
                {
                    _boundTabControl.SelectionChanged += new SelectionChangedEventHandler(_boundTabControl_SelectionChanged);
                }
            }
        }

        public INavManagerService NavService
        {
            get
            {
                return _navManager;
            }
            set
            {
                // Unsubscribes from the previous service before switching, so clicks from the
                // replaced service no longer reach this binding.
                if (_navManager != null && _navManagerEventHandler != null)
                {
                    _navManager.NavButtonClick -= _navManagerEventHandler;
                }

                _navManager = value;
                _navManager.NavButtonClick += _navManagerEventHandler;
            }
        }

        public ITabsManagerService TabsService
        {
            get { return _tabsMgr; }
            set { _tabsMgr = value; }
        }

        #endregion
        #region Private Utilities
        
        /// <summary>
        /// Example: selecting a tab tagged with object T checks the NavRadioButton whose Tag is T
        /// anywhere in the tree. If T belongs to a plain NavButton or to no item, the previously
        /// checked radio is cleared instead.
        /// </summary>
        private void _boundTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;
            
            //Of the items' values, processing will be done on the first value.  
            //Multiple tab items should not be selected at once.
            TabItem tab = e.AddedItems[0] as TabItem;
            if (tab == null) 
                return;

            //Find the NavItem in the collection whose tag value is equal 
            //to the tab's tag value.  This is the item in the navigation 
            //control that will be highlighted.
            NavItems parentCollection = null;
            NavRadioButton navButton = _navManager.Root.Find(tab.Tag, out parentCollection) as NavRadioButton;
            if (navButton != null)
            {
                //Override the IsChecked property, changing its visual state.
                navButton.IsChecked = true;
                // Remembered so it can be unchecked when a later tab has no radio item.
                _lastCheckedRadio = navButton;
            }
            else
            {
                if (_lastCheckedRadio != null)
                {
                    _lastCheckedRadio.IsChecked = false;
                    _lastCheckedRadio = null;
                }
            }
        }
        #endregion
    }
}
