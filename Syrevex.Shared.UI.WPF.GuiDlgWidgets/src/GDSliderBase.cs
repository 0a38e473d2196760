using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Base of the wheel and slider widgets; they override the thumb drag handlers.
    /// </summary>
    public class GDSliderBase : Slider
    {
    }

    /// <summary>
    /// Slider over a floating-point range (PART_Slider of GDLabeledFloatSlider).
    /// </summary>
    public class GDFloatWheel : GDSliderBase
    {
    }

    /// <summary>
    /// Slider over whole numbers (PART_Slider of GDLabeledIntSlider): the thumb snaps to integers.
    /// </summary>
    public class GDIntSlider : GDSliderBase
    {
        public GDIntSlider()
        {
            TickFrequency = 1;
            IsSnapToTickEnabled = true;
        }
    }
}
