/*
 * Exposes a read-only help caption string for a GUI element.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiCaptionable
    {
        string HelpCaption { get; }
    }
}
