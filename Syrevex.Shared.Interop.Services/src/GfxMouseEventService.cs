/*
 * Holds the graphics views' mouse events and one context menu. Each SetContextMenu call replaces
 * the menu held before, and ContextMenu returns the latest one, or null before the first call.
 */
using System.Windows.Forms;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Mouse events of the graphics views and the context menu they open.
    /// </summary>
    public class GfxMouseEventService : IGfxMouseEventService
    {
        private IGfxContextMenu contextMenu_;

        public virtual event MouseEventHandler OnMousePress;
        public virtual event MouseEventHandler OnMouseRelease;
        public virtual event MouseEventHandler OnMouseMove;
        public virtual event MouseEventHandler OnMouseWheel;

        public virtual void SetContextMenu(IGfxContextMenu menu, MouseButton button)
        {
            contextMenu_ = menu;
        }

        public virtual IGfxContextMenu ContextMenu
        {
            get { return contextMenu_; }
        }
    }
}
