/*
 * Shows a notification window with a localized heading and OK button; callers set the message as
 * plain text through Message or as formatted runs through Inlines.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for NotificationDialog.xaml
    /// </summary>
    public partial class NotificationDialog : Window
    {
        public NotificationDialog()
        {
            InitializeComponent();
            // Resources are applied after InitializeComponent because the labels exist only once
            // the XAML is loaded.
            InitializeResources();
        }

        public string Message
        {
            get { return lblMessage.Text; }
            // Setting Message replaces any inlines added earlier.
            set { lblMessage.Text = value; }
        }

        public InlineCollection Inlines
        {
            get { return lblMessage.Inlines; }
        }

        private void InitializeResources()
        {
            lblNotification.Content = Properties.Resources.NOTIFICATION;
            okButton.Content = Properties.Resources.OK;
        }

        #region WPF command

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// DragMove throws unless the left button is pressed, hence the check.
        /// </summary>
        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                this.DragMove();
        }

        #endregion
    }
}
