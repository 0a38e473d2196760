/*
 * Sealed observable list of table headers, used as IGuiTable.Headers.
 */
using System.Collections.ObjectModel;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public sealed class TableHeaderCollection : ObservableCollection<IGuiTableHeader>
    {
    }
}
