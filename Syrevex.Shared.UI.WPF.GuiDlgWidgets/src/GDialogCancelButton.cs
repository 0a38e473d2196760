/*
 * Cancel button type that adds nothing to GDPushButton's behavior.
 */
namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class GDialogCancelButton : GDPushButton
    {
    }
}
