/*
 * A TextBlock whose inlines are rebuilt from an HTML string: each change of HtmlText runs the
 * callback, which clears the block's Inlines and refills them through HtmlToInlinesProcessor.
 */
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// HtmlTextBlock
    /// </summary>
    public class HtmlTextBlock : TextBlock
    {
        /// <summary>
        /// Html text
        /// </summary>
        public string HtmlText
        {
            get { return (string)GetValue(HtmlTextProperty); }
            set { SetValue(HtmlTextProperty, value); }
        }

        private static void HtmlTextChangedCallback(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            HtmlTextBlock textBlock = (HtmlTextBlock)d;
            HtmlToInlinesProcessor.HtmlToInlines((string)e.NewValue, textBlock.Inlines);
        }

        /// <summary>
        /// The default is string.Empty, and WPF raises the change callback only when the value
        /// actually changes, so the Inlines are left alone until HtmlText is first set to a
        /// different string.
        /// </summary>
        public static readonly System.Windows.DependencyProperty HtmlTextProperty =
            System.Windows.DependencyProperty.Register("HtmlText", typeof(string), typeof(HtmlTextBlock),
            new System.Windows.FrameworkPropertyMetadata(string.Empty,
                System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure |
                System.Windows.FrameworkPropertyMetadataOptions.AffectsRender,
                new System.Windows.PropertyChangedCallback(HtmlTextChangedCallback)));
    }
}
