/*
 * Control with a header string and a flag that allows closing.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiContentControl : IGuiControl
    {
        string Header { get; set; }
        bool AllowClose { get; set; }
    }
}
