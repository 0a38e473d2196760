/*
 * Editor control whose image, caption and text can each be set directly or bound to a path on a
 * source object.
 */
using System;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiEditor : IGuiControl
    {
        ImageSource Image { get; set; }
        void BindImage(object source, string path);

        String Caption { get; set; }
        void BindCaption(object source, string path);

        String Text { get; set; }
        void BindText(object source, string path);
    }
}
