/*
 * A table row consists only of an observable collection of cells.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTableRow    
    {
        TableCellCollection Cells { get; }
    }
}
