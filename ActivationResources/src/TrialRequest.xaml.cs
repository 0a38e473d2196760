/*
 * Lets the user redeem a trial activation code for the product, version and machine passed in.
 * Typing enables Activate only when the code, without dashes, has 16 or 20 characters. Activate
 * calls the licence library synchronously and then shows one of three outcomes: on success it
 * reports and closes the window; on a response timeout it shows an offline dialog with links to
 * the upload site and the request folder; on any other code it shows the library's error text.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using EntitlementServices;

namespace ActivationResources
{
    /// <summary>
    /// Trial licence request: the trial's activation code goes to the licence library's Activate.
    /// Opened by the -trial switch and by the Trial buttons of Activate and ActivateVerified.
    /// </summary>
    public partial class TrialRequest : Window
    {
        /// <summary>
        /// This instance is owned by this window and used only by btnActivate_Click.
        /// </summary>
        private ESLibraryManaged esLib = new ESLibraryManaged();
        private string productID;
        private string version;
        private string machineKey;
        private string logPath;

        /// <summary>
        /// Every argument defaults to "". The constructor stores them before the labels read
        /// productID and version for display.
        /// </summary>
        public TrialRequest(string productID = "", string version = "", string machineKey = "", string logPath = "")
        {
            this.productID = productID;
            this.version = version;
            this.machineKey = machineKey;
            this.logPath = logPath;

            InitializeComponent();

            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.TRIAL_DIALOG;
            lblProduct.Content = Properties.Resources.PRODUCT + "     " + ProductNames.GetNameForID(productID);
            lblVersion.Content = Properties.Resources.VERSION + "     " + ProductNames.GetDisplayVersion(version);
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            btnActivate.Content = Properties.Resources.ACTIVATE_TRIAL_BUTTON;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            // Activate starts disabled because the code box starts empty. txtCode_TextChanged
            // decides from then on.
            btnActivate.IsEnabled = false;
        }

        // Dashes are dropped; the library takes 16- or 20-character codes as the other windows do.
        private string ActivationCode { get { return txtCode.Text.Replace("-", "").Trim(); } }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the two lengths the library takes are accepted. "ABCD-EFGH-IJKL-MNOP" gives 16
            // and enables the button. Spaces inside the code are not removed and count toward the
            // length, so "ABCD EFGH IJKL MNOP" gives 19 and keeps it disabled.
            btnActivate.IsEnabled = ActivationCode.Length == 16 || ActivationCode.Length == 20;
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor covers the blocking Activate call, which runs on the window's
                // thread.
                Mouse.OverrideCursor = Cursors.Wait;
                int result = esLib.Activate(ActivationCode, productID, version, false, machineKey: machineKey, logPath: logPath);
                // The cursor is cleared before any message box opens. The catch clears it too, in
                // case Activate throws before this line.
                Mouse.OverrideCursor = null;

                // Activate returns an int, so it is compared against the ESError values cast to
                // int.
                if (result == (int)ESError.ES_SUCCESS)
                {
                    MessageBox.Show(Properties.Resources.TRIAL_SUCCESS);
                    Close();
                }
                else if (result == (int)ESError.ES_RESPONSE_TIMEOUT)
                {
                    // Offline: tell the user where the request file is and where to upload it.
                    dialogShade.Visibility = Visibility.Visible;
                    string folderPath = Requests.FolderPath;
                    Hyperlink folderLink = new Hyperlink(new Run(folderPath)) { NavigateUri = new Uri(folderPath) };
                    folderLink.RequestNavigate += FolderLink_RequestNavigate;
                    Hyperlink urlLink = new Hyperlink(new Run("https://activation.vendor.example")) { NavigateUri = new Uri("https://activation.vendor.example"), FontWeight = FontWeights.Bold };
                    urlLink.RequestNavigate += FolderLink_RequestNavigate;

                    WarningDialog warning = new WarningDialog();
                    warning.Inlines.Clear();
                    // The warning's text is assembled in reading order: the offline notice, the
                    // site link, the upload sentence formatted with the request file's name, the
                    // folder link, then the closing trial sentence.
                    warning.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine + Properties.Resources.OFFLINE_ACTIVATION_1));
                    warning.Inlines.Add(urlLink);
                    warning.Inlines.Add(string.Format(Properties.Resources.OFFLINE_UPLOAD, "activate.file"));
                    warning.Inlines.Add(folderLink);
                    warning.Inlines.Add(new Run(" " + Properties.Resources.OFFLINE_TRIAL_2));
                    warning.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Every other result code is turned into text by ErrorStrings. The window
                    // stays open so the user can retry.
                    MessageBox.Show(ErrorStrings.GetStringForError((ESError)result));
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.ToString());
            }
        }

        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // The event is marked handled even when Process.Start fails, so nothing else tries to
            // follow the link.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void WndTrial_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, so other
            // buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }
    }
}
