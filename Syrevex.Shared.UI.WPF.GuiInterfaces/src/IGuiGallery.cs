/*
 * Gallery that repeats the command, image and text members of IGuiButton without inheriting from
 * it. It adds an integer Order list, a tool-click event and a handler name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiGallery : IGuiControl
    {
        event Clicked OnClicked;

        String Command { get; set; }
        void BindCommand(object source, string path);

        ImageSource Image { get; set; }
        void BindImage(object source, string path);

        String Text { get; set; }
        void BindText(object source, string path);

        List<int> Order { get; set; }

        event GalleryToolClicked OnGalleryToolClicked;

        /// <summary>
        /// The handler is named by a string, not held as an IGalleryHandler instance.
        /// </summary>
        string GalleryHandler { get; set; }
    }
}
