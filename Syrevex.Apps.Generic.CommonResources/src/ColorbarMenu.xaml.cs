/*
 * Code-behind for a context menu whose content is defined in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for ColorbarMenu.xaml
    /// </summary>
    public partial class ColorbarMenu : ContextMenu
    {
        public ColorbarMenu()
        {
            InitializeComponent();
        }
    }
}
