using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EntitlementServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Documents;
using System.Diagnostics;
using System.Windows.Navigation;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Update.xaml
    /// </summary>
    public partial class Update : Window
    {
        private ESLibraryManaged esLib;
        private string productID;
        private string versionNumber;
        private string activationCode;
        private bool isNetwork;
        private string machineKey;
        private string dongleSN;
        private string logPath;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Update"/> class.
        /// </summary>
        /// <param name="productID">The product ID.</param>
        /// <param name="versionNumber">The version number.</param>
        /// <param name="isNetwork">if set to <c>true</c> [is network].</param>
        /// <param name="machineKey">The machine key.</param>
        /// <param name="dongleSN">The dongle sn.</param>
        /// <param name="activationCode">The activation code.</param>
        /// <param name="logPath">The log path.</param>
        public Update(string productID = "", string versionNumber = "", bool isNetwork = false, string machineKey = "", string dongleSN = "", string activationCode = "", string logPath = "")
        {
            this.productID = productID;
            this.versionNumber = versionNumber;
            this.isNetwork = isNetwork;
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.logPath = logPath;
            this.activationCode = activationCode;

            esLib = new ESLibraryManaged();

            InitializeComponent();
            InitializeResources();
            // The code must be assigned after InitializeComponent because the setter writes into
            // the text boxes. It must also run before InitializeProductInfo, which looks up a
            // saved code only when none was passed in.
            ActivationCode = activationCode;
            InitializeProductInfo();

            // register a handler for the paste event
            DataObject.AddPastingHandler(txtCode1, OnPaste);

            // This sets the initial state of the Update button when no valid code was supplied.
            // The setter only calls checkOKEnabled for 16- or 20-character input.
            checkOKEnabled();
        }

        /// <summary>
        /// Initializes the resources.
        /// </summary>
        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;

            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.UPDATE_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnUpdate.Content = Properties.Resources.UPDATE_BUTTON;
            lblProduct.Content = Properties.Resources.PRODUCT;
            lblVersion.Content = Properties.Resources.VERSION;
            lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
            lblDongle.Content = Properties.Resources.DONGLE_CONNECTION_REQUIRED;
        }

        /// <summary>
        /// Initializes the product information.
        /// </summary>
        private void InitializeProductInfo()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(productID) ||
                    string.IsNullOrWhiteSpace(versionNumber))
                {
                    // If either value is blank, both are replaced with what the library reports.
                    // This keeps the product ID and version as a matching pair.
                    esLib.GetProduct(out productID, out versionNumber);
                }

                lblProduct.Content = this.getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = this.getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(versionNumber));

                // If we haven't already picked up an activation code, see if we have saved activation codes for this product.
                if (string.IsNullOrWhiteSpace(ActivationCode))
                {
                    string savedActivationCode; 
                    // A saved code is used only when the caller passed none. It goes through the
                    // same setter, so a saved code whose length is not 16 or 20 fills no boxes.
                    esLib.GetSavedCode(productID, versionNumber, logPath, out savedActivationCode);
                    if (!string.IsNullOrWhiteSpace(savedActivationCode))
                    {
                        ActivationCode = savedActivationCode;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here is reported, but the dialog still opens with whatever labels
                // and codes were already set.
                MessageBox.Show("InitializeProductInfoError: " + e.Message);
            }
        }
        
        public string ActivationCode
        {
            get 
            { 
                return GetActivationCode(); 
            }

            set
            {
                try
                {
                    // A null value throws on Contains below. The catch then shows the message and
                    // leaves the boxes unchanged.
                    this.activationCode = value;

                    // remove the hyphen is there is one
                    if (activationCode.Contains("-"))
                    {
                        activationCode = activationCode.Replace("-", "");
                    }

                    // Only lengths of 16 or 20 after stripping hyphens are split into the boxes.
                    // For example, "ABCD-EFGH-IJKL-MNOP" becomes 16 characters and fills four
                    // boxes. Any other length leaves every box as it was.
                    if (activationCode.Length == 16 || activationCode.Length == 20)
                    {
                        this.txtCode1.Text = activationCode.Substring(0, 4);
                        this.txtCode2.Text = activationCode.Substring(4, 4);
                        this.txtCode3.Text = activationCode.Substring(8, 4);
                        this.txtCode4.Text = activationCode.Substring(12, 4);
                        // A 16-character code does not clear txtCode5, so an earlier fifth group
                        // stays in place.
                        if (activationCode.Length == 20)
                        {
                            this.txtCode5.Text = activationCode.Substring(16, 4);
                        }

                        checkOKEnabled();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        protected string GetActivationCode()
        {
            // Box text is concatenated without hyphens. This is the form passed to the library's
            // Update call.
            string activationCode = this.txtCode1.Text + this.txtCode2.Text + this.txtCode3.Text + this.txtCode4.Text;

            // Fifthh set is optional
            if (!string.IsNullOrWhiteSpace(txtCode5.Text))
            {
                activationCode += txtCode5.Text;
            }

            return activationCode;
        }

        private void checkOKEnabled()
        {
            // The button is enabled only when four groups of exactly 4 characters are present and
            // the fifth group is either empty or exactly 4 characters long.
            btnUpdate.IsEnabled = this.txtCode1.Text.Length == 4
                                   && this.txtCode2.Text.Length == 4
                                   && this.txtCode3.Text.Length == 4
                                   && this.txtCode4.Text.Length == 4
                                   && (this.txtCode5.Text.Length == 0 || this.txtCode5.Text.Length == 4);
        }

        private TextBlock getFormattedText(string bold, string regular)
        {
            TextBlock txt = new TextBlock { 
                Inlines = { 
                    new Run(bold) { FontWeight = FontWeights.Bold }, 
                    new Run(" " + regular) { FontWeight = FontWeights.Normal } 
                } 
            };

            return txt;
        }

        #endregion // Constructors

        #region Event Handlers

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The library call is synchronous and blocks the UI thread, so the wait cursor is
                // shown for its whole duration.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                int result = esLib.Update(ActivationCode, productID, versionNumber, isNetwork, this.machineKey, this.dongleSN, logPath);

                // The cursor is reset before any branch, so the dialogs and message boxes below do
                // not show the wait cursor. The catch resets it as well.
                Mouse.OverrideCursor = null;

                if (result == 0)
                {
                    // Success ends the whole application, not just this window.
                    Application.Current.Shutdown();
                }
                else if (result == (int)ESError.ES_RESPONSE_TIMEOUT)
                {
                    // Show shade layer...
                    dialogShade.Visibility = Visibility.Visible;
                    
                    // URL for update path
                    string urlPath = Requests.FolderPath;

                    // Hyperlink to update path
                    Hyperlink hyPath = new Hyperlink(new Run(urlPath))
                    {
                        // navigation will empty if NavigationUri is not defined.
                        NavigateUri = new Uri(urlPath)
                    };
                    // Both links share one handler, which opens the URI with the shell.
                    hyPath.RequestNavigate += this.FolderLink_RequestNavigate;

                    // Hyperlink to activation site
                    Hyperlink hyService = new Hyperlink(new Run("https://activation.elnetro.com"))
                    {
                        NavigateUri = new Uri("https://activation.elnetro.com"),
                        FontWeight = FontWeights.Bold
                    };
                    // Without a RequestNavigate handler, a Hyperlink outside a navigation host
                    // does nothing when clicked.
                    hyService.RequestNavigate += this.FolderLink_RequestNavigate;

                    // Container image for "Copy To Clipboard"
                    Image imgCopy = new Image();

                    // Tooltip for "Copy To Clipboard"
                    ToolTip tolCopy = new ToolTip();
                    tolCopy.Content = (string)Properties.Resources.COPY_STR;

                    imgCopy.Width = 16;
                    imgCopy.Height = 16;
                    imgCopy.Stretch = Stretch.UniformToFill;
                    imgCopy.ToolTip = tolCopy;

                    // Converting Copy.bmp (size: 16x16) to container image "Copy To Clipboard"
                    ImageSource imgSource = Imaging.CreateBitmapSourceFromHBitmap(
                        Properties.Resources.Copy.GetHbitmap(),
                        IntPtr.Zero,
                        Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());

                    // Identifies the Image.Source to use for the image.
                    imgCopy.Source = imgSource;

                    // Copying happens on mouse down, despite the handler's name.
                    imgCopy.MouseLeftButtonDown += Container_MouseLeftButtonUp;

                    // Dialog Box of the page to appear
                    WarningDialog dlgWarn = new WarningDialog();

                    // Container for popup messages
                    dlgWarn.Inlines.Clear();

                    // Messages for offline update of the product activation
                    dlgWarn.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + System.Environment.NewLine + System.Environment.NewLine + Properties.Resources.OFFLINE_UPDATE_1));

                    // Activation site hyperlink
                    dlgWarn.Inlines.Add(hyService);

                    // The format string receives the request file name that the user is told to
                    // upload.
                    dlgWarn.Inlines.Add(String.Format(Properties.Resources.OFFLINE_UPLOAD,"update.file"));

                    // URL for update link
                    dlgWarn.Inlines.Add(hyPath);

                    dlgWarn.Inlines.Add(new Run(" "));

                    // Container image for "Copy To Clipboard"
                    dlgWarn.Inlines.Add(imgCopy);

                    // remainder of warning message
                    dlgWarn.Inlines.Add(new Run(Properties.Resources.OFFLINE_UPDATE_2));

                    // ShowDialog blocks until the warning closes. The shade stays visible over
                    // this window for that whole time and is hidden afterwards.
                    dlgWarn.ShowDialog();
                    
                    // Hide shade layer...
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any nonzero result other than ES_RESPONSE_TIMEOUT (offline) is shown as a
                    // message, and the dialog stays open so the user can retry.
                    MessageBox.Show(ErrorStrings.GetStringForError((ESError)result));
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                // The full exception text, including the stack trace, is shown to the user.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Container_s the mouse left button up.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Copy update path to ClipBoard
            Clipboard.SetText(Requests.FolderPath);
        }

        /// <summary>
        /// Folders the link_ request navigate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.RequestNavigateEventArgs"/> instance containing the event data.</param>
        private void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Open hyperlinks in the default Web browser
                // e.g. (file//|\\|c:\|http://)
                Process.Start(e.Uri.ToString());
            }
            catch (Exception func_ex)
            {
                MessageBox.Show(func_ex.ToString());
            }
            // The event is marked handled even when starting the process fails, so no further
            // navigation is attempted.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Close and the X button both end the application rather than just closing this
            // window.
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

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Focus moves on only when the next box is empty, so editing a group that is already
            // filled does not jump ahead.
            if (txtCode1.Text.Length == 4 && txtCode2.Text.Length == 0)
            {
                txtCode2.Focus();
            }
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode2.Text.Length == 4 && txtCode3.Text.Length == 0)
            {
                txtCode3.Focus();
            }
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtCode3.Text.Length == 4 && txtCode4.Text.Length == 0)
            {
                txtCode4.Focus();
            }
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            // Focus moves to the fifth box only while it is shown, because the fifth group is
            // optional.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }

        /// <summary>
        /// The paste handler is attached only to txtCode1. A whole code pasted there is split
        /// across all the boxes by the setter when its length fits.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            //check if the content being pasted is text. Pasting of other data types are disallowed
            if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                // assign the text being pasted to the property
                var newvalue = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                // The pasted text goes through the same hyphen stripping and length check as a
                // code passed to the constructor.
                ActivationCode = newvalue;
            }
        }

        #endregion // Event Handlers

        private void WndUpdate_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be held down, which is why other buttons are
            // filtered out. This handler lets the window be moved even though WindowStyle is None
            // and there is no system title bar.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
