/*
 * Filters the ribbon by a search string: matching controls and groups are cloned onto one Search
 * tab while every normal tab and context is removed from the ribbon, and the earlier state is
 * restored before each new search. A RibbonSearcher visitor, run through the tree helper service,
 * collects the matches, and entries sharing a tooltip id are removed before cloning. The removed
 * tabs, contexts and selected tab are kept in fields between calls, and ClearSearch is the only
 * place that puts them back. Ribbon must be set before searching.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;


using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.IFGuiService;
using Infragistics.Windows.Ribbon;
using System.Windows.Threading;
using Infragistics.Windows.Editors;

using Syrevex.Shared.Core;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.CustomGuiService
{
    public class RibbonFilter
    {
        /// <summary>
        /// Holds the last string passed to DoSearch, including empty and short ones, so repeated
        /// text-change events with the same text are skipped.
        /// </summary>
        private string lastSearch_;
        private IGuiRibbon ribbon_;
        private IGuiTab searchTab_;
        private IGuiTab currentTab_;

        /// <summary>
        /// This one group is reused across searches for loose matched controls, so ClearSearch has
        /// to empty it.
        /// </summary>
        private IGuiTabGroup searchGroup;
        private RibbonSearcher searcher_ = new RibbonSearcher();
        private List<IGuiTab> removedTabs_ = new List<IGuiTab>();
        private List<IGuiContext> removedContexts_ = new List<IGuiContext>();

        #region constructor
        public RibbonFilter()
        {
            searchTab_ = Svc<IGuiTab>.Value;
            searchTab_.Name = "Search";
            searchTab_.Text = "Search";

            searchGroup = Svc<IGuiTabGroup>.Value;
            searchGroup.Name = "Search";
            searchGroup.Id = "Search";
            searchGroup.Text = "Search";
        }
        #endregion

        #region properties
        public IGuiRibbon Ribbon
        {
            get { return ribbon_; }
            set { ribbon_ = value; }
        }

        public string SearchValue
        {
            get { return this.lastSearch_; }
        }
        #endregion
        
        /// <summary>
        /// Holds the element that had keyboard focus at the first text-change event; StealFocus
        /// always returns focus to this element, whatever element it is passed.
        /// </summary>
        System.Windows.IInputElement test;

        public void DoSearch(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            if (ribbon_ == null) return;

            IInputElement element = System.Windows.Input.Keyboard.FocusedElement;
            if (test == null) test = element;

            // The sender must be the TextEditorTool whose text changed.
            TextEditorTool t = sender as TextEditorTool;
            string s = t.DisplayText;
            if (s == lastSearch_) return;
            DoSearch(s);

            // Posted at Input priority, so focus moves back only after the higher-priority
            // dispatcher work caused by the ribbon rebuild has run.
            t.Dispatcher.BeginInvoke(DispatcherPriority.Input, new FocusDelegate(StealFocus), element);
        }

        public void DoSearch(string searchStr)
        {
            lastSearch_ = searchStr;

            // Every call first restores the ribbon, so clearing the box or typing fewer than three
            // characters shows the normal tabs again; for example, "ab" only restores, while "abc"
            // runs the search.
            ClearSearch();
            if ((!string.IsNullOrEmpty(searchStr)) && (searchStr.Length > 2))
            {
                searcher_.Clear();
                IGuiTreeHelperMinimalParentFirst th = Svc<IGuiTreeHelperMinimalParentFirst>.Value;
                th.Visitor = searcher_;
                th.Visit(searchStr);

                // With no matches, the ribbon stays restored instead of showing an empty Search
                // tab.
                if (searcher_.Groups.Count > 0 || searcher_.Controls.Count > 0)
                {
                    RemoveDuplicates();
                    RemoveTabs();
                    // When the previous result had groups and this one has none, a synchronous
                    // Invoke of an empty delegate at Background priority returns only after queued
                    // dispatcher work of higher priority is processed, letting the ribbon settle
                    // before the Search tab is added again.
                    if (lastHadGroup_ && (searcher_.Groups.Count == 0))
                    {
                        Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new EmptyDelegate(delegate { })); 
                    }
                    AddSearchTab();
                    lastHadGroup_ = searcher_.Groups.Count > 0;
                }
            }
        }

        
        private delegate void EmptyDelegate();
        private delegate void FocusDelegate(IInputElement element);

        bool lastHadGroup_ = false;
        public void StealFocus(IInputElement element)
        {
            System.Windows.Input.Keyboard.Focus(test);
            System.Windows.Input.FocusManager.SetFocusedElement(System.Windows.Application.Current.MainWindow, test);
        }

        public void ClearSearch()
        {
            // A non-empty removedTabs_ means a search result is showing; otherwise there is
            // nothing to undo.
            if (removedTabs_.Count > 0)
            {
                // Removing index 0 until the collection is empty avoids changing the live
                // collection while enumerating it.
                while (searchGroup.Controls.Count > 0)
                {
                    searchGroup.RemoveControl(searchGroup.Controls[0]);
                }
                while (searchTab_.Groups.Count > 0)
                {
                    searchTab_.RemoveGroup(searchTab_.Groups[0]);
                }

                if (ribbon_.Tabs.Contains(searchTab_))
                {
                    ribbon_.RemoveTab(searchTab_);
                    if (searchTab_.Groups.Contains(searchGroup))
                        searchTab_.RemoveGroup(searchGroup);
                }

                // Tabs and contexts come back in the order RemoveTabs recorded them.
                foreach (IGuiTab t in removedTabs_)
                {
                    ribbon_.AddTab(t);
                }
                removedTabs_.Clear();

                foreach (IGuiContext c in removedContexts_)
                {
                    ribbon_.AddContext(c);
                }
                removedContexts_.Clear();

                if (currentTab_ != null)
                {
                    ribbon_.SelectedTab = currentTab_;
                    currentTab_ = null;
                }
            }
        }

        public void RemoveTabs()
        {
            // Remembers the selection so ClearSearch can select it again.
            currentTab_ = ribbon_.SelectedTab;
            // Tabs and contexts are collected before removal, so the ribbon's own collections are
            // not changed while they are being enumerated.
            foreach (IGuiTab t in ribbon_.Tabs)
            {
                removedTabs_.Add(t);
            }
            foreach (IGuiTab t in removedTabs_)
            {
                ribbon_.RemoveTab(t);
            }
            foreach (IGuiContext c in ribbon_.Contexts)
            {
                removedContexts_.Add(c);
            }
            foreach (IGuiContext c in removedContexts_)
            {
                ribbon_.RemoveContext(c);
            }
        }

        public void AddSearchTab()
        {
            try
            {
                // The shared group is added only when loose controls matched.
                if (searcher_.Controls.Count > 0)
                    searchTab_.AddGroup(searchGroup);


                foreach (IGuiControl c in searcher_.Controls)
                {
                    IGuiControl clone = CloneControl(c);
                    if (clone != null) searchGroup.AddControl(clone);

                }

                // Matched groups are rebuilt rather than moved: CloneGroup copies only name, text
                // and id, and each control is cloned one by one, so the real groups stay intact
                // for the restore.
                foreach (IGuiTabGroup g in searcher_.Groups)
                {
                    IGuiTabGroup newGroup = CloneGroup(g);

                    foreach (IGuiControl c in g.Controls)
                    {
                        IGuiControl clone = CloneControl(c);
                        if (clone != null) newGroup.AddControl(clone);
                    }
                    searchTab_.AddGroup(newGroup);
                }

                // If any step above throws, the exception is swallowed and the Search tab is not
                // added, while the normal tabs remain removed until the next ClearSearch.
                ribbon_.AddTab(searchTab_);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the first entry for each ToolTipId, and steps j back after RemoveAt so the item
        /// that shifted into slot j is still compared; for example, ids A, B, A, A reduce to A, B.
        /// Every group must be a TabGroupProxy, while controls of any other type are never compared
        /// or removed.
        /// </summary>
        public void RemoveDuplicates()
        {
            for (int i = 0; i < searcher_.Groups.Count; i++)
            {
                TabGroupProxy t1 = searcher_.Groups[i] as TabGroupProxy;
                for (int j = i + 1; j < searcher_.Groups.Count; j++)
                {
                    TabGroupProxy t2 = searcher_.Groups[j] as TabGroupProxy;
                    if (t1.ToolTipId == t2.ToolTipId)
                    {
                        searcher_.Groups.RemoveAt(j);
                        j--;
                    }
                }
            }

            for (int i = 0; i < searcher_.Controls.Count; i++)
            {
                TipableControlProxy c1 = searcher_.Controls[i] as TipableControlProxy;
                if (c1 != null)
                {
                    for (int j = i + 1; j < searcher_.Controls.Count; j++)
                    {
                        TipableControlProxy c2 = searcher_.Controls[j] as TipableControlProxy;
                        if (c2 != null)
                        {
                            if (c1.ToolTipId == c2.ToolTipId)
                            {
                                searcher_.Controls.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
        }

        public IGuiTabGroup CloneGroup(IGuiTabGroup group)
        {
            IGuiTabGroup result = Svc<IGuiTabGroup>.Value;
            result.Name = group.Name;
            result.Text = group.Text;
            result.Id = group.Id;
            return result;
        }

        public IGuiControl CloneControl(IGuiControl control)
        {
            // Callers skip a null clone, so that control is left off the Search tab.
            IGuiControl result = control.Clone();
            if (result != null)
                ToolTipCloner.AddToolTips(control, result);

            return result;
        }
    }
}
