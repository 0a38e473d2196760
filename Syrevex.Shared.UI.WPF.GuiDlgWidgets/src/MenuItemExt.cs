/*
 * A MenuItem with its own default style key, whose applied template sizes a Border named
 * GlyphPanel as a square.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class MenuItemExt : MenuItem
    {
        static MenuItemExt()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuItemExt), new FrameworkPropertyMetadata(typeof(MenuItemExt)));
        }

        public override void OnApplyTemplate()
        {
            Border glyphPanel = Template.FindName("GlyphPanel", this) as Border;
            if (null != glyphPanel)
            {
                // Height 24 gives a 22 by 22 glyph panel; an unset Height is NaN, so the panel
                // stays auto-sized.
                glyphPanel.Width = Height - 2;
                glyphPanel.Height = Height - 2;
            }

            base.OnApplyTemplate();
        }
    }
}
