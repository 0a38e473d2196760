/*
 * A ListBox whose default style is looked up by its own type, and whose virtualizing panel reuses
 * item containers while scrolling rather than creating new ones.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class GDListBox : ListBox
    {
        static GDListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDListBox),
                                                     new FrameworkPropertyMetadata(typeof(GDListBox)));
        }

        public GDListBox()
        {
            InitializeComponent();

            SetValue(VirtualizingStackPanel.VirtualizationModeProperty, VirtualizationMode.Recycling);
        }
    }
}
