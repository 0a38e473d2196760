/*
 * Gives an element a settable key tip string.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiKeyTipable
    {
        string KeyTip { get; set; }
    }
}
