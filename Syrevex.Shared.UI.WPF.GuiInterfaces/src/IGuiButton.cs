/*
 * Button contract in which the command, image and text each have a direct property and a Bind
 * method taking a source object and a path. Clicks arrive through the Clicked delegate with WPF
 * routed event data.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void Clicked(object sender, RoutedEventArgs e);

    public interface IGuiButton : IGuiControl
    {
        event Clicked OnClicked;

        String Command { get; set; }
        void BindCommand(object source, string path);

        ImageSource Image { get; set; }
        void BindImage(object source, string path);

        String Text { get; set; }
        void BindText(object source, string path);

        void BindClick(object source, string path);

        /// <summary>
        /// The parameter is nullable, so a button can carry no parameter at all.
        /// </summary>
        int? Parameter { get; set; }

        String ExtraCmdText { get; set; }

        String Id { get; set; }
    }
}
