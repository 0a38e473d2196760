/*
 * Shifts its content by a sub-pixel render offset so that the content's top-left corner lands on a
 * whole-number coordinate of the main window. On each layout pass it clears the previous offset
 * and reads where the content's origin falls in the window. It then stores the rounding difference
 * in one reused TranslateTransform. Closest rounds to the nearest value, any other mode but None
 * truncates, and None removes the transform.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class PixelSnapper : UserControl
    {
        private TranslateTransform _transform;
        private static readonly Point _zero = new Point(0, 0);

        public PixelSnapper()
        {
            LayoutUpdated += Snapper_LayoutUpdated;
            Snap = PixelSnapType.Closest;
        }

        public PixelSnapType Snap { get; set; }

        private void Snapper_LayoutUpdated(object sender, EventArgs e)
        {
            var content = Content as UIElement;
            if (content == null) return;

            if (Snap == PixelSnapType.None)
            {
                content.RenderTransform = null;
                return;
            }

            // Zeroing first keeps the old offset from compounding into the position read below.
            if (_transform != null)
            {
                _transform.X = 0;
                _transform.Y = 0;
            }

            if (!content.IsVisible) return;

            var wnd = Application.Current.MainWindow;

            Point topLeft;
            try
            {
                topLeft = content.TransformToAncestor(wnd).Transform(_zero);
            }
            catch (InvalidOperationException)
            {
                return; // we aren't in main window's visual tree
            }

            // For X = 10.6, Closest gives 11 - 10.6 = 0.4, and truncating gives 10 - 10.6 = -0.6.
            double xdiff = Snap == PixelSnapType.Closest ? Math.Round(topLeft.X) - topLeft.X : (int)topLeft.X - topLeft.X;
            double ydiff = Snap == PixelSnapType.Closest ? Math.Round(topLeft.Y) - topLeft.Y : (int)topLeft.Y - topLeft.Y;

            if (xdiff != 0 || ydiff != 0)
            {
                // The transform is created only when a nonzero offset is first needed, then reused
                // on later passes.
                if (_transform == null)
                {
                    _transform = new TranslateTransform();
                    content.RenderTransform = _transform;
                }

                if (xdiff != 0)
                {
                    _transform.X = xdiff;
                }
                if (ydiff != 0)
                {
                    _transform.Y = ydiff;
                }
            }
        }
    }
}
