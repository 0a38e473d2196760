using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// This class represents a table.
    /// </summary>
    /// <remarks>Rows get added with child (leaf) columns (cells).  Header columns can also be added.</remarks>
    sealed class DataGridTable : IGuiTable
    {
        private TableRowCollection _rows = new TableRowCollection();
        private TableHeaderCollection _headers = new TableHeaderCollection();
        private int _numColumns;
        private bool _sortable;

        /// <summary>
        /// List of column types.
        /// </summary>
        private List<ColumnType> _columnTypes = new List<ColumnType>();

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public int NumberOfColumns
        {
            get { return _numColumns; }
            set { _numColumns = value; }
        }

        /// <summary>
        /// Gets the rows.
        /// </summary>
        /// <value>The rows.</value>
        public TableRowCollection Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// Gets the headers.
        /// </summary>
        /// <value>The headers.</value>
        public TableHeaderCollection Headers
        {
            get { return _headers; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataGridTable"/> is sortable.
        /// </summary>
        /// <value><c>true</c> if sortable; otherwise, <c>false</c>.</value>
        public bool Sortable
        {
            get { return _sortable; }
            set { _sortable = value; }
        }

        /// <summary>
        /// Reachable only through IGuiTable. The setter copies into the existing list instead of
        /// keeping the caller's list, so a list already handed out by the getter stays current. A
        /// null value throws.
        /// </summary>
        IList<ColumnType> IGuiTable.ColumnTypes
        {
            get { return _columnTypes; }
            set
            {
                // Cleared first so the list ends up equal to the given sequence instead of being
                // appended to.
                _columnTypes.Clear();
                foreach (ColumnType colType in value)
                {
                    _columnTypes.Add(colType);
                }
            }
        }
    }
}
