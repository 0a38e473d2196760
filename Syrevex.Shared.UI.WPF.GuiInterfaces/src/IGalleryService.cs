/*
 * Gets or sets galleries by name through a string indexer.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGalleryService
    {
        IGuiGallery this[String name] { get; set; }
    }
}
