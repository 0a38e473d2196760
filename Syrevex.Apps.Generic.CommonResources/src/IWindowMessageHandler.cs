using System;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Callers use the handled flag to show that the message was consumed.
    /// </summary>
    public interface IWindowMessagehandler
    {
        /// <summary>
        /// WndProc handles all of our main window messages
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref bool handled);
    }
}
