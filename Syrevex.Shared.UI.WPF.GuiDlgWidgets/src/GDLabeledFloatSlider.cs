/*
 * Content control that pairs a GDFloatWheel with a left and a right Label. It takes all three from
 * its template by part name and exposes them read-only.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    [TemplatePart( Name = "PART_LeftLabel", Type = typeof( Label ) )]
    [TemplatePart( Name = "PART_RightLabel", Type = typeof( Label ) )]
    [TemplatePart( Name = "PART_Slider", Type = typeof( GDFloatWheel ) )]
    public class GDLabeledFloatSlider : ContentControl
    {
        private Label _leftLabel;
        private Label _rightLabel;
        private GDFloatWheel _slider;
        static GDLabeledFloatSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDLabeledFloatSlider), new FrameworkPropertyMetadata(typeof(GDLabeledFloatSlider)));
        }

        public GDLabeledFloatSlider()
        {

            // FindResource throws if no resource is keyed by this type. ApplyTemplate then runs
            // OnApplyTemplate, so the parts are set before the constructor returns.
            Style = FindResource(typeof(GDLabeledFloatSlider)) as Style;
            ApplyTemplate();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as casts give null for a missing or wrongly typed part, so the matching getter
            // then returns null.
            _leftLabel = GetTemplateChild("PART_LeftLabel") as Label;
            _rightLabel = GetTemplateChild("PART_RightLabel") as Label;
            _slider = GetTemplateChild("PART_Slider") as GDFloatWheel;
        }

        public Label LeftLabel { get { return _leftLabel; } }
        public Label RightLabel { get { return _rightLabel; } }
        public GDFloatWheel Slider { get { return _slider; } }
    }
}
