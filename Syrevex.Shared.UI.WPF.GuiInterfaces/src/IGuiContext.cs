/*
 * A context is both a control and a tab container, and it also has text.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiContext : IGuiControl, IGuiTabContainer
    {
        string Text {get; set;}
    }
}
