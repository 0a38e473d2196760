/*
 * Holds galleries by name: reading an unknown name returns null rather than throwing, and
 * assigning a name adds the gallery or replaces the one already stored under it.
 */
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Collections.Generic;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    internal class GalleryService : IGalleryService
    {
        private Dictionary<string, IGuiGallery> galleries =
            new Dictionary<string, IGuiGallery>();
        public IGuiGallery this[string name]
        {
            get
            {
                if (galleries.ContainsKey(name))
                {
                    return galleries[name];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                galleries[name] = value;
            }
        }
    }
}
