/*
 * Expander variant that stops Expanded and Collapsed events raised by nested expanders from
 * bubbling past it, while its own events still propagate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class GDGroupBoxClosable : Expander
    {
        static GDGroupBoxClosable()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDGroupBoxClosable), new FrameworkPropertyMetadata(typeof(GDGroupBoxClosable)));
        }

        public GDGroupBoxClosable()
        {
            this.InitializeComponent();
            Expanded += new RoutedEventHandler(StopBubble);
            Collapsed += new RoutedEventHandler(StopBubble);
        }

        private void StopBubble( object sender, RoutedEventArgs e )
        {
            // Only events from descendants are marked handled, so an inner Expander collapsing
            // stops here but this one collapsing does not.
            if( e.Source != this )
            {
                e.Handled = true;
            }
        }
    }
}
