/*
 * Receives gallery tool clicks, with the same signature as the GalleryToolClicked delegate.
 */
namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGalleryHandler
    {
        void OnGalleryToolClicked(object sender, GalleryToolClickedEventArgs e);
    }
}
