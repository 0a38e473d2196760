/*
 * A TreeView that generates MultiSelectTreeViewItem containers and tracks a multiple selection in
 * SelectedItems, alongside the base control's single IsSelected. SelectedItems holds the data
 * items and a private list holds their containers at matching indexes; each method that edits one
 * list edits the other in step. Clearing first walks the visual tree to drop the base selection,
 * then empties both lists while turning off each container's IsSelectedEx. When items are removed
 * or replaced outside Single mode, both lists are rebuilt from the IsSelectedEx flags of the
 * generated containers. Changing SelectionMode clears the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class MultiSelectTreeView : TreeView
    {
        public static readonly RoutedEvent SelectionChangedEvent;
        public static readonly DependencyProperty SelectionModeProperty;
        public static readonly DependencyPropertyKey SelectedItemsPropertyKey;
        public static readonly DependencyProperty SelectedItemsProperty;
        public static readonly DependencyProperty ShowRootExpanderProperty;

        bool _isSelectionChangeActive; // "true" when a selection change is already in progress.
        /// <summary>
        /// Entry i is the container of SelectedItems[i]. Anything that adds to or removes from one
        /// list must do the same to the other, or ClearSelection pairs containers with the wrong
        /// items.
        /// </summary>
        List<MultiSelectTreeViewItem> _selectedContainers = new List<MultiSelectTreeViewItem>();

        #region Constructors

        static MultiSelectTreeView()
        {
            #region SelectionChangedEvent

            // Reuses Selector's bubbling SelectionChanged routed event, so handlers written for
            // list controls accept it unchanged.
            SelectionChangedEvent = Selector.SelectionChangedEvent.AddOwner(typeof(MultiSelectTreeView));

            #endregion // SelectionChangedEvent

            #region SelectionModeProperty

            // Shares ListBox's SelectionMode property with a default of Single. Every change to it
            // clears the current selection through SelectionModeChangedCallback.
            SelectionModeProperty = ListBox.SelectionModeProperty.AddOwner(typeof(MultiSelectTreeView), new FrameworkPropertyMetadata(SelectionMode.Single, SelectionModeChangedCallback));

            #endregion // SelectionModeProperty

            #region SelectedItemsPropertyKey

            // Read-only, so only code holding this key can replace the collection. Callers still
            // reach the live list, and any entry they add or remove must be mirrored in the
            // container list.
            SelectedItemsPropertyKey = DependencyProperty.RegisterReadOnly("SelectedItems", typeof(IList), typeof(MultiSelectTreeView),
                new FrameworkPropertyMetadata());

            #endregion // SelectedItemsPropertyKey

            #region SelectedItemsProperty

            SelectedItemsProperty = SelectedItemsPropertyKey.DependencyProperty;

            #endregion // SelectedItemsProperty

            #region ShowRootExpanderProperty

            ShowRootExpanderProperty = DependencyProperty.Register("ShowRootExpander", typeof(bool), typeof(MultiSelectTreeView),
                new UIPropertyMetadata(true));
            
            #endregion // ShowRootExpanderProperty

            // Makes the control look up a theme style keyed by MultiSelectTreeView instead of
            // TreeView's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelectTreeView), new FrameworkPropertyMetadata(typeof(MultiSelectTreeView)));
        }

        public MultiSelectTreeView()
        {
            // Each instance gets its own list; a default set in the metadata would be a single
            // list shared by every tree view.
            SetValue(SelectedItemsPropertyKey, new System.Collections.ObjectModel.ObservableCollection<object>());
        }

        #endregion // Constructors

        #region Public Properties

        #region SelectedItem

        /// <summary>
        /// Routed-event accessors, so handlers can also be attached on ancestors that receive the
        /// bubbling event.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        /// <summary>
        /// Called when the SelectionChanged event is to be raised.
        /// The base implementation of this method raises the event, allowing
        /// attached event handlers to be invoked.
        /// </summary>
        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            RaiseEvent(e);
        }

        #endregion // SelectedItem

        #region SelectionMode

        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        private static void SelectionModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiSelectTreeView treeView = (MultiSelectTreeView)d;
            treeView.ClearSelection();
        }

        #endregion // SelectionMode

        #region SelectedItems

        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
        }

        #endregion // SelectedItems

        #region ShowRootExpander

        public bool ShowRootExpander
        {
            get { return (bool)GetValue(ShowRootExpanderProperty); }
            set { SetValue(ShowRootExpanderProperty, value); }
        }

        #endregion // ShowRootExpander

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Removes pairs from the front of both lists. Each pair is gone from the lists before its
        /// container's IsSelectedEx turns false, and a null container entry still has its item
        /// removed.
        /// </summary>
        public void ClearSelection()
        {
            ClearDescendantIsSelected(this);
            while (SelectedItems.Count > 0)
            {
                MultiSelectTreeViewItem container = _selectedContainers[0];
                SelectedItems.RemoveAt(0);
                _selectedContainers.RemoveAt(0);
                if (container != null)
                {
                    container.IsSelectedEx = false;
                }
            }
        }

        #endregion // Public Methods

        #region Internal Methods

        /// <summary>
        /// Leaves every container's IsSelectedEx as it is, so RecalculateSelectedItems can rebuild
        /// the lists from those flags.
        /// </summary>
        internal void ClearSelectedItemCollections()
        {
            SelectedItems.Clear();
            _selectedContainers.Clear();
        }

        #endregion // Internal Methods

        #region Private Methods

        /// <summary>
        /// Depth-first walk that deselects the first TreeViewItem found with IsSelected true and
        /// returns true to stop there. Children of that item are not visited, so at most one item
        /// is cleared, matching the base TreeView's single selection. It returns false when none is
        /// selected.
        /// </summary>
        private bool ClearDescendantIsSelected(Visual vis)
        {
            TreeViewItem treeViewItem = vis as TreeViewItem;

            if (treeViewItem != null)
            {
                if (treeViewItem.IsSelected)
                {
                    treeViewItem.IsSelected = false;
                    return true;
                }
            }

            int cnt = VisualTreeHelper.GetChildrenCount(vis);
            for (int i = 0; i < cnt; i++)
            {
                Visual childVis = VisualTreeHelper.GetChild(vis, i) as Visual;

                if (ClearDescendantIsSelected(childVis))
                {
                    return true;
                }
            }
            return false;
        }

        #region Container Overrides

        /// <summary>
        /// Each generated container is a MultiSelectTreeViewItem, which carries the IsSelectedEx
        /// flag that the selection lists rely on.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MultiSelectTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MultiSelectTreeViewItem;
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedAction action = e.Action;
            switch (action)
            {
                // Removing or replacing items can drop selected ones, so in Multiple or Extended
                // mode both lists are rebuilt from the remaining containers. Add, Move and Reset
                // leave the lists as they are, and Single mode is never rebuilt.
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    // Re-build the list of selected items
                    if (SelectionMode != SelectionMode.Single)
                    {
                        ClearSelectedItemCollections();
                        RecalculateSelectedItems(this);
                    }
                    break;
            }

            base.OnItemsChanged(e);
        }

        #endregion // Container Overrides

        /// <summary>
        /// Only the container's flag is set; neither selection list is updated here.
        /// </summary>
        internal void ChangeSelection(object data, MultiSelectTreeViewItem tvi, bool selected, bool exclusive)
        {
            tvi.IsSelectedEx = selected;
        }

        internal bool IsSelectionChangeActive
        {
            get { return _isSelectionChangeActive; }
        }

        /// <summary>
        /// Recurses only through containers that exist. ContainerFromItem returns null for an item
        /// whose container has not been generated, so that item and its subtree are left out even
        /// if they were selected. Descendants are added before their parent: with A and its child B
        /// both selected, the lists become B then A.
        /// </summary>
        internal void RecalculateSelectedItems(ItemsControl itemControl)
        {
            foreach (object data in itemControl.Items)
            {
                DependencyObject container = itemControl.ItemContainerGenerator.ContainerFromItem(data);
                ItemsControl childItemsControl = container as ItemsControl;
                if (childItemsControl != null)
                {
                    RecalculateSelectedItems(childItemsControl);
                    MultiSelectTreeViewItem tvi = childItemsControl as MultiSelectTreeViewItem;
                    if (tvi != null && tvi.IsSelectedEx)
                    {
                        SelectedItems.Add(data);
                        _selectedContainers.Add(tvi);
                    }
                }
            }
        }

        #endregion // Private Methods
    }
}
