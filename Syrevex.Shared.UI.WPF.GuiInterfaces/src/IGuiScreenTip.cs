/*
 * Screen tip that exposes its owner as a read-only IGuiToolTipable.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiScreenTip
    {
        IGuiToolTipable TipableOwner { get; }
    }
}
