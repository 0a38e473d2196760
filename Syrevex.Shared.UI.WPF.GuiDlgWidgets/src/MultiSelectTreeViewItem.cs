/*
 * A tree item with its own multi-select flag, kept apart from WPF's single selection. A left click
 * asks the owning MultiSelectTreeView to change the selection. Any change of the flag, by click or
 * by binding, makes that tree clear and rebuild its selected-item collections. Child items are
 * made as this type too.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Item of a MultiSelectTreeView. IsSelectedEx is its multi-select state (bound two-way to the
    /// row data by the item style); a click toggles it through the tree. Its setter keeps that
    /// binding and updates the row data (SetCurrentValue).
    /// </summary>
    public class MultiSelectTreeViewItem : TreeViewItem
    {
        /// <summary>
        /// Two-way by default, so the item style's binding writes back to the row data without
        /// stating a Mode.
        /// </summary>
        public static readonly DependencyProperty IsSelectedExProperty =
            DependencyProperty.Register("IsSelectedEx", typeof(bool), typeof(MultiSelectTreeViewItem),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsSelectedExChangedCallback));

        public bool IsSelectedEx
        {
            get { return (bool)GetValue(IsSelectedExProperty); }
            set { SetCurrentValue(IsSelectedExProperty, value); }
        }

        public MultiSelectTreeView ParentTreeView
        {
            get
            {
                // Walks up one ItemsControl at a time; for a nested item the first step yields its
                // parent item, so the loop continues until it reaches a MultiSelectTreeView or
                // null.
                ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(this);
                while (parent != null && !(parent is MultiSelectTreeView))
                    parent = ItemsControl.ItemsControlFromItemContainer(parent);
                return parent as MultiSelectTreeView;
            }
        }

        private static void IsSelectedExChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiSelectTreeView treeView = ((MultiSelectTreeViewItem)d).ParentTreeView;
            if (treeView != null)
            {
                // Rebuilds from the whole tree rather than adding or removing just this one item.
                treeView.ClearSelectedItemCollections();
                treeView.RecalculateSelectedItems(treeView);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            MultiSelectTreeView treeView = ParentTreeView;
            if (!e.Handled && IsEnabled && treeView != null)
            {
                bool ctrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
                object data = treeView.ItemContainerGenerator.ItemFromContainer(this);
                // Asks for the opposite of the current flag; the last argument is true when
                // neither Ctrl key is down.
                treeView.ChangeSelection(data, this, !IsSelectedEx, !ctrlDown);
            }
            base.OnMouseLeftButtonDown(e);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MultiSelectTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MultiSelectTreeViewItem;
        }
    }
}
