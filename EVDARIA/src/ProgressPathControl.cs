using System;
using System.Windows;
using System.Windows.Media;

namespace EVDARIA
{
    /// <summary>
    /// Shows scan progress (ProgValue from 0 to 1) as a bar along its bottom edge, over the scan button
    /// without taking its clicks.
    /// </summary>
    public class ProgressPathControl : FrameworkElement
    {
        public static readonly DependencyProperty ProgValueProperty = DependencyProperty.Register("ProgValue", typeof(double),
            typeof(ProgressPathControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double ProgValue
        {
            get { return (double)GetValue(ProgValueProperty); }
            set { SetValue(ProgValueProperty, value); }
        }

        public ProgressPathControl()
        {
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double width = ActualWidth * Math.Max(0.0, Math.Min(1.0, ProgValue));
            drawingContext.DrawRectangle(Brushes.SteelBlue, null, new Rect(0, Math.Max(0.0, ActualHeight - 4), width, Math.Min(4.0, ActualHeight)));
        }
    }
}
