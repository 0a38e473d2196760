/*
 * Grid that takes an IGuiTable, and can clear, show, hide and re-sort it, and report cell edits.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiDataGrid : IGuiControl
    {
        void SetTable(IGuiTable table);
        void Clear();
        void Show();
        void Hide();
        void ReSort();
        event CellValueChanged OnCellValueChanged;
    }
}
