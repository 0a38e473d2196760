/*
 * Content control that pairs a GDIntSlider with left and right Labels. It finds the three by part
 * name in its template and exposes them through read-only getters.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    [TemplatePart( Name = "PART_LeftLabel", Type = typeof( Label ) )]
    [TemplatePart( Name = "PART_RightLabel", Type = typeof( Label ) )]
    [TemplatePart( Name = "PART_Slider", Type = typeof( GDIntSlider ) )]
    public class GDLabeledIntSlider : ContentControl
    {
        private Label _leftLabel;
        private Label _rightLabel;
        private GDIntSlider _slider;
        static GDLabeledIntSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDLabeledIntSlider), new FrameworkPropertyMetadata(typeof(GDLabeledIntSlider)));
        }

        public GDLabeledIntSlider()
        {

            // If no resource is keyed by this type, FindResource throws. Calling ApplyTemplate
            // here fills the part fields before construction ends.
            Style = FindResource(typeof(GDLabeledIntSlider)) as Style;
            ApplyTemplate();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A part that is absent or of another type leaves its field null, and its getter
            // returns null.
            _leftLabel = GetTemplateChild("PART_LeftLabel") as Label;
            _rightLabel = GetTemplateChild("PART_RightLabel") as Label;
            _slider = GetTemplateChild("PART_Slider") as GDIntSlider;
        }

        public Label LeftLabel { get { return _leftLabel; } }
        public Label RightLabel { get { return _rightLabel; } }
        public GDIntSlider Slider { get { return _slider; } }
    }
}
