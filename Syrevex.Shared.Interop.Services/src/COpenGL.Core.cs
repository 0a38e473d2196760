using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// The half of COpenGL that hands drawing to the native renderer.
    /// </summary>
    public partial class COpenGL
    {
        public virtual unsafe void render()
        {
            NativeRenderer.Render(canvas_);
        }

        private partial class GLStuff
        {
            private static unsafe void MySetPixelFormat(NativeDeviceContext* dc)
            {
                NativeRenderer.SetPixelFormat(dc);
            }
        }
    }
}
