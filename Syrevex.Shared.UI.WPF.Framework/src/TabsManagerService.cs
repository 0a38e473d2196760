/*
 * Manages the tabs of one TabControl and identifies each tab by the object stored in its Tag.
 * Setting ManagedTabControl also passes the control to the main nav-tabs binding service. It hooks
 * clicks on the control so that a header's delete button can close its tab. Add, Delete and Find
 * all throw until a control is set. Add rejects a duplicate identity and selects the new tab;
 * Delete moves the current position off the tab before removing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using Syrevex.Shared.Core.ComponentServices;
    
namespace Syrevex.Shared.UI.WPF.Framework
{
    class TabsManagerService: ITabsManagerService
    {
        #region Class Implementation

        private TabControl _tabControl;
       
        #endregion

        #region ITabsManagerService Members

        public TabControl ManagedTabControl
        {
            get 
            { 
                return _tabControl; 
            }
            set 
            { 
                _tabControl = value;
                ComponentManager cm = ComponentManager.GetInstance();
                // The binding service is updated even when the control is null, so both services
                // refer to the same control.
                INavTabsBindingsService bindingsSrv = (INavTabsBindingsService)cm.ServicesRegistry.GetServiceFor(typeof(INavTabsBindingsService), WellKnownNames.MainNavTabsBindingsService);
                bindingsSrv.BoundTabControl = _tabControl;

                if (_tabControl != null)
                {
                    _tabControl.AddHandler(Button.ClickEvent, new RoutedEventHandler(ClickHandler));
                }
            }
        }

        public TabItem Add(object header, object content, object identityObject)
        {
            if (_tabControl == null)
            {
                throw new ApplicationException("The ManagedTabControl property must be set to a non-null value before calling this method.");
            }
            // Identity is checked by reference through Find, so two equal but distinct objects
            // count as different tabs.
            if (this.Find(identityObject) != null)
            {
                throw new ApplicationException("The identified tabItem already exists.");
            }

            TabItem tabItem = new TabItem();
            // The style is looked up by key in the application resources, merged dictionaries
            // included. A missing key yields null, which leaves the tab with its default style.
            tabItem.Style = (Style)Application.Current.Resources["TabItemStyle"];
            tabItem.Header = header;
            tabItem.Content = content;
            tabItem.Tag = identityObject;

            _tabControl.Items.Add(tabItem);
            // The new tab becomes the selected one, which raises SelectionChanged for the binding
            // service.
            _tabControl.SelectedItem = tabItem;

            return tabItem;
        }

        public void Delete(object identityObject)
        {
            if (_tabControl == null)
            {
                throw new ApplicationException("The ManagedTabControl property must be set to a non-null value before calling this method.");
            }
            TabItem tabItem = this.Find(identityObject);
            if (tabItem == null)
            {
                throw new ApplicationException("The identified tabItem does not exist.");
            }

            ItemCollection items = _tabControl.Items;
            // Example with 3 tabs: removing the selected tab at index 0 or 1 moves the items
            // view's current position to the next tab. Removing the selected tab at index 2, the
            // last, moves it to the previous tab. With one tab, or when the removed tab is not
            // selected, nothing moves.
            int remIndex = items.IndexOf(tabItem);
            //Set the tab control to the next/previous tab index,
            //if this item may currently be selected.
            if (remIndex == _tabControl.SelectedIndex)
            {
                int count = items.Count;
                if (count > 1)
                {
                    if (remIndex < count - 1)
                        items.MoveCurrentToNext();
                    else if (remIndex == count - 1)
                        items.MoveCurrentToPrevious();
                }
            }

            items.Remove(tabItem);
        }

        public TabItem Find(object identityObject)
        {
            if (_tabControl == null)
            {
                throw new ApplicationException("The ManagedTabControl property must be set to a non-null value before calling this method.");
            }
            // Compares Tag by reference and returns the first tab that matches.
            foreach (object tabObj in _tabControl.Items)
            {
                TabItem tabItem = tabObj as TabItem;
                if (tabItem.Tag == identityObject)
                {
                    return tabItem;
                }
            }
            return null;
        }
        
        #endregion

        #region Private Utilities


        /// <summary>
        /// Closes a tab when its header's delete button is clicked. Starting from a button named
        /// btnDelete, it walks up the logical tree to the first TabItem. It removes that tab only
        /// if some element on the way, the button included, has a type name ending in
        /// LabelButtonTabHeader; otherwise the walk stops there and nothing is removed.
        /// </summary>
        private void ClickHandler(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Button)
            {
                Button btn = e.OriginalSource as Button;
                if (btn.Name == "btnDelete")
                {
                    Boolean correctClickedElement = false;
                    DependencyObject depObj = btn;
                    while (depObj != null)
                    {
                        if (depObj.GetType().ToString().EndsWith("LabelButtonTabHeader"))
                        {
                            correctClickedElement = true;
                        }

                        depObj = LogicalTreeHelper.GetParent(depObj);
                        if (depObj is TabItem)
                        {
                            if (correctClickedElement == false)
                            {
                                break;
                            }
                            // The tab is removed straight from the items rather than through
                            // Delete, so the current position is not moved first.
                            _tabControl.Items.Remove(depObj as TabItem);
                            return;
                        }
                    }
                }
            }
        }
        
        #endregion
    }
}
