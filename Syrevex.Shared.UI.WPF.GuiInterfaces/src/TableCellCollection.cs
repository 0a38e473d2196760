/*
 * Sealed observable list of table cells, used as IGuiTableRow.Cells.
 */
using System.Collections.ObjectModel;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public sealed class TableCellCollection : ObservableCollection<IGuiTableCell>
    {
    }
}
