/*
 * Shows an IGuiTable in a WPF DataGrid. SetTable builds one text column per table column, bound by
 * position to each row's Cells. Edits are blocked per cell in BeginningEdit. Writes come back
 * through SourceUpdated as OnCellValueChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Shows an IGuiTable in a WPF DataGrid: one column per header, one row per table row. An edit
    /// writes the cell's Value and raises OnCellValueChanged; cells without AllowEdit are read-only.
    /// </summary>
    public class DataGridProxy : ControlProxy, IGuiDataGrid
    {
        private readonly DataGrid _grid = new DataGrid();

        public DataGridProxy()
        {
            _grid.AutoGenerateColumns = false;
            _grid.CanUserAddRows = false;
            _grid.Resources.MergedDictionaries.Add(DataGridResources.TheDictionary);
            // The column's index in the grid selects the cell in the row. An edit is cancelled
            // when the item is not an IGuiTableRow, when the row is too short (column 3 on a
            // two-cell row), or when the cell forbids editing.
            _grid.BeginningEdit += (s, e) =>
            {
                int col = _grid.Columns.IndexOf(e.Column);
                IGuiTableRow row = e.Row.Item as IGuiTableRow;
                e.Cancel = row == null || col >= row.Cells.Count || !row.Cells[col].AllowEdit;
            };
            // This fires only because each column binding sets NotifyOnSourceUpdated. The cell
            // reports its own Row and Column, so sorting the grid does not change what is sent.
            Binding.AddSourceUpdatedHandler(_grid, (s, e) =>
            {
                BindingExpression expr = BindingOperations.GetBindingExpression(e.TargetObject, e.Property);
                IGuiTableCell cell = expr == null ? null : expr.ResolvedSource as IGuiTableCell;
                if (cell != null && OnCellValueChanged != null)
                    OnCellValueChanged(this, new CellValueChangedEventArgs(cell.Row, cell.Column, cell.Value));
            });
            Control = _grid;
        }

        public event CellValueChanged OnCellValueChanged;

        public void SetTable(IGuiTable table)
        {
            // Clearing first keeps earlier columns from piling up when a table is set twice.
            Clear();
            _grid.CanUserSortColumns = table.Sortable;
            for (int i = 0; i < table.NumberOfColumns; i++)
            {
                DataGridTextColumn column = new DataGridTextColumn();
                // The cell is found by its position in the row, so every row needs a cell at index
                // i for it to show.
                column.Binding = new Binding("Cells[" + i + "].Value") { NotifyOnSourceUpdated = true };
                // Sorting uses the cell's value rather than the cell object.
                column.SortMemberPath = "Cells[" + i + "].Value";
                // Columns beyond the header list get no label. A width of 0 or less keeps the
                // grid's default width.
                if (i < table.Headers.Count)
                {
                    column.Header = table.Headers[i].Label;
                    if (table.Headers[i].ColumnWidth > 0)
                        column.Width = table.Headers[i].ColumnWidth;
                }
                _grid.Columns.Add(column);
            }
            _grid.ItemsSource = table.Rows;
        }

        public void Clear()
        {
            _grid.ItemsSource = null;
            _grid.Columns.Clear();
        }

        public void Show()
        {
            _grid.Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            _grid.Visibility = Visibility.Collapsed;
        }

        public void ReSort()
        {
            // Refreshing the default view reapplies the current sort after values change. Without
            // an items source there is nothing to refresh.
            ICollectionView view = _grid.ItemsSource == null ? null : CollectionViewSource.GetDefaultView(_grid.ItemsSource);
            if (view != null)
                view.Refresh();
        }
    }
}
