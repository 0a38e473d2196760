using System.Windows;
using Syrevex.Shared.Interop.Embedded;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Asks for the ribbon mode when GAML modes are on and none is chosen yet (004 GAMLReader).
    /// RibbonMode stays "Unknown" until a mode is entered and confirmed.
    /// </summary>
    public partial class WPFRibbonModeDlg : WpfExtDialog
    {
        private string _ribbonMode = "Unknown";

        public WPFRibbonModeDlg()
        {
            InitializeComponent();
        }

        public string RibbonMode
        {
            get { return _ribbonMode; }
        }

        private void onOk(object sender, RoutedEventArgs e)
        {
            string mode = ModeBox.Text.Trim();
            if (mode.Length == 0)
                return;
            _ribbonMode = mode;
            DialogResult = true;
        }
    }
}
