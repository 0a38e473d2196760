/*
 * Runs a dialog that takes a 16- or 20-character activation code and asks the entitlement library
 * to deactivate it for a product and version. The constructor stores the caller's settings, fills
 * in any missing product details and a saved code from the library, and wires paste handling. The
 * code lives in four or five text boxes, which the ActivationCode property splits and joins, and
 * checkOKEnabled re-checks after each change. On deactivation the library's result picks one of
 * three paths: shut down on success, show offline upload instructions when there is no network, or
 * show a mapped error message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Interop;
using EntitlementServices;
using System.Diagnostics;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Deactivate.xaml
    /// </summary>
    public partial class Deactivate : Window
    {
        /// <summary>
        /// Created in the constructor; it supplies product info and saved codes and performs the
        /// deactivation.
        /// </summary>
        private ESLibraryManaged esLib;
        private string productID;
        private string versionNumber;
        private string activationCode;
        /// <summary>
        /// Passed unchanged to the library's Deactivate call; starts as an empty string unless a
        /// caller sets it.
        /// </summary>
        public string LicFileName { get => licFileName; set => licFileName = value; }

        private string licFileName;
        private bool isNetwork;
        private string nodeID;
        private string logPath;

        /// <summary>
        /// Every parameter is optional; blank product or version values are later filled from the
        /// library.
        /// </summary>
        public Deactivate(string productID = "", string versionNumber = "", bool isNetwork = false, string nodeID = "", string activationCode = "", string logPath = "")
        {
            this.productID = productID;
            this.versionNumber = versionNumber;
            this.isNetwork = isNetwork;
            this.nodeID = nodeID;
            this.logPath = logPath;
            licFileName = "";
            esLib = new ESLibraryManaged();
            // Must run before InitializeResources and the ActivationCode setter, since both write
            // to controls that InitializeComponent creates.
            InitializeComponent();
            InitializeResources();
            // Set before InitializeProductInfo so that a code passed in stops the saved code from
            // being loaded. Any non-empty value does this, even one of the wrong length, because
            // the setter stores the field before it checks the length.
            ActivationCode = activationCode;
            InitializeProductInfo();

            // Let a whole activation code be pasted into the first field.
            DataObject.AddPastingHandler(txtCode1, this.OnPaste);
            // Sets the button state from whatever the boxes hold after the code has been loaded.
            checkOKEnabled();
        }

        private void InitializeResources()
        {
            Title = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = ActivationResources.Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = ActivationResources.Properties.Resources.DEACTIVATION_DIALOG;
            btnClose.Content = ActivationResources.Properties.Resources.CLOSE_BUTTON;
            btnDeactivate.Content = ActivationResources.Properties.Resources.DEACTIVATE_BUTTON;
            lblActivationCode.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = ActivationResources.Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
            lblDongle.Content = ActivationResources.Properties.Resources.DONGLE_CONNECTION_REQUIRED;
        }

        // Helper to Initialize product info
        private void InitializeProductInfo()
        {
            try
            {
                // If either value is blank, both are overwritten with the library's product and
                // version.
                if (string.IsNullOrWhiteSpace(productID) || string.IsNullOrWhiteSpace(versionNumber))
                {
                    esLib.GetProduct(out productID, out versionNumber);
                }
                lblProduct.Content = getFormattedText(ActivationResources.Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(ActivationResources.Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(versionNumber));
                // Reads the backing field, not the property, so the test is about a code supplied
                // by the caller rather than the box contents.
                if (string.IsNullOrEmpty(activationCode))
                {
                    string actCode;
                    esLib.GetSavedCode(productID, versionNumber, logPath, out actCode);
                    // A blank saved code leaves the boxes empty.
                    if (!string.IsNullOrWhiteSpace(actCode))
                        ActivationCode = actCode;
                }
            }
            catch (Exception e)
            {
                // Any failure here, such as in the library lookups, shows a prefixed message, and
                // the dialog still opens.
                MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }

        /// <summary>
        /// Reading joins the text boxes. Writing strips hyphens and spreads the code across them.
        /// </summary>
        public string ActivationCode
        {
            get { return GetActivationCode(); }
            set
            {
                try
                {
                    activationCode = value;
                    // Example: "ABCD-EFGH-IJKL-MNOP" becomes "ABCDEFGHIJKLMNOP", which has 16
                    // characters, so the first four boxes get "ABCD", "EFGH", "IJKL" and "MNOP".
                    if (activationCode.Contains("-"))
                        activationCode = activationCode.Replace("-", "");

                    // Any other length leaves the boxes unchanged, though the field keeps the
                    // stripped value.
                    if (activationCode.Length != 16 && activationCode.Length != 20)
                    {
                        return;
                    }
                    else
                    {
                        txtCode1.Text = activationCode.Substring(0, 4);
                        txtCode2.Text = activationCode.Substring(4, 4);
                        txtCode3.Text = activationCode.Substring(8, 4);
                        txtCode4.Text = activationCode.Substring(12, 4);
                        // txtCode5 is written only for 20-character codes; a 16-character code
                        // leaves it as it was.
                        if(activationCode.Length==20)
                            txtCode5.Text = activationCode.Substring(16, 4);
                        checkOKEnabled();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
        }

        // Get the activation code entered into text fields
        protected string GetActivationCode()
        {
            string code = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            // A whitespace-only fifth box is left out, so a four-box code yields 16 characters.
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
                code += txtCode5.Text;
            return code;
        }

        // Disable ok until the activation code is properly formatted.
        private void checkOKEnabled()
        {
            // Enabled only when each of the first four boxes holds exactly 4 characters and the
            // fifth holds 0 or 4. Example: lengths 4,4,4,4,2 leave the button disabled.
            btnDeactivate.IsEnabled = (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 4 && txtCode3.Text.Length == 4 && txtCode4.Text.Length == 4 &&(txtCode5.Text.Length==0||txtCode5.Text.Length==4));
        }

        // Helper to format bold/regular text for labels
        private TextBlock getFormattedText(string bold, string regular)
        {
            // The bold label and the regular value are two Runs in one TextBlock, with a space
            // between them.
            return new TextBlock()
            {
                Inlines =
                    {
                        new Run(bold) { FontWeight = FontWeights.Bold },
                        new Run(" " + regular) { FontWeight = FontWeights.Normal }
                    }
            };
        }
        private void btnDeactivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows the wait cursor during the library call, which blocks this thread.
                Mouse.OverrideCursor = Cursors.Wait;
                int result = esLib.Deactivate(ActivationCode,productID,versionNumber,LicFileName,isNetwork,nodeID,logPath);
                // Cleared only after a normal return. If Deactivate throws, the catch block clears
                // it.
                Mouse.OverrideCursor = null;
                if (result == (int)EntitlementServices.ESError.ES_SUCCESS)
                {
                    MessageBox.Show(ActivationResources.Properties.Resources.DEACTIVATION_SUCCESS);
                    // A successful deactivation ends the whole application, not just this window.
                    Application.Current.Shutdown();
                }
                else if (result == (int)EntitlementServices.ESError.ES_ERROR_NETWORK_NOT_AVAILABLE)
                {
                    // Dims the main window while the modal offline dialog is open; the shade is
                    // hidden again after ShowDialog returns.
                    dialogShade.Visibility = Visibility.Visible;
                    // They are not online, put up the dialog telling them where the request file is and where to upload it.
                    string folderPath = Requests.FolderPath;
                    // Clicking this link opens the request folder through
                    // FolderLink_RequestNavigate.
                    Hyperlink link = new Hyperlink(new Run(folderPath))
                    {
                        NavigateUri = new Uri(folderPath)
                    };
                    link.RequestNavigate += FolderLink_RequestNavigate;
                    Hyperlink link2 = new Hyperlink(new Run("https://activation.licensing.example"))
                    {
                        NavigateUri = new Uri("https://activation.licensing.example"),
                        FontWeight = FontWeights.Bold,
                    };
                    link2.RequestNavigate += FolderLink_RequestNavigate;

                    Image copyImage = new Image();
                    ToolTip imageTooltip = new ToolTip();
                    imageTooltip.Content = ActivationResources.Properties.Resources.COPY_STR;
                    copyImage.Width = 16;
                    copyImage.Height = 16;
                    copyImage.Stretch = Stretch.UniformToFill;
                    copyImage.ToolTip = imageTooltip;

                    // Turns the Copy bitmap resource into a WPF image source for the copy icon.
                    ImageSource ccCopyImage = Imaging.CreateBitmapSourceFromHBitmap(
                            ActivationResources.Properties.Resources.Copy.GetHbitmap(),
                            IntPtr.Zero,
                            Int32Rect.Empty,
                            BitmapSizeOptions.FromEmptyOptions()
                    );
                    copyImage.Source = ccCopyImage;
                    // Pressing the icon copies the request folder path to the clipboard.
                    copyImage.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                    WarningDialog warningDialog = new WarningDialog();
                    // Clears the dialog's default content before the offline message is built.
                    warningDialog.Inlines.Clear();

                    warningDialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine + ActivationResources.Properties.Resources.OFFLINE_DEACTIVATION_1));
                    warningDialog.Inlines.Add(link2);                 
                    // The resource's format placeholder is filled with the request file name
                    // "deactivate.file".
                    warningDialog.Inlines.Add(string.Format(ActivationResources.Properties.Resources.OFFLINE_UPLOAD, "deactivate.file"));

                    warningDialog.Inlines.Add(link);
                    warningDialog.Inlines.Add(new Run(" "));
                    warningDialog.Inlines.Add(copyImage);
                    warningDialog.Inlines.Add(new Run(ActivationResources.Properties.Resources.OFFLINE_DEACTIVATION_2));
                    warningDialog.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                    return;
                }
                else
                {

                    // Every other result code is mapped to a user-facing message, and the dialog
                    // stays open so the user can retry.
                    MessageBox.Show(ErrorStrings.GetStringForError((ESError)result));
                }
            }
            catch (Exception exc)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show(exc.ToString());
            }
        }

        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copies the same folder path that the folder link shows.
            Clipboard.SetText(Requests.FolderPath);
        }
        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Hands the link's URI to the shell, which opens a folder path or a web address in
                // its default handler.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            // Marks the navigation handled even if starting the process failed, so the Hyperlink
            // does no navigation of its own.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing ends the application instead of just hiding this window.
            Application.Current.Shutdown();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        /// <summary>
        /// Runs on every text change in the code boxes, so the button state tracks typing, pasting
        /// and the setter.
        /// </summary>
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Advances only when the next box is empty, so editing a filled code does not move the
            // cursor.
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0)
                txtCode2.Focus();
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0)
                txtCode3.Focus();
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0)
                txtCode4.Focus();
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // Moves to the fifth box only when it is visible, which keeps 16-character entry at
            // four boxes.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
                txtCode5.Focus();
        }

        // Called in the Paste event handler.
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Get the Data as an Object.
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                return;

            // Assigning the pasted text runs the setter. A full 16- or 20-character code, with or
            // without hyphens, fills the boxes, and any other text leaves them unchanged.
            string content = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            ActivationCode = content;
        }

        private void WndDeactivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging with the left button wherever this handler
            // receives the press.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }
    }
}
