using System.Collections.Generic;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Hands the 3D mouse's motion (three translation then three rotation axes) to the native
    /// view.
    /// </summary>
    public class TDInputDeviceService : ITDInputDeviceService
    {
        public virtual void SetOrientation(IList<float> orientation)
        {
            NativeSpaceMouse.SetOrientation(orientation);
        }
    }
}
