/*
 * Exposes a settable help URL string for a GUI element.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiHelpProvider
    {
        string HelpURL { get; set; }
    }
}
