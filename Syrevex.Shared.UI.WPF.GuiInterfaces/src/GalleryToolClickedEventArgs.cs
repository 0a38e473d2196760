/*
 * Event data for a gallery tool click, raised by IGuiGallery and received by IGalleryHandler. It
 * does not derive from EventArgs, and its properties stay writable after construction.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void GalleryToolClicked(object sender, GalleryToolClickedEventArgs e);

    public class GalleryToolClickedEventArgs
    {
        public GalleryToolClickedEventArgs(string key, object tag, string extra)
        {
            Key = key;
            Tag = tag;
            ExtraCmdString = extra;
        }

        public String Key { get; set; }
        public Object Tag { get; set; }
        public string ExtraCmdString {  get; set; }
    }
}
