/*
 * Button that also holds a checked state, which can be set directly or bound.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiCheckBox : IGuiButton, IGuiControl
    {
        bool Checked { get; set; }
        void BindChecked(object source, string path);
    }
}
