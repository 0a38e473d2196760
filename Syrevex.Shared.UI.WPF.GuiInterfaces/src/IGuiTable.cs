/*
 * Table model for IGuiDataGrid, with a column count, a sortable flag, observable row and header
 * collections, and column types.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTable
    {
        int NumberOfColumns { get; set; }

        Boolean Sortable { get; set; }

        TableRowCollection Rows { get; }
        TableHeaderCollection Headers { get; }
        IList<ColumnType> ColumnTypes { get; set; }
    }
}
