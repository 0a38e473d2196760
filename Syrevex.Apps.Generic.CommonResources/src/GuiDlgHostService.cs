using System.Windows.Controls;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// Where dialogs are hosted: modeless ones in NonModalHost (the dock manager's dialog tile),
    /// modal ones in ModalHost.
    /// </summary>
    public interface IGuiDlgHostService
    {
        Control NonModalHost { get; set; }
        ContentControl ModalHost { get; set; }
    }

    /// <summary>Service key of the control that hosts modal dialogs.</summary>
    public interface IModalDialogHost
    {
    }

    public class GuiDlgHostService : IGuiDlgHostService
    {
        public Control NonModalHost { get; set; }
        public virtual ContentControl ModalHost { get; set; }
    }
}
