#region Using directives

using Syrevex.Shared.UI.WPF.GuiInterfaces;

#endregion

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// This class represents a row in a table.
    /// </summary>
    sealed class DataGridRow : IGuiTableRow
    {
        /// <summary>
        /// Gets the cells.
        /// </summary>
        /// <value>The cells.</value>
        public TableCellCollection Cells
        {
            // The collection is created with the row and never replaced, so cells are added to it
            // in place.
            get { return _cells; }
        }

        /// <summary>
        /// holds the cells in this row.
        /// </summary>
        private TableCellCollection _cells = new TableCellCollection();
    }
}
