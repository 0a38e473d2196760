/*
 * Radio button with a nullable, bindable Checked state and a GroupName string.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiRadio : IGuiButton, IGuiControl
    {
        bool? Checked { get; set; }
        void BindChecked(object source, string path);

        string GroupName { get; set; }
    }
}
