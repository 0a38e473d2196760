using System.Windows.Controls;

namespace EVDARIA
{
    /// <summary>
    /// A slider whose thumb goes straight to where it is pressed and follows the drag from there.
    /// </summary>
    public class DragSlider : Slider
    {
        public DragSlider()
        {
            IsMoveToPointEnabled = true;
        }
    }
}
