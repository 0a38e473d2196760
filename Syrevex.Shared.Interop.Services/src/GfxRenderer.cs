using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// The native core's renderer of the graphics views.
    /// </summary>
    public class GfxRenderer
    {
        private static GfxRenderer instance_ = new GfxRenderer();

        public static GfxRenderer Instance()
        {
            return instance_;
        }

        public void Redraw(bool full)
        {
            NativeRenderer.Redraw(full);
        }
    }
}
