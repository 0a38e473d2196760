/*
 * Shows a notification whose body lblMessage can be given plain text through Message or built from
 * mixed runs, links and images through Inlines. The constructor loads the localized captions. The
 * OK and exit buttons both close the window, and a left-button drag moves it.
 */
using System.Windows;
using System.Windows.Input;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for WarningDialog.xaml
    /// </summary>
    public partial class WarningDialog : Window
    {
        public WarningDialog()
        {
            InitializeComponent();
            InitializeResources();
        }

        public string Message { get { return lblMessage.Text; } set { lblMessage.Text = value; } }
        /// <summary>
        /// Returns the live collection, so callers can clear it and add items directly; assigning
        /// Message afterwards replaces whatever inlines were added.
        /// </summary>
        public System.Windows.Documents.InlineCollection Inlines 
        { 
            get 
            { 
                return lblMessage.Inlines; 
            } 
        }

        private void InitializeResources()
        {
            lblNotification.Content = Properties.Resources.NOTIFICATION;
            lblWarning.Content = Properties.Resources.WARNING_NOTIFICATION;
            okButton.Content = Properties.Resources.OK;
        }

        // OK button pressed; close the window
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
