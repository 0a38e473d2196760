/*
 * Group box that sets its content to a new SpreadPanel at construction and implements
 * ISpreadPanelSpecialChild with a settable DontPad flag.
 */
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class GDGroupBox : GroupBox, ISpreadPanelSpecialChild
    {
        private SpreadPanel _panel;
        private bool _dontPad;

        static GDGroupBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDGroupBox), new System.Windows.FrameworkPropertyMetadata(typeof(GDGroupBox)));
        }
        public GDGroupBox()
        {
            // If the style lookup or template application throws, the exception is discarded and
            // construction continues with whatever style is already in effect.
            try
            {
                Style = FindResource(typeof(GDGroupBox)) as System.Windows.Style;
                ApplyTemplate();
            }
            catch (System.Exception)
            {
            }
            _panel = new SpreadPanel();
            Content = _panel;
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        public bool DontPad
        {
            get { return _dontPad; }
            set { _dontPad = value; }
        }
    }
}
