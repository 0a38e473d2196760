/*
 * A check box whose default style key is its own type, so a style keyed by GDCheckBox applies to
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class GDCheckBox : CheckBox
    {
        static GDCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDCheckBox), new FrameworkPropertyMetadata(typeof(GDCheckBox)));
        }

        public GDCheckBox()
        {
            InitializeComponent();
        }
    }
}
