using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Syrevex.CustomGuiService
{
    public class MouseUtilities
    {
        /// <summary>
        /// Sequential layout of two 32-bit ints matches the Win32 POINT that the native calls fill
        /// in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Win32Point
        {
            public Int32 X;
            public Int32 Y;
        }
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref Win32Point pt);

        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(IntPtr hwnd, ref Win32Point pt);

        /// <summary>
        /// Returns the cursor position relative to the top-left of relativeTo, or on the screen when
        /// relativeTo is null. relativeTo must be shown in an HwndSource window, or the cast or the
        /// null source throws.
        /// </summary>
        public static Point GetMousePosition(System.Windows.Media.Visual relativeTo)
        {
            Win32Point mouse = new Win32Point();
            GetCursorPos(ref mouse);
            if (relativeTo == null)
                return new Point(mouse.X, mouse.Y);

            System.Windows.Interop.HwndSource presentationSource =
                    (System.Windows.Interop.HwndSource)PresentationSource.FromVisual(relativeTo);

            ScreenToClient(presentationSource.Handle, ref mouse);
            Point clientPosition = presentationSource.CompositionTarget.TransformFromDevice.Transform(new Point(mouse.X, mouse.Y));
            GeneralTransform transform = relativeTo.TransformToAncestor(presentationSource.RootVisual);
            Point relativePosition = transform.Transform(new Point(0, 0));

            // Example: with the cursor at client (150, 80) and relativeTo offset (100, 50) inside
            // the root, the result is (50, 30).
            return new Point(clientPosition.X - relativePosition.X, clientPosition.Y - relativePosition.Y);
        }

        /// <summary>
        /// Moves the cursor to a point on the screen.
        /// </summary>
        public static void SetMousePosition(Point screenPoint)
        {
            SetCursorPos((int)screenPoint.X, (int)screenPoint.Y);
        }
    }
}
