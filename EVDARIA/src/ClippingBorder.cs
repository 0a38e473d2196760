using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace EVDARIA
{
    /// <summary>
    /// Represents a Border that clips rectangularly.  ClippingBorder has the added
    /// (undocumented) ability to clip in a way that enables the child to draw outside
    /// the border. 
    /// </summary>
    public class ClippingBorder : Border
    {
        protected override void OnRender(DrawingContext dc)
        {
            // The clip is rebuilt on every render so it follows the current CornerRadius,
            // BorderThickness and child size.
            OnApplyChildClip();

            base.OnRender(dc);
        }

        public override UIElement Child
        {
            get { return base.Child; }
            set
            {
                if (Child != value)
                {
                    if (Child != null)
                    {
                        // Reset the Child's clip to its original clip in case the Child is reused elsewhere
                        Child.SetValue(UIElement.ClipProperty, _oldClip);
                    }

                    if (value != null)
                    {
                        // Only the child's local value is saved, so handing the child back
                        // restores exactly what it had before this border set a clip.
                        _oldClip = value.ReadLocalValue(UIElement.ClipProperty);
                    }
                    else
                    {
                        _oldClip = null;
                    }

                    base.Child = value;
                }
            }
        }

        protected virtual void OnApplyChildClip()
        {
            UIElement child = Child;
            if (child != null)
            {
                // Corner radius is taken from the top-left corner alone, reduced by half the left
                // border width so the clip follows the border's inner edge; e.g. radius 10 with
                // thickness 4 gives 8, and it never goes below 0.
                _clipRect.RadiusY = _clipRect.RadiusX = Math.Max(0.0, CornerRadius.TopLeft - BorderThickness.Left * 0.5);
                // The clip is the child's own rendered size, so it does not depend on the border's
                // size.
                _clipRect.Rect = new Rect(Child.RenderSize);
                child.Clip = _clipRect;
            }
        }

        private RectangleGeometry _clipRect = new RectangleGeometry();
        private object _oldClip;
    }
}
