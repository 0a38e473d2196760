/*
 * Line edit extended with a visible label and a choice of side widgets. The Widgets setter maps
 * the chosen mode onto the visibility of the inherited up/down arrows, which start out visible.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class GDLineCombo : GDLineEdit
    {
        public enum LineComboWidgets
        {
            NoWidgets = 0x00,
            Arrows = 0x01,
            Wheel = 0x02
        }

        private LineComboWidgets _widgets;

        public GDLineCombo()
        {
            _label.Visibility = Visibility.Visible;
            Widgets = LineComboWidgets.Arrows;
        }

        public LineComboWidgets Widgets
        {
            get { return _widgets; }
            set
            {
                _widgets = value;
                // Only exact enum values are matched. A combined value such as Arrows | Wheel (3)
                // falls to default and leaves the arrows as they were.
                switch( _widgets )
                {
                    case LineComboWidgets.NoWidgets:
                        _arrows.Visibility = Visibility.Collapsed;
                        break;
                    case LineComboWidgets.Arrows:
                        _arrows.Visibility = Visibility.Visible;
                        break;
                    // Wheel mode only hides the arrows here; nothing else changes in this setter.
                    case LineComboWidgets.Wheel:
                        _arrows.Visibility = Visibility.Collapsed;
                        break;
                    default:
                        break;
                }
            }
        }
        public Label LabelObject { get { return _label; } }
        public System.Object Label
        {
            get { return _label.Content; }
            set { _label.Content = value; }
        }
        public GDUpDownArrows Arrows { get { return _arrows; } }
    }
}
