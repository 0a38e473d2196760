/*
 * Provides a tree view that lays rows out under grid columns, the item container it generates, and
 * a data row model for it. TreeListView generates TreeListViewItem containers, and each container
 * works out its nesting Level from the container that holds it. SortColumn, SortDirection and
 * SortMode all lead into UpdateSortState, which rewrites the sort descriptions on Items and swaps
 * the arrow template on the column headers. TreeListViewRowData is an observable collection of
 * cell values with its own Children collection and a parent link. It raises TreeDataChanged when a
 * cell's Text changes, when IsExpanded is set, or when a child raises it, and it walks the
 * children's sorted views to find the rows shown above and below.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;


namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
	/// <summary>
	/// Column definitions live in Columns. Sort state is kept in three dependency properties, and
	/// the last sorted column is also held in _oldSortColumn so that its arrow can be cleared once
	/// another column takes over.
	/// </summary>
	public class TreeListView : MultiSelectTreeView
	{
		#region Constructor

		static TreeListView()
		{
			// Makes the theme style keyed by this type apply to the view in place of the base
			// class style.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(TreeListView),
				new FrameworkPropertyMetadata(typeof(TreeListView)));
		}

		#endregion


		#region Underlying tree view methods

		// We use custom TreeListViewItems (derived from TreeViewItems), rather than
		// TreeViewItems.

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new TreeListViewItem();
		}

		/// <summary>
		/// Items that are already TreeListViewItem are used as they are; any other data item gets a
		/// container from GetContainerForItemOverride.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(
			object item)
		{
			return item is TreeListViewItem;
		}

		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);

		}

		#endregion

		#region HeaderVisibility dependency property

		/// <summary>
		/// Defaults to Visible. A change re-runs measure and arrange, and bindings to it are
		/// two-way unless the binding says otherwise.
		/// </summary>
		public static readonly DependencyProperty HeaderVisibilityProperty =
			DependencyProperty.Register(
				"HeaderVisibility",
				typeof(Visibility),
				typeof(TreeListView),
				new FrameworkPropertyMetadata(
					Visibility.Visible,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault |
					FrameworkPropertyMetadataOptions.AffectsMeasure |
					FrameworkPropertyMetadataOptions.AffectsArrange
					)
		);

		public Visibility HeaderVisibility
		{
			get
			{
				return (Visibility)GetValue(HeaderVisibilityProperty);
			}
			set
			{
				SetValue(HeaderVisibilityProperty, value);
			}
		}

		#endregion

		#region Simple custom column sorting support

		/// <summary>
		/// Every value passes through CoerceSortColumnCallback before it is stored, and every
		/// change calls UpdateSortState.
		/// </summary>
		public static readonly DependencyProperty SortColumnProperty =
			DependencyProperty.Register(
				"SortColumn",
				typeof(GridViewColumn),
				typeof(TreeListView),
				new UIPropertyMetadata(
					null,
					SortColumnChangedCallback,
					CoerceSortColumnCallback)
			);

		public static readonly DependencyProperty SortDirectionProperty =
			DependencyProperty.Register(
				"SortDirection",
				typeof(ListSortDirection),
				typeof(TreeListView),
				new UIPropertyMetadata(
					ListSortDirection.Ascending,
					SortDirectionChangedCallback)
			);

		/// <summary>
		/// Defaults to Disabled, so nothing is sorted until the mode changes. Clicks on the column
		/// headers are handled only in ProgrammaticOrHeaderClick mode.
		/// </summary>
		public static readonly DependencyProperty SortModeProperty =
			DependencyProperty.Register(
				"SortMode",
				typeof(TreeListViewSortMode),
				typeof(TreeListView),
				new UIPropertyMetadata(
					TreeListViewSortMode.Disabled,
					SortModeChangedCallback)
			);

		public GridViewColumn SortColumn
		{
			get
			{
				return (GridViewColumn)GetValue(SortColumnProperty);
			}
			set
			{
				SetValue(SortColumnProperty, value);
			}
		}

		public ListSortDirection SortDirection
		{
			get
			{
				return (ListSortDirection)GetValue(SortDirectionProperty);
			}
			set
			{
				SetValue(SortDirectionProperty, value);
			}
		}

		public TreeListViewSortMode SortMode
		{
			get
			{
				return (TreeListViewSortMode)GetValue(SortModeProperty);
			}
			set
			{
				SetValue(SortModeProperty, value);
			}
		}

		/// <summary>
		/// A column that is not in Columns, or null, is coerced to null. UpdateSortState then sorts
		/// nothing and clears the old column's arrow.
		/// </summary>
		static private object CoerceSortColumnCallback(DependencyObject d, object baseValue)
		{
			TreeListView self = (TreeListView)d;
			GridViewColumn value = (GridViewColumn)baseValue;

			return self.Columns.Contains(value) ? baseValue : null;
		}

		static private void SortColumnChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TreeListView self = (TreeListView)d;
			self.UpdateSortState();
		}

		static private void SortDirectionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TreeListView self = (TreeListView)d;
			self.UpdateSortState();
		}

		/// <summary>
		/// The old mode's handler is removed before the new mode's handler is added. Removing works
		/// with a fresh delegate because delegates compare equal by target and method. The handler
		/// sits on the whole view, so any bubbling button click reaches ColumnHeader_Click, which
		/// ignores anything that is not a column header.
		/// </summary>
		static private void SortModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TreeListView self = (TreeListView)d;

			if ((TreeListViewSortMode)e.OldValue == TreeListViewSortMode.ProgrammaticOrHeaderClick)
			{
				self.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(self.ColumnHeader_Click));
			}

			if ((TreeListViewSortMode)e.NewValue == TreeListViewSortMode.ProgrammaticOrHeaderClick)
			{
				self.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(self.ColumnHeader_Click));
			}

			self.UpdateSortState();
		}

		/// <summary>
		/// Created on first access; the same collection is returned on every later access.
		/// </summary>
		GridViewColumnCollection _columns;
		public GridViewColumnCollection Columns
		{
			get
			{
				if (_columns == null)
				{
					_columns = new GridViewColumnCollection();
				}
				return _columns;
			}
		}

		/// <summary>
		/// Clicking a different column selects it in Ascending order. Clicking the sorted column
		/// again flips the order, Ascending to Descending and back. While _inHeaderClickHandler is
		/// set, the property changes made here do not re-sort; the sort runs once in finally, after
		/// column and direction both hold their new values.
		/// </summary>
		private void ColumnHeader_Click(object sender, RoutedEventArgs e)
		{
			bool columnCaptionClicked = false;

			_inHeaderClickHandler = true;
			try
			{
				GridViewColumnHeader header = e.OriginalSource as GridViewColumnHeader;
				// OriginalSource that is not a header (another button) is skipped, and so is a
				// Padding-role header, which has no column of its own.
				if (header != null && header.Role != GridViewColumnHeaderRole.Padding)
				{
					columnCaptionClicked = true;

					if (header.Column != SortColumn)
					{
						SortDirection = ListSortDirection.Ascending;
						SortColumn = header.Column;
					}
					else if (SortDirection == ListSortDirection.Ascending)
					{
						SortDirection = ListSortDirection.Descending;
					}
					else
					{
						SortDirection = ListSortDirection.Ascending;
					}
				}
			}
			finally
			{
				_inHeaderClickHandler = false;
				if (columnCaptionClicked)
				{
					UpdateSortState();
				}
			}

		}

		/// <summary>
		/// Does nothing while a header click is in progress. Otherwise it clears all sort
		/// descriptions and removes the arrow from the previous column if sorting is off or the
		/// column changed. If a column is set and sorting is enabled, it then adds one description
		/// and sets the matching arrow template, and last records the column for the next call.
		/// </summary>
		private void UpdateSortState()
		{
			if (_inHeaderClickHandler)
			{
				return;
			}

			var itemsColView = Items;

			itemsColView.SortDescriptions.Clear();

			if (_oldSortColumn != null)
			{
				if (SortMode == TreeListViewSortMode.Disabled ||
					SortColumn != _oldSortColumn)
				{
					_oldSortColumn.HeaderTemplate = null;
				}
			}

			if (SortColumn != null && SortMode != TreeListViewSortMode.Disabled)
			{
				var index = Columns.IndexOf(SortColumn);

				// The property path indexes into each row by column position. For example, the
				// third column has index 2, giving "[2]", so rows are compared on element 2 of
				// their collection.
				itemsColView.SortDescriptions.Add(new SortDescription(String.Format("[{0:D}]", index), SortDirection));

				if (SortDirection == ListSortDirection.Ascending)
				{
					// TryFindResource gives null when the key is not found, and that leaves the
					// header with no template.
					DataTemplate template = TryFindResource("HeaderTemplateArrowUp") as DataTemplate;
					SortColumn.HeaderTemplate = template;
				}
				else
				{
					DataTemplate template = TryFindResource("HeaderTemplateArrowDown") as DataTemplate;
					SortColumn.HeaderTemplate = template;
				}
			}

			_oldSortColumn = SortColumn;
			_oldSortDirection = SortDirection;
		}

		/// <summary>
		/// True only while ColumnHeader_Click is running.
		/// </summary>
		bool _inHeaderClickHandler = false;

		/// <summary>
		/// The column whose HeaderTemplate UpdateSortState last set, so the arrow can be removed
		/// when the sort column changes or sorting is disabled.
		/// </summary>
		GridViewColumn _oldSortColumn;
		ListSortDirection _oldSortDirection;


		#endregion

	}


	/// <summary>
	/// A container whose Level gives its nesting depth: 0 for top-level items, 1 for their
	/// children, and so on.
	/// </summary>
	public class TreeListViewItem : MultiSelectTreeViewItem
	{
		static TreeListViewItem()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(TreeListViewItem),
				new FrameworkPropertyMetadata(typeof(TreeListViewItem)));
		}

		#region Level dependency property

		public static readonly DependencyProperty LevelProperty =
			DependencyProperty.Register(
				"Level",
				typeof(int),
				typeof(TreeListViewItem),
				new UIPropertyMetadata(0)
			);

		public int Level
		{
			get
			{
				return (int)GetValue(LevelProperty);
			}
			set
			{
				SetValue(LevelProperty, value);
			}
		}

		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			base.OnVisualParentChanged(oldParent);

			// Don't assume that parent item container is always
			// a TreeViewItem, it need not be in a TreeView.

			TreeListViewItem parentItem = ItemsControl.ItemsControlFromItemContainer(this) as TreeListViewItem;

			// The value is computed only when the visual parent changes, and it is based on the
			// parent's Level at that moment. For example, an item inside a Level 1 item gets 2,
			// while an item directly in the view gets 0.
			Level = (parentItem != null) ? parentItem.Level + 1 : 0;
		}

		#endregion

		/// <summary>
		/// Nested items generate the same container type, so Level is maintained at every depth.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new TreeListViewItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is TreeListViewItem;
		}
	}

	/// <summary>
	/// The row's cell values are the collection's own elements, and child rows are kept separately
	/// in Children.
	/// </summary>
	public class TreeListViewRowData : System.Collections.ObjectModel.ObservableCollection<Object>, INotifyPropertyChanged
	{
		/// <summary>
		/// The children collection is given this row as its owner, which GetItemContainer relies
		/// on. Its TreeDataChanged is forwarded so that a change anywhere below bubbles up.
		/// _listView stays null until SetListView is called.
		/// </summary>
		public TreeListViewRowData()
		{
			_children = new TreeListViewRowDataCollection();
			_children._owner = this;
			_children.TreeDataChanged += OnChildrenTreeDataChanged;
			_listView = null;			// is set to GDListView after list view creation
        }

		public delegate void VoidEvent();
		public event VoidEvent TreeDataChanged;

		void OnChildrenTreeDataChanged()
		{
			if (TreeDataChanged != null)
			{
				TreeDataChanged();
			}
		}

		/// <summary>
		/// Each added or removed element is cast to ImageAndTextData, so elements must be of that
		/// type. Handlers are attached to added elements and detached from removed ones before the
		/// base class raises CollectionChanged.
		/// </summary>
		protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (ImageAndTextData oldItem in e.OldItems)
				{
					oldItem.PropertyChanged -= DataPropertyChanged;
				}
			}

			if (e.NewItems != null)
			{
				foreach (ImageAndTextData newItem in e.NewItems)
				{
					newItem.PropertyChanged += DataPropertyChanged;
				}
			}

			base.OnCollectionChanged(e);
		}

		/// <summary>
		/// Only changes to a cell's Text raise TreeDataChanged; other cell properties do not.
		/// </summary>
		void DataPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Text" && TreeDataChanged != null)
			{
				TreeDataChanged();
			}
		}

		/// <summary>
		/// Must be called before IsSelectedEx is set, because its setter calls into this list view.
		/// </summary>
		public void SetListView(GDListView listView)
		{
			_listView = listView;
		}

		public TreeListViewRowDataCollection Children
		{
			get
			{
				return _children;
			}
		}

		public TreeListViewRowData Parent
		{
			get
			{
				return _parent;
			}
		}

		/// <summary>
		/// Parent has no public setter; this sets it and notifies bindings.
		/// </summary>
		internal void InternalSetParent(TreeListViewRowData parent)
		{
			_parent = parent;
			OnPropertyChanged(new PropertyChangedEventArgs("Parent"));
		}

		public bool IsSelectable
		{
			get
			{
				return _isSelectable;
			}
			set
			{
				_isSelectable = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsSelectable"));
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsSelected"));
			}
		}

		/// <summary>
		/// The setter ignores the assigned value. It reads the Ctrl and Shift key state and hands
		/// the row to the list view's HandleSelection. The stored value changes only through
		/// SetSelectedEx.
		/// </summary>
		public bool IsSelectedEx
		{
			get
			{
				return _isSelectedEx;
			}
			set
			{
				bool ctrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
				bool shiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
				_listView.HandleSelection(this, ctrlDown, shiftDown);
			}
		}

		/// <summary>
		/// Sets the stored value directly, without going through the list view's selection
		/// handling.
		/// </summary>
		internal void SetSelectedEx(bool value)
		{
			_isSelectedEx = value;
			OnPropertyChanged(new PropertyChangedEventArgs("IsSelectedEx"));
		}

		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				_isEnabled = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsEnabled"));
			}
		}

		/// <summary>
		/// Besides PropertyChanged, this also raises TreeDataChanged, since expanding or collapsing
		/// changes which rows are shown.
		/// </summary>
		public bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				_isExpanded = value;
				OnPropertyChanged(new PropertyChangedEventArgs("IsExpanded"));

				if (TreeDataChanged != null)
				{
					TreeDataChanged();
				}
			}
		}

		public object TextColor
		{
			get
			{
				return _textColor;
			}
			set
			{
				// A null value is stored as UnsetValue, the same as the initial value, so
				// TextColor never returns null.
				_textColor = (value != null) ? value : System.Windows.DependencyProperty.UnsetValue;
				OnPropertyChanged(new PropertyChangedEventArgs("TextColor"));
			}
		}

		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
				OnPropertyChanged(new PropertyChangedEventArgs("Tag"));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		/// <summary>
		/// Replaces the contents of sdcTo with the sort descriptions of sdcFrom.
		/// </summary>
		/// <param name="sdcTo">sort descriptions to be replaced</param>
		/// <param name="sdcFrom">sort descriptions to copy</param>
		internal void CopySortDescriptions(SortDescriptionCollection sdcTo, SortDescriptionCollection sdcFrom)
		{
			sdcTo.Clear();
			foreach (SortDescription sd in sdcFrom)
			{
				sdcTo.Add(sd);
			}
		}

		/// <summary>
		/// Replaces the children view's sort descriptions with sdcFrom. Nothing is copied if
		/// Children, its View or the view's SortDescriptions is null.
		/// </summary>
		internal void CopySortDescriptionsToChildrenView(SortDescriptionCollection sdcFrom)
		{
			if (Children != null)
			{
				ICollectionView collectionView = Children.View;
				if (collectionView != null)
				{
					SortDescriptionCollection sdc = collectionView.SortDescriptions;
					if (sdc != null)
					{
						CopySortDescriptions(ChildrenViewSortDescriptions, sdcFrom);
					}
				}
			}
		}

		/// <summary>
		/// Called by this TreeListViewRowData's parent.View.SortDescriptions for parent's sort events. 
		/// </summary>
		internal void OnParentSortDescriptionsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Applies the parent's change step by step: removed descriptions are dropped and added
			// ones are appended unless already there. A Reset, such as Clear, carries no item
			// lists, so the full sender collection is copied instead.
			SortDescriptionCollection sdc = this.ChildrenViewSortDescriptions;
			if (e.OldItems != null)
			{
				foreach (SortDescription sd in e.OldItems)
				{
					if (sdc.Contains(sd))
					{
						sdc.Remove(sd);
					}
				}
			}
			if (e.NewItems != null)
			{
				foreach (SortDescription sd in e.NewItems)
				{
					if (!sdc.Contains(sd))
					{
						sdc.Add(sd);
					}
				}
			}
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				CopySortDescriptionsToChildrenView((SortDescriptionCollection)sender);
			}
		}

		/// <summary>
		/// Returns null if any link from Children to the sort descriptions is missing.
		/// </summary>
		internal SortDescriptionCollection ChildrenViewSortDescriptions
		{
			get
			{
				if (this.Children != null)
				{
					ICollectionView cv = this.Children.View;
					if (cv != null)
					{
						SortDescriptionCollection sdc = cv.SortDescriptions;
						if (sdc != null)
						{
							return sdc;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Traverses the tree views data x item relationships until the item representing this object is found.
		/// If item is not yet generated, null is returned.
		/// </summary>
		/// <param name="parentTreeView">a TreeView or TreeViewItem in the tree of parentage until the tree view</param>
		/// <returns>A DependancyObject, TreeViewItem or TreeView, if the item container has been generated, else null</returns>
		public DependencyObject GetItemContainer(TreeView parentTreeView)
		{
			// The tree view's ItemsSource must be a ListCollectionView over a
			// TreeListViewRowDataCollection; its owner is the root row, which is not shown.
			ListCollectionView collectionView = parentTreeView.ItemsSource as ListCollectionView;
			if (collectionView == null)
			{
				return null;
			}

			TreeListViewRowDataCollection collection = collectionView.SourceCollection as TreeListViewRowDataCollection;
			if (collection == null)
			{
				return null;
			}

			TreeListViewRowData owner = collection.Owner;
			if (owner == null)
			{
				return null;
			}

			// A row directly under the root is looked up in the tree view itself. A deeper row
			// first recurses to get its parent's container, then asks that container's generator.
			// For example, a grandchild of the root resolves its parent's container and then its
			// own.
			ItemsControl parentItem = ((this.Parent == owner) ? parentTreeView : this.Parent.GetItemContainer(parentTreeView)) as ItemsControl;
			if (parentItem == null)
			{
				return null;
			}

			DependencyObject containerForMe = parentItem.ItemContainerGenerator.ContainerFromItem(this);
			return containerForMe;
		}

		/// <summary>
		/// Can return null if this is the top, presenting node in the tree.
		/// Otherwise, aims to return the previous sibling or, if none exist, the parent.
		/// </summary>
		public TreeListViewRowData ItemViewedAbove()
		{
			// Takes the last expanded descendant of the previous sibling. With no previous sibling
			// it returns the parent, unless the parent is the hidden root, in which case it
			// returns null.
			TreeListViewRowData idxAbove = PreviousSibling();
			if (idxAbove != null)
			{
				return idxAbove.LastViewedDescendant(true);
			}
			else if (_parent != null && _parent._parent != null)
			{
				return _parent;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns next visible descendant, in order first child if expanded, next sibling, or closest uncle.
		/// Break loop at _parent == null because that is the top node of the tree and not one that is presented.
		/// </summary>
		public TreeListViewRowData ItemViewedBelow()
		{
			// return first child if expanded
			if (this._isExpanded && _children.View.Count > 0)
			{
				// The first child comes from the children's view, so it is first in sorted order.
				return _children.View.GetItemAt(0) as TreeListViewRowData;
			}

			// Walks up the ancestors until it reaches one that has a next sibling, stopping below
			// the root. For example, the last child of a last child returns its parent's next
			// sibling.
			for (TreeListViewRowData testNode = this; testNode._parent != null; testNode = testNode._parent)
			{
				TreeListViewRowData nextNode = testNode.NextViewedSibling();

				if (nextNode != null)
				{
					return nextNode;
				}
			}

			return null;
		}


		/// <summary>
		/// null if there is no parent or this is the last item in the parent's list.
		/// </summary>
		public TreeListViewRowData NextViewedSibling()
		{
			if (_parent == null)
			{
				// top most
				return null;
			}
			ListCollectionView view = _parent.Children.View;
			int index = view.IndexOf(this);
			// Index is taken from the sorted view. It is -1 if the row is not in the view, and
			// then null is returned.
			if (0 <= index && index < view.Count - 1)
			{
				return view.GetItemAt(++index) as TreeListViewRowData;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// null if there is no parent or this is the first item in the parent's list.
		/// </summary>
		public TreeListViewRowData PreviousSibling()
		{
			if (_parent == null)
			{
				// top most
				return null;
			}
			ListCollectionView view = _parent.Children.View;
			int index = view.IndexOf(this);
			if (0 < index && index < view.Count)
			{
				return view.GetItemAt(--index) as TreeListViewRowData;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Null if this node has no visible children.
		/// </summary>
		public TreeListViewRowData LastViewedChild(bool expandedOnly)
		{
			// With expandedOnly false, a collapsed row still reports its last child.
			if (expandedOnly && !IsExpanded)
			{
				return null;
			}
			ListCollectionView view = Children.View;
			int count = view.Count;
			if (count == 0)
			{
				return null;
			}
			else
			{
				return view.GetItemAt(count - 1) as TreeListViewRowData;
			}
		}

		/// <summary>
		/// Returns the last visible descendant of this node
		/// </summary>
		public TreeListViewRowData LastViewedDescendant(bool expandedOnly)
		{
			// Steps down to the last child again and again until a row has no qualifying child.
			// For example, with A expanded, its last child B expanded, and B's last child C
			// collapsed, the result is C. A row with no qualifying children returns itself.
			TreeListViewRowData oldestVisibledesc = this;
			
			for (TreeListViewRowData testNode = this; testNode != null; testNode = oldestVisibledesc)
			{
				TreeListViewRowData nextNode = testNode.LastViewedChild(expandedOnly);
				if (nextNode == null)
				{
					break;
				}
				oldestVisibledesc = nextNode;
			}

			return oldestVisibledesc;
		}


		TreeListViewRowDataCollection _children;
		GDListView _listView;
		TreeListViewRowData _parent;
		bool _isSelectable = true;
		bool _isSelected;					// warning: use IsSelectedEx when a true multi-select response wanted instead of name's literal response
		bool _isSelectedEx;
		bool _isEnabled = true;
		bool _isExpanded;
		object _textColor = DependencyProperty.UnsetValue;
		object _tag;
	}
}
