/*
 * Settable command data: reference name, text, image, a nullable integer parameter and an extra
 * string.
 */
using System;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    public interface IGuiCommand
    {
        String RefName { get; set; }
        String Text { get; set; }
        ImageSource Image { get; set; }
        int? Parameter { get; set; }
        String ExtraString {get; set;}
    }
}
