using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Push button of the dialog widgets (OK, Apply, Cancel of GDDialogFrame and the dialogs).
    /// </summary>
    public class GDPushButton : Button
    {
    }
}
