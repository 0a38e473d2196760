/*
 * Keeps each row's Parent and TreeDataChanged subscription in step with membership here, and hands
 * sort changes of the lazily made view down to the rows. OnCollectionChanged unhooks old rows,
 * hooks new ones, then raises TreeDataChanged once. ClearItems unhooks the rows first because its
 * Reset notification carries no old items.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Data;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// The child rows of a TreeListViewRowData (its Owner). Rows added here get the owner as their
    /// Parent and the view's sort; changes anywhere below are reported through TreeDataChanged.
    /// </summary>
    public class TreeListViewRowDataCollection : ObservableCollection<TreeListViewRowData>
    {
        /// <summary>
        /// Set outside this file; rows added take this value as their Parent.
        /// </summary>
        internal TreeListViewRowData _owner;
        private ListCollectionView _view;

        public event TreeListViewRowData.VoidEvent TreeDataChanged;

        public TreeListViewRowData Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// The view the tree shows; its sort descriptions are handed on to every row's children.
        /// </summary>
        public ListCollectionView View
        {
            get
            {
                if (_view == null)
                {
                    // Made on first use; OnCollectionChanged reads View for each new row, so the
                    // first add creates it.
                    _view = new ListCollectionView(this);
                    ((INotifyCollectionChanged)_view.SortDescriptions).CollectionChanged += OnSortDescriptionsChanged;
                }
                return _view;
            }
        }

        void OnSortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (TreeListViewRowData row in this)
            {
                row.OnParentSortDescriptionsChanged(sender, e);
            }
        }

        void OnRowTreeDataChanged()
        {
            if (TreeDataChanged != null)
            {
                TreeDataChanged();
            }
        }

        protected override void ClearItems()
        {
            foreach (TreeListViewRowData row in this)
            {
                row.TreeDataChanged -= OnRowTreeDataChanged;
                row.InternalSetParent(null);
            }
            base.ClearItems();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (TreeListViewRowData row in e.OldItems)
                {
                    row.TreeDataChanged -= OnRowTreeDataChanged;
                    row.InternalSetParent(null);
                }
            }

            // For a Move, both OldItems and NewItems hold the moved row, so it is unhooked and
            // then hooked again, ending with the same Parent and one subscription.
            if (e.NewItems != null)
            {
                foreach (TreeListViewRowData row in e.NewItems)
                {
                    row.InternalSetParent(_owner);
                    row.TreeDataChanged += OnRowTreeDataChanged;
                    // Copied on add because OnSortDescriptionsChanged only reaches rows that are
                    // present when the sort changes.
                    row.CopySortDescriptionsToChildrenView(View.SortDescriptions);
                }
            }

            base.OnCollectionChanged(e);
            // Raised once per change, after the base notification, even for a Move.
            OnRowTreeDataChanged();
        }
    }
}
