/*
 * A tree-list view with columns that keeps its own multi-row selection and sizes its auto-width
 * columns to fit their content. HandleSelection applies plain, Ctrl and Shift click rules to
 * SelectedItemsList, sets each row's IsSelectedEx flag, and raises one SelectionChanged event
 * listing the rows removed and added. SetColumnWidths measures the first cell of every visible
 * row, indenting each tree level, and runs on load, on resize, on item changes and when any row
 * reports TreeDataChanged. Integer IDs and GridViewColumns are mapped both ways, so AddColumn,
 * RemoveColumn and SortColumnId can work with IDs alone.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Xml;
using System.Windows.Markup;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class GDListView : TreeListView
    {
        /// <summary>
        /// Measures a string in the system message font under en-us rules and returns its width in
        /// device-independent units. Any exception, such as the one a null string causes, yields 0.
        /// </summary>
        public static class GraphicsHelper
        {
            public static double MeasureString(string s)
            {
                try
                {
                    FormattedText ft = new FormattedText(
        s,
        System.Globalization.CultureInfo.GetCultureInfo("en-us"),
        FlowDirection.LeftToRight,
        new Typeface(SystemFonts.MessageFontFamily,
            SystemFonts.MessageFontStyle, SystemFonts.MessageFontWeight, FontStretches.Normal),
        SystemFonts.MessageFontSize,
        Brushes.Black);
                    return ft.Width;
                }
                catch (Exception)
                {
                }
                return 0;
            }
        }
        /// <summary>
        /// These two maps mirror each other: AddColumn adds to both and RemoveColumn removes from
        /// both. Adding an ID that is already mapped makes Dictionary.Add throw.
        /// </summary>
        Dictionary<int, GridViewColumn> _idToGridViewColumn = new Dictionary<int,GridViewColumn>();
        Dictionary<GridViewColumn, int> _gridViewColumnToId = new Dictionary<GridViewColumn, int>();

        /// <summary>
        /// Filled only on the first SetColumnWidths call, from the columns whose width was NaN at
        /// that moment. Columns added afterwards are never auto-sized.
        /// </summary>
        private HashSet<GridViewColumn> _autoColumns;

        private TreeListViewRowData root_;
        /// <summary>
        /// Anchor for Shift-click ranges. A plain click or a Ctrl-click that selects a row sets it;
        /// Shift-clicks leave it unchanged.
        /// </summary>
        private TreeListViewRowData lastSelection_;
        /// <summary>
        /// The selection as this class tracks it, separate from the base control's own selection.
        /// GetSelections hands out this same list instance.
        /// </summary>
        private List<TreeListViewRowData> SelectedItemsList;

        public GDListView()
        {
            root_ = null;
            lastSelection_ = null;
            SelectedItemsList = new List<TreeListViewRowData>();
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are detached from removed rows and attached to new ones. Any TreeDataChanged
        /// event from a listed row then triggers a width recompute. On a Reset, OldItems is null,
        /// so no handlers are detached here. Every item must be a TreeListViewRowData, or the cast
        /// in the foreach throws.
        /// </summary>
        protected override void OnItemsChanged( System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
        {
            if ( e.OldItems != null )
            {
                foreach( TreeListViewRowData rowData in e.OldItems )
                {
                    rowData.TreeDataChanged -= OnTreeDataChanged;
                }
            }

            if ( e.NewItems != null )
            {
                foreach( TreeListViewRowData rowData in e.NewItems )
                {
                    rowData.TreeDataChanged += OnTreeDataChanged;
                }
            }

            base.OnItemsChanged( e );

            // Before the control is loaded, the Loaded handler does the first sizing.
            if ( this.IsLoaded )
                SetColumnWidths();
        }

        private void OnTreeDataChanged()
        {
            if ( this.IsLoaded )
                SetColumnWidths();
        }

        public void SetRoot(TreeListViewRowData root)
        {
            root_ = root;
        }

        /// <summary>
        /// Sets the row flag, then brings the list in line with it; the Contains check keeps
        /// duplicates out. No SelectionChanged event is raised, and selecting a row does not make
        /// it the Shift anchor.
        /// </summary>
        public void SetSelection(TreeListViewRowData row, bool on)
        {
            row.SetSelectedEx(on);
            bool selected = SelectedItemsList.Contains(row);

            if (!on && selected)
            {
                if (lastSelection_ == row)
                    lastSelection_ = null;
                SelectedItemsList.Remove(row);
            }
            else if (on && !selected)
            {
                SelectedItemsList.Add(row);
            }
        }

        public List<TreeListViewRowData> GetSelections()
        {
            return SelectedItemsList;
        }

        /// <summary>
        /// Ctrl toggles a single row, Shift selects a run of siblings from the anchor, and a plain
        /// click selects only the given row. The rows each branch changes are gathered in unselect
        /// and select and reported together at the end.
        /// </summary>
        public void HandleSelection(TreeListViewRowData row, bool ctrlPressed, bool shiftPressed)
        {
            List<TreeListViewRowData> unselect = new List<TreeListViewRowData>();
            List<TreeListViewRowData> select = new List<TreeListViewRowData>();

            System.Collections.ArrayList removedList = null;
            System.Collections.ArrayList addedList = null;

            if ( ctrlPressed )
            {
                if( row.IsSelectedEx )
                {
                    SelectedItemsList.Remove( row );
                    row.SetSelectedEx( false );
                    unselect.Add( row );
                }
                else
                {
                    SelectedItemsList.Add( row );
                    row.SetSelectedEx( true );
                    select.Add( row );
                    lastSelection_ = row;
                }
            }
            else if ( shiftPressed )
            {
                // Shift does nothing, and raises no event, unless an anchor exists and shares the
                // clicked row's parent. When both rows are top-level (null parent), the other rows
                // are still cleared here, but the range loop below is skipped.
                if ( lastSelection_ != null && lastSelection_.Parent == row.Parent )
                {
                    foreach ( TreeListViewRowData rd in SelectedItemsList )
                    {
                        if ( rd != lastSelection_ && rd != row )
                        {
                            rd.SetSelectedEx( false );
                            unselect.Add( rd );
                        }
                    }

                    // Removal waits until the loop above has finished, because removing from
                    // SelectedItemsList while enumerating it would throw.
                    foreach( TreeListViewRowData rd in unselect )
                    {
                        SelectedItemsList.Remove(rd);
                    }

                    TreeListViewRowData parentRow = lastSelection_.Parent;

                    if ( parentRow != null )
                    {
                        bool select2row = false;

                        // select2row flips at the anchor and again at the clicked row, so only
                        // rows between them are picked. Example: children A B C D E, anchor B,
                        // click D. B flips it on but is skipped as the anchor, C is added, and D
                        // flips it off but is added because it is the clicked row.
                        foreach ( TreeListViewRowData rd in parentRow.Children )
                        {
                            if ( rd == lastSelection_ || rd == row )
                            {
                                select2row = !select2row;
                            }

                            if ( select2row || rd == row )
                            {
                                if ( rd != lastSelection_ )
                                {
                                    SelectedItemsList.Add( rd );
                                    rd.SetSelectedEx( true );
                                    select.Add( rd );
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // If the clicked row was already selected, it ends up in both the removed and the
                // added lists.
                foreach ( TreeListViewRowData rd in SelectedItemsList )
                {
                    rd.SetSelectedEx( false );
                    unselect.Add( rd );
                }

                SelectedItemsList.Clear();
                SelectedItemsList.Add( row );
                row.SetSelectedEx( true );
                select.Add( row );
                lastSelection_ = row;
            }

            if ( unselect.Count > 0 )
            {
                removedList = new System.Collections.ArrayList( unselect.Count );

                foreach ( TreeListViewRowData rd in unselect )
                {
                    removedList.Add( rd );
                }
            }

            if ( select.Count > 0 )
            {
                addedList = new System.Collections.ArrayList( select.Count );

                foreach ( TreeListViewRowData rd in select )
                {
                    addedList.Add( rd );
                }
            }

            // The event is raised only when rows were removed or added.
            if ( removedList != null || addedList != null )
            {
                // SelectionChangedEventArgs rejects null lists, so an empty list stands in for a
                // side with no changes.
                if ( removedList == null )
                    removedList = new System.Collections.ArrayList( 0 );
                if ( addedList == null )
                    addedList = new System.Collections.ArrayList( 0 );

                SelectionChangedEventArgs args = new SelectionChangedEventArgs( MultiSelectTreeView.SelectionChangedEvent, removedList, addedList );
                OnSelectionChanged( args );
            }
        }


        /// <summary>
        /// Clears the flags and the list without raising SelectionChanged.
        /// </summary>
        public void ClearSelections()
        {
            lastSelection_ = null;

            foreach( TreeListViewRowData rd in SelectedItemsList )
            {
                rd.SetSelectedEx(false);
            }

            SelectedItemsList.Clear();
        }

        /// <summary>
        /// Turns the base tree's single-item change into a SelectionChangedEventArgs holding at
        /// most one removed item and one added item. The original event is marked handled so it
        /// stops bubbling.
        /// </summary>
        void tlv_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> args)
        {
            // eat the original tree item selected changed event
            args.Handled = true;

            System.Collections.IList removedList = new System.Collections.ArrayList(1);
            System.Collections.IList addedList = new System.Collections.ArrayList(1);
            if (args.OldValue != null)
                removedList.Add(args.OldValue);
            if (args.NewValue != null)
                addedList.Add(args.NewValue);

            SelectionChangedEventArgs args2 = new SelectionChangedEventArgs(MultiSelectTreeView.SelectionChangedEvent, removedList, addedList);
            OnSelectionChanged(args2);
        }

        private void GDListView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if ( this.IsLoaded )
                SetColumnWidths();
        }

        private void GDListView_Loaded(object sender, RoutedEventArgs e)
        {
            SetColumnWidths();
        }

        /// <summary>
        /// Each auto column gets the widest measured width. Example: a root row with text 50 wide
        /// and no image gives 0+32+50+25 = 107. Its expanded child with text 40 wide and a 16-wide
        /// image gives 20+32+40+16 = 108, so the column becomes 108.
        /// </summary>
        private void SetColumnWidths()
        {
            GridViewColumnCollection columns = Columns;

            if ( columns == null )
                return;

            // Auto size columns are initially NAN width. User can resize width in UI.
            // So we need to remember initial NANs so subsequent resizing does not
            // convert NANs to user set widths.
            if ( _autoColumns == null )
            {
                _autoColumns = new HashSet<GridViewColumn>();

                foreach ( GridViewColumn column in columns )
                {
                    if ( double.IsNaN( column.Width ) )
                        _autoColumns.Add( column );
                }
            }

            // One slot per column, starting at zero, so index c below lines up with each column's
            // position.
            List<double> columnWidths = new List<double>();
            for ( int i = 0; i < Columns.Count; ++i )
                columnWidths.Add( 0 );

            foreach ( TreeListViewRowData rowData in Items )
            {
                HandleRowDataWidths( rowData, columnWidths, 0);
            }

            int c = 0;

            foreach ( GridViewColumn column in columns )
            {
                if ( _autoColumns.Contains(column) )
                    column.Width = columnWidths[ c ];

                ++c;
            }
        }


        /// <summary>
        /// Only the first cell of each row is measured, and only if it is an ImageAndTextData. The
        /// method recurses into the children of expanded rows only, adding 20 to the indent per
        /// level.
        /// </summary>
        void HandleRowDataWidths( TreeListViewRowData rowData, List<double> columnWidths, double indent )
        {
            int iCol = 0;

            ImageAndTextData tvRowData = rowData[ 0 ] as ImageAndTextData; 
            if ( tvRowData != null )
            {
                string s = tvRowData.Text;

                double d = GraphicsHelper.MeasureString( s ); 

                double w = indent + 32 + d ;
                if ( tvRowData.ImageSource != null )
                    w += (double)tvRowData.ImageSource.Width;
                else
                    w += 25; // adding some magic to account for icons when not present for feature nodes

                columnWidths[ iCol ] = Math.Max( w, columnWidths[ iCol ] );
            }
            ++iCol;
                
            if ( rowData.IsExpanded )
            {
                foreach ( TreeListViewRowData rd in rowData.Children )
                {
                    HandleRowDataWidths( rd, columnWidths, indent + 20 );
                }
            }
        }



        public int SortColumnId
        {
            set
            {
                // An unknown ID makes ColumnFromId return null, which clears the sort column.
                SortColumn = ColumnFromId(value);
            }
            get
            {
                // The getter returns -1 both when no column is sorted and when the sorted column
                // has no ID mapping.
                if (SortColumn == null)
                    return -1;
                else
                    return IdFromColumn(SortColumn);
            }
        }

        public void AddColumn(object Header, double width, int columnId )
        {
            GridViewColumn col = new GridViewColumn();
            col.Header = Header;
            col.Width = width;
            // The doubled braces in the format string produce literal braces, so column ID 3
            // yields {Binding Path=[3]}. Each cell shows the row's indexer value for its column's
            // ID.
            string strValueBinding = string.Format(@"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""><ContentControl Content=""{{Binding Path=[{0}]}}"" /></DataTemplate>", columnId);
            object template = XamlReader.Load(XmlReader.Create(new StringReader(strValueBinding)));
            DataTemplate dataTemplate = (DataTemplate)template;
            col.CellTemplate = dataTemplate;
            Columns.Add(col);

            _idToGridViewColumn.Add(columnId, col);
            _gridViewColumnToId.Add(col, columnId);
        }


        public bool RemoveColumn(int columnId)
        {
            GridViewColumn col = null;

            // An unknown ID returns false and leaves Columns untouched.
            if (_idToGridViewColumn.TryGetValue(columnId, out col))
            {
                _idToGridViewColumn.Remove(columnId);
                _gridViewColumnToId.Remove(col);
                Columns.Remove(col);
                return true;
            }

            return false;
        }
        public GridViewColumn ColumnFromId(int columnId)
        {
            GridViewColumn col = null;

            if (!(_idToGridViewColumn.TryGetValue(columnId, out col)))
                return null;
            else
                return col;
        }

        public int IdFromColumn(GridViewColumn column)
        {
            int id = -1;

            // An unmapped column gives -1; a null column makes the dictionary lookup throw.
            if (!(_gridViewColumnToId.TryGetValue(column, out id)))
                return -1;
            else
                return id;
        }
    }
}
