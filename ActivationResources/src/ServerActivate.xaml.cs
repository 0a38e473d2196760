using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EntitlementServices;
using ActivationResources.Properties;
using System.Windows.Interop;
using System.Windows.Navigation;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for ServerActivate.xaml
    /// </summary>
    public partial class ServerActivate : Window
    {
        private string machineKey;
        private string dongleSN;
        private string logPath;

        public ServerActivate(string machineKey = "", string dongleSN = "", string logPath = "")
        {
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.logPath = logPath;

            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();

            // catch pastes
            DataObject.AddPastingHandler(txtCode1, new DataObjectPastingEventHandler(OnPaste));

            checkOKEnabled();
        }

        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.ACTIVATION_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnActivate.Content = Properties.Resources.ACTIVATE_BUTTON;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
            lblDongle.Content = Properties.Resources.DONGLE_CONNECTION_REQUIRED;
        }

        private void InitializeProductInfo()
        { }

        public string ActivationCode
        {
            // Returns the activation code as a single unhyphenated string
            get { return GetActivationCode(); }

            // Takes a 16- or 20-character string and parses it into the text fields
            set
            {
                // Parsing the string could fail for numerous reasons
                try
                {
                    // Mirrors OnPaste: hyphens are removed, then only 16 or 20 characters are
                    // accepted, split into 4-character groups. Example: "ABCD-EFGH-IJKL-MNOP"
                    // becomes 16 characters across the first four boxes.
                    string s = value;

                    // if pasted in with hyphens, remove them
                    if (s.Contains("-"))
                    {
                        s = s.Replace("-", "");
                    }

                    // if the string is not the right length, we will do nothing
                    if ((s.Length != 16) && (s.Length != 20))
                        return;

                    // parse the string and fill in the text fields
                    txtCode1.Text = s.Substring(0, 4);
                    txtCode2.Text = s.Substring(4, 4);
                    txtCode3.Text = s.Substring(8, 4);
                    txtCode4.Text = s.Substring(12, 4);

                    // For a 16-character value txtCode5 keeps whatever it already held, so a stale
                    // fifth group can remain.
                    if (s.Length == 20)
                    {
                        txtCode5.Text = s.Substring(16, 4);
                    }

                    // update the OK button
                    checkOKEnabled();
                }
                catch (Exception ex)
                {
                    // user may have provided an invalid argument; notify but don't crash
                    MessageBox.Show(ex.Message);
                }
            }
        }

        // Gets the activation code, unhyphenated, as a single string.
        // Empty fields will be returned as empty - caller should check they are not empty.
        // Whitespace will NOT be removed - caller should check for that.
        protected string GetActivationCode()
        {
            // Concatenates the groups without separators; a fifth box holding only whitespace is
            // left out, but whitespace in the others stays.
            string s = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
                s += txtCode5.Text;

            return s;
        }

        // Sets the enabled state of the OK button according to whether the activation code textboxes are full.
        private void checkOKEnabled()
        {
            // check that the length is right but don't forbid whitespace
            btnActivate.IsEnabled =
                (txtCode1.Text.Length == 4) &&
                (txtCode2.Text.Length == 4) &&
                (txtCode3.Text.Length == 4) &&
                (txtCode4.Text.Length == 4) &&
                ((txtCode5.Text.Length == 0) || (txtCode5.Text.Length == 4));
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ESLibraryManaged myEntitlementLibrary = new ESLibraryManaged();

                Mouse.OverrideCursor = Cursors.Wait;
                // Blocks the UI thread until the library returns; the wait cursor is visible only
                // because it is set before the call.
                int err = myEntitlementLibrary.Activate(GetActivationCode(),
                                                        "", "", true,
                                                        machineKey: machineKey,
                                                        dongleSN: dongleSN,
                                                        logPath: logPath);
                Mouse.OverrideCursor = null;

                if (err == (int) ESError.ES_SUCCESS)
                {
                    MessageBox.Show(Properties.Resources.ACTIVATION_SUCCESS);
                    // Successful activation ends the whole application, not just this window.
                    Application.Current.Shutdown();
                }
                else if (err == (int) ESError.ES_RESPONSE_TIMEOUT)
                {
                    // Dims the main window while the modal offline dialog is open; hidden again
                    // once ShowDialog returns.
                    dialogShade.Visibility = Visibility.Visible;

                    // offline email warning dialog
                    WarningDialog messageBox = new WarningDialog();
                    // Uri throws on a relative or malformed path, and the outer catch then shows
                    // the exception text instead of this dialog.
                    string path = Requests.FolderPath;

                    // make a link out of the path
                    Hyperlink fileLink = new System.Windows.Documents.Hyperlink(new Run(path)) 
                    { 
                        NavigateUri = new Uri(path) 
                    };
                    fileLink.RequestNavigate += FolderLink_RequestNavigate;

                    // make a link out of the URL
                    Hyperlink urlLink = new System.Windows.Documents.Hyperlink(new Run(@"https://activation.vendor.example")) 
                    { 
                        NavigateUri = new Uri(@"https://activation.vendor.example"),
                        FontWeight = System.Windows.FontWeights.Bold
                    };
                    // Both links share the handler that starts the target through the shell, so
                    // the folder opens in Explorer and the web address in the default browser.
                    urlLink.RequestNavigate += FolderLink_RequestNavigate;

                    InlineUIContainer container = new InlineUIContainer();

                    // make an icon to click to copy the path
                    Image imgCopyIcon = new Image();
                    
                    // add a tooltip for the icon
                    ToolTip toolTip1 = new ToolTip();
                    toolTip1.Content = Properties.Resources.COPY_STR;

                    imgCopyIcon.Width = 16;
                    imgCopyIcon.Height = 16;
                    imgCopyIcon.Stretch = Stretch.UniformToFill;
                    imgCopyIcon.ToolTip = toolTip1;

                    // convert the bitmap to an ImageSource
                    ImageSource myImageSource = Imaging.CreateBitmapSourceFromHBitmap(
                        Properties.Resources.Copy.GetHbitmap(), 
                        IntPtr.Zero, 
                        Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                    
                    imgCopyIcon.Source = myImageSource;
                    // Bound to the press, not the release, despite the handler name; the copy icon
                    // has no other click source.
                    imgCopyIcon.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                    // Inline order is the reading order: intro text, web link, upload text, folder
                    // link, space, copy icon, closing text.
                    messageBox.Inlines.Clear();

                    messageBox.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine +
                            Properties.Resources.OFFLINE_ACTIVATION_1));
                    messageBox.Inlines.Add(urlLink);
                    // Places the request file name in the resource's format slot.
                    messageBox.Inlines.Add(string.Format(Properties.Resources.OFFLINE_UPLOAD, @"activate.file"));
                    messageBox.Inlines.Add(fileLink);
                    messageBox.Inlines.Add(new Run(" "));
                    messageBox.Inlines.Add(imgCopyIcon);
                    messageBox.Inlines.Add(new Run(Properties.Resources.OFFLINE_ACTIVATION_2));

                    messageBox.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other library code is mapped to localized text; a code without an entry
                    // depends on ErrorStrings' own handling.
                    MessageBox.Show(ErrorStrings.GetStringForError((ESError) err));
                }
            }
            catch (Exception ex)
            {
                // Resets the wait cursor here as well, since an exception from Activate skips the
                // reset after the call.
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.ToString());
            }
        }

        // Close button pressed; shut down the application
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        // Launch the help URL
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        // As text is typed in the text boxes, update the enabled state of the Activate button
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        // handle pastes into the activation code
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                // get the text
                var isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
                // Returning without setting Handled or cancelling lets the default paste insert
                // the raw text, limited by MaxLength 4.
                if (!isText)
                    return;

                // parse the text
                var s = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

                // if they pasted in the legacy hyphened format, remove hyphens
                if (s.Contains("-"))
                {
                    s = s.Replace("-", "");
                }

                // Check for the right size. 
                // I suppose there's a chance they may have pasted in some other 16- or 20-char string,
                // but thats their problem.
                if ((s.Length != 16) && (s.Length != 20))
                    return;

                // fill in the activation code fields
                txtCode1.Text = s.Substring(0, 4);
                txtCode2.Text = s.Substring(4, 4);
                txtCode3.Text = s.Substring(8, 4);
                txtCode4.Text = s.Substring(12, 4);

                if (s.Length == 20)
                {
                    txtCode5.Text = s.Substring(16, 4);
                }

                checkOKEnabled();
            }
            catch (Exception ex)
            {
                // this may happen if the user clipboard contains something odd
                // notify the user but don't crash
                MessageBox.Show(ex.Message);
            }
        }

        // For the activation code boxes, implement automatic tabbing
        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Each box moves focus onward once it holds 4 characters, but only into an empty next
            // box.
            if ((txtCode1.Text.Length == 4) && (txtCode2.Text.Length == 0))
                txtCode2.Focus();
        }
        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if ((txtCode2.Text.Length == 4) && (txtCode3.Text.Length == 0))
                txtCode3.Focus();
        }
        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if ((txtCode3.Text.Length == 4) && (txtCode4.Text.Length == 0))
                txtCode4.Focus();
        }
        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // The move into the fifth box happens only when it is visible and empty, so editing a
            // filled box never jumps focus.
            if ((txtCode4.Text.Length == 4) && txtCode5.IsVisible && (txtCode5.Text.Length == 0))
                txtCode5.Focus();
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the same folder path shown in the offline dialog's link.
            Clipboard.SetText(Requests.FolderPath);
        }

        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
            // Marks the navigation handled so the hyperlink does not also try to navigate within
            // the window.
            e.Handled = true;
        }
    }
}
