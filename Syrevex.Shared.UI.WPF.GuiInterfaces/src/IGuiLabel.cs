/*
 * Label control whose image and text can each be set directly or bound to a path on a source
 * object.
 */
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiLabel : IGuiControl
    {
        ImageSource Image { get; set; }
        void BindImage(object source, string path);

        string Text { get; set; }
        void BindText(object source, string path);
    }
}
