using System;
using System.Windows.Forms;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// A 3D mouse (space ball) attached to a window: its driver's messages to that window come in
    /// through ProcessMessage and go out as motion events.
    /// </summary>
    public class SbMouse
    {
        public class Vector
        {
            public float X;
            public float Y;
            public float Z;
        }

        public class MotionEventArgs : EventArgs
        {
            public Vector TranslationVector;
            public Vector RotationVector;
        }

        public delegate void MotionEventHandler(object sender, MotionEventArgs e);

        public event MotionEventHandler MotionEvent;

        private IntPtr hwnd_;

        public SbMouse(IntPtr hwnd)
        {
            hwnd_ = hwnd;
        }

        /// <summary>
        /// Returns the number of devices found.
        /// </summary>
        public int EnumerateDevices()
        {
            return NativeSpaceMouse.EnumerateDevices(hwnd_);
        }

        public void ProcessMessage(Message message)
        {
            NativeSpaceMouse.ProcessMessage(message.HWnd, message.Msg, message.WParam, message.LParam);
        }
    }
}
