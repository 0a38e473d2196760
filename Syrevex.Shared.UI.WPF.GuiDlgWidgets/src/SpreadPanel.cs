using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// SpreadPanel is derived from StackPanel, but it auto-stretches the children in its
    /// primary orientation direction. Padding can also be added to see a gap between the children.
    /// </summary>
    public class SpreadPanel : StackPanel
    {
        /// <summary>
        /// A change re-runs both the measure and arrange passes.
        /// </summary>
        public static readonly DependencyProperty StretchModeProperty = DependencyProperty.Register
        (
            "StretchMode",
            typeof(StretchMode),
            typeof(SpreadPanel),
            new FrameworkPropertyMetadata(
                StretchMode.None,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange)
        );

        #region Padding

        /// <summary>
        /// Reuses Control's Padding property, but here it is the gap added around each child, not
        /// an inset for the whole panel.
        /// </summary>
        public new static readonly DependencyProperty PaddingProperty =
            Control.PaddingProperty.AddOwner(typeof(SpreadPanel),
            new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// The Padding property specifies a margin between the panel's children
        /// </summary>
        public new Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

        #endregion

        protected Size panelDesiredSize_;
        private static bool debugPrint = false;

        /// <summary>
        /// Used by Measure override to determine whether to apply padding to a child
        /// </summary>
        /// <param name="childElement"></param>
        /// <returns></returns>
        private static bool ApplyPadding(UIElement childElement)
        {
            // only ignore if the property on ISpreadPanelSpecialChild is true
            if (childElement is ISpreadPanelSpecialChild specialChild)
            {
                // A special child can opt out of padding; every other element is padded.
                return !specialChild.DontPad;
            }
            return true;
        }

        /// <summary>
        /// Override the Measure pass completely because the StackPanel implementation
        /// won't give each child a stretched width.
        /// </summary>
        /// <param name="availableSize"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // With None, measuring and arranging are left entirely to StackPanel.
            var stretchMode = StretchMode;
            if (stretchMode == StretchMode.None)
                return base.MeasureOverride(availableSize);

            if (debugPrint)
            {
                Debug.WriteLine($"{Name}: measure of avail {availableSize.Width},{availableSize.Height}");
            }

            double padHorizontalSize = Padding.Left + Padding.Right;
            double padVerticalSize = Padding.Top + Padding.Bottom;

            // The field is kept between passes, so it must be zeroed before summing again.
            panelDesiredSize_.Height = panelDesiredSize_.Width = 0;

            // each child is given the full available size
            foreach (UIElement child in InternalChildren)
            {
                bool applyPad = ApplyPadding(child);
                // Each child is measured against the whole available size, not against what
                // earlier children left over.
                child.Measure(availableSize);
                Size childSize = child.DesiredSize;

                // Children with a zero desired size, such as collapsed ones, take no space and get
                // no padding. The arrange pass applies the same test so both passes count the same
                // children.
                if (childSize.Height != 0 || childSize.Width != 0)
                {
                    if (applyPad)
                    {
                        // Padding is added on both axes, so a padded child is reported
                        // padHorizontalSize wider and padVerticalSize taller.
                        childSize.Width += padHorizontalSize;
                        childSize.Height += padVerticalSize;
                    }

                    if (debugPrint)
                    {
                        Debug.WriteLine($"child {child} size {childSize.Width}, {childSize.Height}");
                    }

                    // the main direction is summed, the opposite direction is measured
                    if (Orientation == Orientation.Horizontal)
                    {
                        panelDesiredSize_.Width += childSize.Width;
                        // The cross axis keeps only the largest child, so one tall child sets the
                        // panel height in a horizontal panel.
                        panelDesiredSize_.Height = Math.Max(panelDesiredSize_.Height, childSize.Height);
                    }
                    else
                    {
                        panelDesiredSize_.Height += childSize.Height;
                        panelDesiredSize_.Width = Math.Max(panelDesiredSize_.Width, childSize.Width);
                    }
                }
            }

            if (debugPrint)
            {
                Debug.WriteLine($"{Name}: desired {panelDesiredSize_.Width}, {panelDesiredSize_.Height}");
            }

            // must not return infinity, so that there are no subsequent stack panel exceptions
            return panelDesiredSize_;
        }

        /// <summary>
        /// Finally, the whole point here - assign a fair amount of width to each child when stretching
        /// the layout. We could easily re-write StackPanel's Arrange to accomplish the same feat, but it's
        /// much easier to just set each child's width up-front.
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            bool expandHorizAlwaysOrIfStretch = false;
            double justExpandedStretchAmount = 0.0;
            bool allExpand = false;

            var stretchMode = StretchMode;
            switch (stretchMode)
            {
                // Neither PaddingOnly nor Full is handled by StackPanel. PaddingOnly only pads;
                // Full also shares out the leftover space.
                case StretchMode.None: return base.ArrangeOverride(finalSize);
                case StretchMode.PaddingOnly: expandHorizAlwaysOrIfStretch = false; break;
                case StretchMode.Full: expandHorizAlwaysOrIfStretch = true; break;
            }

            if (debugPrint)
                Debug.WriteLine($"{Name}: arrange of final {finalSize.Width},{finalSize.Height}");

            var pad = Padding;

            var orientation = Orientation;

            double horizOrVert = pad.Left + pad.Right;
            double horizOrVertVerify = pad.Top + pad.Bottom;

            double expandedSizeSum = 0.0;
            int expandingCount = 0;
            int totalCount = 0;

            Size ourRenderSize = new Size();

            // With no children the panel asks for a zero size.
            if (InternalChildren.Count == 0)
                return ourRenderSize;

            if (orientation == Orientation.Horizontal)
            {
                foreach (UIElement child in InternalChildren)
                {
                    Size childSize = child.DesiredSize;

                    if (childSize.Height != 0 || childSize.Width != 0)
                    {
                        totalCount++;
                        bool applyPad = ApplyPadding(child);
                        // Sums each child's main-axis size plus its padding. This is the space
                        // already taken before any stretch is shared out.
                        expandedSizeSum += childSize.Width + (applyPad ? horizOrVert : 0.0);
                        if (child is FrameworkElement fe && fe.HorizontalAlignment == HorizontalAlignment.Stretch)
                            expandingCount++;
                    }
                }
            }
            else
            {
                foreach (UIElement child in InternalChildren)
                {
                    Size childSize = child.DesiredSize;

                    if (childSize.Height != 0 || childSize.Width != 0)
                    {
                        totalCount++;
                        bool applyPad = ApplyPadding(child);
                        expandedSizeSum += childSize.Height + (applyPad ? horizOrVertVerify : 0.0);
                        if (child is FrameworkElement fe && fe.VerticalAlignment == VerticalAlignment.Stretch)
                            expandingCount++;
                    }
                }
            }

            if (expandHorizAlwaysOrIfStretch)
            {
                // if no headers expanded, this is the same as if they all expanded
                if (expandingCount == 0)
                    expandingCount = totalCount;

                // When all children expand, the per-child alignment test below is skipped.
                allExpand = expandingCount == totalCount;

                // give each column an equal amount of extra room from the existing available width
                // by dividing the remainder of the available size by how many children wanted
                if (orientation == Orientation.Horizontal)
                {
                    // Example: width 300, children 80 and 100 with padding 5 + 5 give a sum of
                    // 200. Two expanding children each get (300 - 200) / 2 = 50.
                    justExpandedStretchAmount = (finalSize.Width - expandedSizeSum) / expandingCount;
                }
                else
                {
                    justExpandedStretchAmount = (finalSize.Height - expandedSizeSum) / expandingCount;
                }
                // If the children already overflow, the share is clamped to zero so no child is
                // shrunk below its desired size.
                justExpandedStretchAmount = Math.Max(justExpandedStretchAmount, 0.0);
            }

            Point currentActualPosition = new Point(0, 0);

            if (orientation == Orientation.Horizontal)
            {
                ourRenderSize.Height = finalSize.Height;
            }
            else
            {
                ourRenderSize.Width = finalSize.Width;
            }

            // The first counted child sets the cross-axis offset once. The top padding is applied
            // only if that child is padded.
            bool firstApplicablePad = true;

            // expand each child's width by a bit more until they fill the parent
            foreach (UIElement child in InternalChildren)
            {
                Size desiredSize = child.DesiredSize;
                if (desiredSize.Height != 0 || desiredSize.Width != 0)
                {
                    bool applyPad = ApplyPadding(child);
                    double thisStretch = justExpandedStretchAmount;

                    Rect actual;

                    if (orientation == Orientation.Horizontal)
                    {
                        // accumulate padding left and back out this right at end
                        if (firstApplicablePad)
                        {
                            firstApplicablePad = false;
                            // also need to add up and down padding to the us->desired Size
                            currentActualPosition.Y = applyPad ? pad.Top : 0.0;
                        }
                        // Left padding is added before the child and right padding after it, so
                        // each padded child has both gaps around it.
                        if (applyPad) currentActualPosition.X += pad.Left;
                        if (expandHorizAlwaysOrIfStretch && !allExpand)
                        {
                            // if we are expanding-in-place, and this guy isn't an expander, don't give him any stretch
                            if (child is FrameworkElement fe)
                            {
                                if (fe.HorizontalAlignment != HorizontalAlignment.Stretch)
                                    thisStretch = 0.0;
                            }
                        }
                    }
                    else
                    {
                        // In a vertical panel the top gap adds to the running position, while the
                        // left inset is set for each child.
                        currentActualPosition.Y += applyPad ? pad.Top : 0.0;
                        if (applyPad) currentActualPosition.X = applyPad ? pad.Left : 0.0;
                        if (expandHorizAlwaysOrIfStretch && !allExpand)
                        {
                            if (child is FrameworkElement fe)
                            {
                                if (fe.VerticalAlignment != VerticalAlignment.Stretch)
                                    thisStretch = 0.0;
                            }
                        }
                    }

                    actual = new Rect(currentActualPosition, desiredSize);
                    if (orientation == Orientation.Horizontal)
                    {
                        actual.Width = desiredSize.Width + thisStretch;
                        // On the cross axis the child fills the final size, minus the padding on
                        // both sides if it is padded.
                        actual.Height = finalSize.Height - (applyPad ? horizOrVertVerify : 0.0);
                    }
                    else
                    {
                        actual.Height = desiredSize.Height + thisStretch;
                        actual.Width = finalSize.Width - (applyPad ? horizOrVert : 0.0);
                    }

                    if (debugPrint)
                    {
                        Debug.WriteLine($"child {child} arrange to {actual.Left}, {actual.Top}, w {actual.Width}, h {actual.Height}");
                    }

                    // The slot is wider than the desired size by thisStretch, which is how the
                    // child ends up stretched.
                    child.Arrange(actual);

                    if (child is FrameworkElement fEle)
                    {
                        if (orientation == Orientation.Horizontal)
                        {
                            // accumulate padding right to be backed out from left above
                            currentActualPosition.X += actual.Width + (applyPad ? pad.Right : 0.0);
                            ourRenderSize.Width += actual.Width + horizOrVert;
                        }
                        else
                        {
                            currentActualPosition.Y += actual.Height + (applyPad ? pad.Bottom : 0.0);
                            ourRenderSize.Height += actual.Height + horizOrVertVerify;
                        }
                    }
                }
            }

            if (debugPrint)
            {
                Debug.WriteLine($"{Name}: render {ourRenderSize.Width}, {ourRenderSize.Height}");
            }

            return ourRenderSize;
        }

        public StretchMode StretchMode { get => (StretchMode)GetValue(StretchModeProperty); set => SetValue(StretchModeProperty, value); }
    }
}
