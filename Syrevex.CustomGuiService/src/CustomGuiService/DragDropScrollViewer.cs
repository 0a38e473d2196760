using System.Windows;
using System.Windows.Controls;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// A scroll viewer that scrolls while something is dragged near its top or bottom edge.
    /// </summary>
    public class DragDropScrollViewer : ScrollViewer
    {
        private const double EdgeSize = 20;

        protected override void OnPreviewDragOver(DragEventArgs e)
        {
            base.OnPreviewDragOver(e);
            double y = e.GetPosition(this).Y;
            if (y < EdgeSize)
                LineUp();
            else if (y > ActualHeight - EdgeSize)
                LineDown();
        }
    }
}
