/*
 * Sealed observable list of table rows, used as IGuiTable.Rows.
 */
using System.Collections.ObjectModel;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public sealed class TableRowCollection : ObservableCollection<IGuiTableRow>
    {
    }
}
