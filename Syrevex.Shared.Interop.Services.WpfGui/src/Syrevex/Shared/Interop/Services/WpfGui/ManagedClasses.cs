using System.Windows.Controls;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// Put in a FrameworkElement's Tag: the element's id and the native receiver of its events.
    /// </summary>
    internal unsafe class WpfElementTag
    {
        public int id;
        public IGuiReceiver* receiver;

        public WpfElementTag(int id, IGuiReceiver* receiver)
        {
            this.id = id;
            this.receiver = receiver;
        }
    }

    /// <summary>
    /// The text box that edits a cell of a tree-list row.
    /// </summary>
    public class EditBox : TextBox
    {
    }

    /// <summary>
    /// The panel that holds a table's grid.
    /// </summary>
    public class TablePanel : DockPanel
    {
    }

    /// <summary>
    /// Hard-probe data that the native probe dialog keeps in a managed slot.
    /// </summary>
    public class HardProbeInfo
    {
    }
}
