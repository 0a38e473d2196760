/*
 * Wraps an Infragistics RibbonTabItem behind IGuiTab, keeping a list of tab group proxies in step
 * with the tab's RibbonGroups and raising OnTabGroupAdded or OnTabGroupRemoved after each change.
 * Groups can be appended, put first, or placed after a named group. BindActiveContext ties the tab
 * to a boolean property on a source object. When that property turns true, the tab leaves the
 * ribbon's regular tabs and shows inside a contextual group built for it; when it turns false, the
 * tab returns to the index it had. A selected tab marked StickyContext keeps the selection from
 * moving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using Infragistics.Windows.Ribbon;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.CustomGuiService
{
    public class TabProxy : TipableControlProxy, IGuiTab
    {
        /// <summary>
        /// Source, property name and contextual group text stored by BindActiveContext and read
        /// back in ContextChanged.
        /// </summary>
        private object contextSrc_;
        private string contextPath_;
        private string contextText_;
        private IList<IGuiTabGroup> _groups = new List<IGuiTabGroup>();
        private RibbonTabItem _tab = new RibbonTabItem ();
        /// <summary>
        /// Index in the ribbon's tab list, recorded when the tab moves into its context; stays -1
        /// until the first true change.
        /// </summary>
        private int originalTabLocation_ = -1;
        /// <summary>
        /// Whether a true change may select this tab; stays true until BindActiveContext sets it.
        /// </summary>
        private bool _switchOnActive = true;

        public TabProxy()
        {
            Control = _tab;

            // Tabs start non-sticky, so their selection can be replaced when another tab's context
            // turns on.
            StickyContext = false;
        }
        
        #region Private Methods

        /// <summary>
        /// The group must be a TabGroupProxy, as it is cast to ControlProxy and read for its
        /// RibbonGroup. The list and the ribbon receive it at matching positions, so indexes in
        /// both stay aligned.
        /// </summary>
        private void TriggerGroupAdded(IGuiTabGroup group)
        {
            _groups.Add(group);

            // set the child's parent
            ((ControlProxy)group).Parent = this;

            // add child to container
            RibbonGroup ribGroup = (group as TabGroupProxy).RibbonGroup;
            _tab.RibbonGroups.BeginUpdate();
            _tab.RibbonGroups.Add(ribGroup);
            _tab.RibbonGroups.EndUpdate();

            if (OnTabGroupAdded != null)
            {
                TabGroupAddedEventArgs args = new TabGroupAddedEventArgs(this, group);
                OnTabGroupAdded(this, args);
            }
        }

        private void TriggerGroupInserted(int loc, IGuiTabGroup group)
        {
            _groups.Insert(loc, group);

            // set the child's parent
            ((ControlProxy)group).Parent = this;

            // add child to container
            RibbonGroup ribGroup = (group as TabGroupProxy).RibbonGroup;
            _tab.RibbonGroups.BeginUpdate();
            _tab.RibbonGroups.Insert(loc, ribGroup);
            _tab.RibbonGroups.EndUpdate();

            if (OnTabGroupAdded != null)
            {
                TabGroupAddedEventArgs args = new TabGroupAddedEventArgs(this, group);
                OnTabGroupAdded(this, args);
            }
        }

        private void TriggerGroupRemoved(IGuiTabGroup group)
        {
            _groups.Remove(group);

            // set the child's parent
            ((ControlProxy)group).Parent = null;

            // remove child from container
            RibbonGroup ribGroup = (group as TabGroupProxy).RibbonGroup;
            _tab.RibbonGroups.BeginUpdate();
            _tab.RibbonGroups.Remove(ribGroup);
            _tab.RibbonGroups.EndUpdate();

            if (OnTabGroupRemoved != null)
            {
                TabGroupRemovedEventArgs args = new TabGroupRemovedEventArgs(this, group);
                OnTabGroupRemoved(this, args);
            }
        }

        #endregion
        
        #region Public Methods

        public void AddGroup(IGuiTabGroup group)
        {
            TriggerGroupAdded(group);
        }
        public void AddGroup (IGuiTabGroup group, string after)
        {
            // "begin" and "end" are matched case-insensitively, but group names are compared
            // exactly; a null after throws at ToLower.
            if (after.ToLower() == "begin")
            {
                TriggerGroupInserted(0, group);
            }
            else if (after.ToLower() == "end")
            {
                TriggerGroupAdded(group);
            }
            else
            {
                // loc ends one past the match, so the new group goes right after it. With A, B, C
                // and after B, loc stops at 2, giving A, B, new, C. With no match, loc equals the
                // count and the group is appended.
                int loc = 0;
                // next position might exist in our group
                foreach (IGuiTabGroup t in _groups)
                {
                    ++loc;
                    // got a match so insert the tab at this location
                    if (t.Name == after)
                    {
                        break;
                    }
                }
                // will insert at end of list if not found
                TriggerGroupInserted(loc, group);
            }
        }

        public void RemoveGroup(IGuiTabGroup tabGroup)
        {
            TriggerGroupRemoved(tabGroup);
        }

        public void RemoveGroup(string name)
        {
            // Only the first group with that name is removed; an unknown name does nothing.
            IGuiTabGroup group = Group(name);
            if (group != null)
            {
                TriggerGroupRemoved(group);
            }
        }

        public IGuiTabGroup Group(string name)
        {
            foreach (IGuiTabGroup group in _groups)
            {
                if (group.Name == name)
                {
                    return group;
                }
            }
            return null;
        }

        #endregion

        #region Public Properties

        public IList<IGuiTabGroup> Groups
        {
            get
            {
                // A copy made on each call, so changing it adds or removes no groups.
                IList<IGuiTabGroup> cloneList = new List<IGuiTabGroup>();

                foreach (IGuiTabGroup group in _groups)
                {
                    cloneList.Add(group);
                }
                return cloneList;
            }
        }

        public string Text
        {
            get
            {
                // Yields null when the header holds something other than a string.
                return (_tab.Header as string);
            }
            set
            {
                _tab.Header = value;
            }
        }


        public override bool IsVisible
        {
            get
            {
                // Inside a contextual group, the group's visibility decides the result. The setter
                // only changes the tab's own Visibility, so in that case setting it may not change
                // what the getter reports.
                if (_tab.IsInContextualTabGroup)
                {
                    return _tab.ContextualTabGroup.IsVisible;
                }
                else
                {
                    return Control.Visibility == Visibility.Visible;
                }
            }
            set
            {
                Control.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion

        #region IGuiTab Notifications

        public event TabGroupAdded OnTabGroupAdded;
        public event TabGroupRemoved OnTabGroupRemoved;
        
        #endregion

        #region Ribbon Tab Item Specific

        public RibbonTabItem RibbonTabItem 
        { 
            get 
            {
                return (_tab);
            }
        }

        
        /// <summary>
        /// This function controls the visibility of this tab based upon if the property at  
        /// the path on the source is true or false.
        /// </summary>
        public void BindActiveContext(object source, string path, string text, bool switchOnActive)
        {
            // A source without INotifyPropertyChanged is ignored: nothing is stored or bound.
            INotifyPropertyChanged notifier = source as INotifyPropertyChanged;
            if (notifier != null)
            {
                contextSrc_ = source;
                contextPath_ = path;
                contextText_ = text;
                _switchOnActive = switchOnActive;

                // register for dynamic changes
                notifier.PropertyChanged += new PropertyChangedEventHandler(ContextChanged);
            }
        }

        public void ContextChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the bound property; other property changes on the source pass through
            // untouched.
            if (contextPath_ == e.PropertyName)
            {
                IGuiRibbon ribbon = Syrevex.Shared.Core.ComponentServices.Svc<IGuiRibbon>.Value;
                // The ribbon service must be a RibbonProxy, since its Filter and SelectedTab are
                // used without a null check.
                RibbonProxy ribbonProxy = ribbon as RibbonProxy;
                RibbonFilter filter = ribbonProxy.Filter;

                // save the values
                string searchVal = filter.SearchValue;
                // The search is cleared for the whole move and the saved value re-applied at the
                // end, on both the true and the false path.
                filter.ClearSearch();

                // The path must name a public bool property on the source, read by reflection; a
                // null or non-bool value throws at Value.
                if ((contextSrc_.GetType().GetProperty(contextPath_).GetValue(contextSrc_, null) as bool?).Value)
                {
                    // save off which tab we are
                    originalTabLocation_ = ribbon.Tabs.IndexOf(this);

                    // remove ourselves
                    ribbon.RemoveTab (this);

                    // get the matching context and add it
                    IGuiContext tabContext = Syrevex.Shared.Core.ComponentServices.Svc<IGuiContext>.Value;
                    // This name, the tab's Name plus Context, is the key the false branch later
                    // uses to find the context again.
                    tabContext.Name = this.Name + "Context";
                    tabContext.Text = contextText_;
                    tabContext.AddTab(this);
                    ribbon.AddContext(tabContext);
                    tabContext.IsVisible = true;

                    // make sure the currently selected tab is not a "sticky" tab, we don't want to change it
                    // only change it if the tab itself allows it
                    if (ribbonProxy.SelectedTab != null)
                    {
                        // Switches only when the selected tab isn't sticky and this binding allows
                        // switching; with no selected tab nothing changes.
                        if ((ribbonProxy.SelectedTab.StickyContext == false) && (_switchOnActive))
                        {
                            ribbon.SelectedTab = this;
                        }
                    }
                }
                else
                {
                    // turn off visibility and remove context link, then add back to tabs at the original position
                    IGuiContext context = ribbon.Context(this.Name + "Context");
                    // Relies on an earlier true change, reading back the context by the same name
                    // and the index saved then, which is still -1 if none happened.
                    context.RemoveTab(this);
                    ribbon.RemoveContext(context);
                    ribbon.InsetTab(originalTabLocation_, this);
                }

                // put the filter back in
                filter.DoSearch(searchVal);
            }

        }

        #endregion

        /// <summary>
        /// If set to true the active context will not change based on this object being 
        /// selected.
        /// </summary>
        public bool StickyContext { get; set; }
        #region IGuiKeyTipable Members

        public string KeyTip
        {
            get
            {
                return _tab.KeyTip;
            }
            set
            {
                _tab.KeyTip = value;
            }
        }

        #endregion
    }
}
