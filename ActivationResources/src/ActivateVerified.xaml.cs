/*
 * Runs a WPF license-activation window. The constructor stores the caller's product, machine,
 * dongle and log values, then fills the localized labels, the country and state lists, and the
 * product and trial state that it gets from the entitlement library. The user enters a code in
 * five four-character boxes, by typing, by pasting or through ActivationCode, and an email
 * address. checkOKEnabled recomputes the Verify and Activate buttons after each edit, using the
 * shared flags isVerified, needsAdditionalInfo, hasFirstNameEntry and hasLastNameEntry. Verify
 * either marks the email verified, reveals the extra contact fields or shows an error. Activate
 * sends everything to the library and then shuts down, shows offline instructions or shows an
 * error.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for ActivateVerified.xaml
    /// </summary>
    public partial class ActivateVerified : Window
    {
        #region Variables

        /// <summary>
        /// One library instance serves every entitlement call in this window: GetProduct,
        /// HasTrialLicense, HasValidLocalLicense, VerifyEmail and Activate.
        /// </summary>
        private EntitlementServices.ESLibraryManaged esLib = new EntitlementServices.ESLibraryManaged();
        private string productID;
        private string version;
        private string machineKey;
        private string dongleSN;
        /// <summary>
        /// Null means the caller did not know the trial state, so InitializeProductInfo asks the
        /// library instead.
        /// </summary>
        private bool? hasActiveTrial;
        private const string NGLUtilFilename = "GSLicenseUtil.exe";
        private const string PrivacyPolicyUrl = "https://www.vendor.example/privacy-policy";
        /// <summary>
        /// Set only when VerifyEmail returns 0. Nothing in this class clears it, so after that
        /// result Verify stays disabled and Activate needs only the code and the email.
        /// </summary>
        private bool isVerified = false;
        /// <summary>
        /// Set only when VerifyEmail returns 1013. Activate then also needs the verification code,
        /// company, name and phone fields.
        /// </summary>
        private bool needsAdditionalInfo = false;
        /// <summary>
        /// True only when the first-name box holds text the user typed rather than the placeholder.
        /// checkOKEnabled requires both this flag and hasLastNameEntry.
        /// </summary>
        private bool hasFirstNameEntry = false;
        private bool hasLastNameEntry = false;
        /// <summary>
        /// Filled by the out parameter of VerifyEmail. checkOKEnabled compares it, ignoring case,
        /// with the text in txtVerifiationCode.
        /// </summary>
        private string verificationCode;
        private string logPath;

        #endregion

        #region Constructors

        /// <summary>
        /// With the default empty productID or versionNumber, InitializeProductInfo fetches both
        /// values from the library.
        /// </summary>
        public ActivateVerified(string productID = "", string versionNumber = "",
                          string machineKey = "", string dongleSN = "",
                          bool? hasActiveTrial = null, string logPath = "")
        {
            this.productID = productID;
            this.version = versionNumber;
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.hasActiveTrial = hasActiveTrial;
            this.logPath = logPath;

            // Must run first, because every later step reads or writes the named controls that it
            // creates.
            InitializeComponent();

            InitializeResources();

            // The countries must be loaded before InitializeStateList, which reads
            // cbxCountry.SelectedItem to find the country code.
            InitializeCountryList();

            // The window is not shown yet, so cbxCountry.IsVisible is false and this call hides
            // the state controls until the extra fields appear.
            InitializeStateList();

            // Runs after InitializeResources because it replaces the plain lblProduct and
            // lblVersion text with bold-label versions that include the values.
            InitializeProductInfo();

            // Only the first box gets the paste handler. Pasting a whole code there splits it
            // across all the boxes.
            DataObject.AddPastingHandler(txtCode1, OnPaste);

            // All boxes start empty, so this leaves Verify and Activate disabled.
            checkOKEnabled();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter joins the boxes. The setter splits a dashed or plain code back into them.
        /// </summary>
        public string ActivationCode
        {
            get { return GetActivationCode(); }

            set
            {
                try
                {
                    // A null value throws at Contains, and the catch below shows that exception's
                    // message.
                    string code = value;
                    // For example, "ABCD-EFGH-IJKL-MNOP" becomes the 16 characters
                    // "ABCDEFGHIJKLMNOP".
                    if (code.Contains("-")) { code = code.Replace("-", ""); }
                    // Any other length is ignored and the boxes keep their text. A 16-character
                    // code leaves the fifth box untouched.
                    if (code.Length != 16 && code.Length != 20) { return; }

                    txtCode1.Text = code.Substring(0, 4);
                    txtCode2.Text = code.Substring(4, 4);
                    txtCode3.Text = code.Substring(8, 4);
                    txtCode4.Text = code.Substring(12, 4);
                    if (code.Length == 20) { txtCode5.Text = code.Substring(16, 4); }

                    checkOKEnabled();
                }
                catch (Exception e) { MessageBox.Show(e.Message); }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Disables the input and action controls. Close is not touched, so the user can still
        /// leave.
        /// </summary>
        public void SetReadOnly()
        {
            this.btnActivate.IsEnabled = false;
            this.btnTrial.IsEnabled = false;
            this.btnPurchase.IsEnabled = false;
            this.txtCode1.IsEnabled = false;
            this.txtCode2.IsEnabled = false;
            this.txtCode3.IsEnabled = false;
            this.txtCode4.IsEnabled = false;
            this.txtCode5.IsEnabled = false;
            this.txtEmail.IsEnabled = false;
        }

        #endregion

        #region Private Methods

        private void InitializeResources()
        {
            this.Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            this.lblHeading.Content = Properties.Resources.ACTIVATION_DIALOG;
            this.btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            this.btnActivate.Content = Properties.Resources.ACTIVATE_BUTTON;
            this.lblProduct.Content = Properties.Resources.PRODUCT;
            this.lblVersion.Content = Properties.Resources.VERSION;
            this.lblActivationCode.Content = Properties.Resources.ACTIVATION_CODE;
            this.lblDongle.Content = Properties.Resources.DONGLE_CONNECTION_REQUIRED;
            this.lblNoLicense.Content = Properties.Resources.NO_LICENSE_PROMPT;
            this.btnTrial.Content = Properties.Resources.ACTIVATE_TRIAL_LICENSE_BUTTON;
            this.btnPurchase.Content = Properties.Resources.PURCHASE_LICENSE_BUTTON;
            this.lblCompany.Content = Properties.Resources.COMPANY;
            this.lblCountry.Content = Properties.Resources.COUNTRY;
            this.lblName.Content = Properties.Resources.NAME;
            this.lblPhone.Content = Properties.Resources.PHONE;
            this.lblEmail.Content = Properties.Resources.EMAIL_ADDRESS;
            this.lblVerificationCode.Content = Properties.Resources.VERIFICATION_CODE;
            this.btnVerify.Content = Properties.Resources.VERIFY;
            this.chkAccept.Content = Properties.Resources.CONTACT_CONSENT_ACCEPT;
            this.txtFirstName.Text = Properties.Resources.FIRST;
            this.txtLastName.Text = Properties.Resources.LAST;
            this.lblState.Content = Properties.Resources.STATE;

            // Cleared first so the privacy text is rebuilt from the localized resources: the first
            // consent text, then a bold link to the privacy page, then the second consent text.
            this.lblPrivacyPolicy.Inlines.Clear();
            this.lblPrivacyPolicy.Inlines.Add(new Run(Properties.Resources.CONTACT_CONSENT_1));
            var privacyPolicyHyperlink = new Hyperlink(new Run(Properties.Resources.CLICK_HERE)) { NavigateUri = new System.Uri(PrivacyPolicyUrl), FontWeight = FontWeights.Bold };
            this.lblPrivacyPolicy.Inlines.Add(privacyPolicyHyperlink);
            this.lblPrivacyPolicy.Inlines.Add(new Run(Properties.Resources.CONTACT_CONSENT_2));
        }

        /// <summary>
        /// Initializes the Product infos (Name, Version, Trial Availablity) from esLib.dll
        /// </summary>
        private void InitializeProductInfo()
        {
            try
            {
                // Use eslib to load values
                if (string.IsNullOrWhiteSpace(productID) || string.IsNullOrWhiteSpace(version))
                {
                    // This runs only when the caller did not supply both values. A non-zero return
                    // (0 is success) is a failure, and the dialog becomes read-only.
                    var rc = esLib.GetProduct(out productID, out version);
                    // 0 is success. Any other return counts as a failure.
                    if (0 != rc)
                    {
                        // Execution continues after a failure, so the labels below are still
                        // filled from whatever out values GetProduct returned.
                        SetReadOnly();
                        this.lblMain.Text = "Failed to load Product ID and Version.";
                    }
                }

                // Set Product Name and version from the esLib Response.
                lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
                lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
                lblMain.Text = String.Format(Properties.Resources.ACTIVATION_MESSAGE, ProductNames.GetNameForID(this.productID));

                // Set Trial button status
                if (hasActiveTrial ?? esLib.HasTrialLicense(productID, version, logPath))
                {
                    btnTrial.IsEnabled = false;
                }
                else if (esLib.HasValidLocalLicense(productID, version, logPath))
                {
                    // A license that is already valid makes the whole dialog read-only and shows a
                    // message saying so.
                    SetReadOnly();
                    lblMain.Text = Properties.Resources.LICENSE_ALREADY_ACTIVE;
                }
            }
            catch (Exception e)
            {
                // The error is reported here instead of being thrown, so the constructor finishes
                // and the window can still open.
                MessageBox.Show($"InitializeProductInfoError: {e.Message}");
            }
        }


        /// <summary>
        /// Initializes the country list
        /// </summary>
        private void InitializeCountryList()
        {
            cbxCountry.ItemsSource = CountryList.GetCountryNames();
            // Preselects the default country by its display name, and this triggers
            // cbxCountry_SelectionChanged.
            cbxCountry.SelectedValue = "United States of America";
        }

        /// <summary>
        /// Initializes the state list for the country
        /// If none is given, then uses the one selected by the user in the country selection combo box 
        /// </summary>
        /// <param name="countryCode"></param>
        private void InitializeStateList(string countryCode = null)
        {
            // A null countryCode means the current combo selection is used. "as string" gives null
            // when no string item is selected.
            if (countryCode == null)
                countryCode = CountryList.GetCodeForName(cbxCountry.SelectedItem as string);

            // The state controls appear only when a code exists, a state list exists for that
            // country, and the country combo is currently shown.
            if (!string.IsNullOrWhiteSpace(countryCode)
                && StateList.HasListForCountry(countryCode)
                && this.cbxCountry.IsVisible)
            {
                this.lblState.Visibility = Visibility.Visible;
                this.cbxState.Visibility = Visibility.Visible;
                this.cbxState.ItemsSource = StateList.GetStateNames(countryCode);
                // The first state in the list becomes the default selection.
                this.cbxState.SelectedIndex = 0;
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the layout space, so the other fields do not
                // shift.
                this.lblState.Visibility = Visibility.Hidden;
                this.cbxState.Visibility = Visibility.Hidden;
            }    
        }

        /// <summary>
        /// Gets the Activation Code from the code text boxes
        /// </summary>
        protected string GetActivationCode()
        {
            // The boxes are joined without separators. For example, "ABCD", "EFGH", "IJKL", "MNOP"
            // and an empty fifth box give 16 characters.
            string code = txtCode1.Text + txtCode2.Text + txtCode3.Text + txtCode4.Text;
            
            // Only append the 5th sub-string if it was entered
            if (!String.IsNullOrWhiteSpace(txtCode5.Text))
            {
                // A filled fifth box makes the result 20 characters.
                code = code + txtCode5.Text;
            }

            return code;
        }

        /// <summary>
        /// Checks if all of the fields that are used to verify the activation code are filled, if the email is filled, and if there is a code
        /// Sets the verify and activate buttons accordingly
        /// </summary>
        private void checkOKEnabled()
        {
            // An email made only of whitespace counts as empty.
            bool emailComplete = !String.IsNullOrWhiteSpace(txtEmail.Text);
            // Each of the five boxes must hold exactly four characters.
            bool activationCodeComplete = txtCode1.Text.Length == 4 &&
                                          txtCode2.Text.Length == 4 &&
                                          txtCode3.Text.Length == 4 &&
                                          txtCode4.Text.Length == 4 &&
                                          txtCode5.Text.Length == 4;

            // Verify is offered only before either verification outcome has been recorded.
            btnVerify.IsEnabled = emailComplete && activationCodeComplete && !isVerified && !needsAdditionalInfo;

            // There are three states: verified, needs more information, and neither.
            if (isVerified)
            {
                btnActivate.IsEnabled = activationCodeComplete && emailComplete;
            }
            else if (needsAdditionalInfo)
            {
                // The text must match the code that VerifyEmail returned, ignoring case, so "ab12"
                // matches "AB12". While verificationCode is null, Equals returns false.
                bool verificationComplete = !string.IsNullOrWhiteSpace(txtVerifiationCode.Text) &&
                                             txtVerifiationCode.Text.Equals(verificationCode, StringComparison.InvariantCultureIgnoreCase);
                bool companyComplete = !string.IsNullOrWhiteSpace(txtCompany.Text);
                // The placeholder text would pass the whitespace check by itself, so the entry
                // flags are also required.
                bool nameComplete = hasFirstNameEntry && !string.IsNullOrWhiteSpace(txtFirstName.Text)
                    && hasLastNameEntry && !string.IsNullOrWhiteSpace(txtLastName.Text);
                bool phoneComplete = !string.IsNullOrWhiteSpace(txtPhone.Text);

                btnActivate.IsEnabled = activationCodeComplete && emailComplete && verificationComplete && companyComplete && nameComplete && phoneComplete;
            }
            else
            {
                // Before any successful verification or request for more information, Activate
                // stays disabled, including after a verification error.
                btnActivate.IsEnabled = false;
            }
        }

        /// <summary>
        /// Create a TextBlock with Bold and regular parts, used as labels
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            // Builds a bold run followed by a normal run, used as the Content of the product and
            // version labels.
            TextBlock text = new TextBlock() { Inlines = {
                new Run(bold) { FontWeight = FontWeights.Bold },
                new Run(" " + regular) {FontWeight = FontWeights.Normal}
            }
            };

            return text;
        }

        /// <summary>
        /// Private property to allow access to the path to the license utility
        /// </summary>
        private string NGLUtilFilepath
        {
            get
            {
                // CodeBase is a file URI for this assembly. The Path of the UriBuilder is escaped,
                // so UnescapeDataString turns, for example, "%20" back into a space before taking
                // the directory.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                string path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
                // The utility is expected in the same folder as this assembly.
                return path + Path.DirectorySeparatorChar + NGLUtilFilename;
            }
        }

        #endregion

        #region UI Event Handlers

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows a wait cursor while the library call blocks. It is cleared on both the
                // normal path and the exception path.
                Mouse.OverrideCursor = Cursors.Wait;
                // The country and state codes are looked up from the displayed combo text, even
                // when those fields are hidden.
                var countryCode = CountryList.GetCodeForName(cbxCountry.Text);
                var stateCode = StateList.GetCodeForName(cbxState.Text, countryCode);
                // The argument order must match the library signature. The consent flag falls back
                // to false when the checkbox state is null.
                int val = esLib.Activate(GetActivationCode(),
                                       productID,
                                       version,
                                       false,
                                       machineKey,
                                       dongleSN,
                                       txtEmail.Text,
                                       txtVerifiationCode.Text,
                                       txtCompany.Text,
                                       countryCode,
                                       stateCode,
                                       txtFirstName.Text,
                                       txtLastName.Text,
                                       txtPhone.Text,
                                       chkAccept.IsChecked ?? false,
                                       logPath);

                Mouse.OverrideCursor = null;


                // 0 is success: the user sees a confirmation, and then the whole application
                // exits.
                if (val == 0)
                {
                    MessageBox.Show(Properties.Resources.ACTIVATION_SUCCESS);
                    Application.Current.Shutdown();
                }
                else if (val == 1001)
                {
                    // For result 1001, the shade covers this window while the offline-activation
                    // dialog is open.
                    dialogShade.Visibility = Visibility.Visible;

                    // The same folder path is shown as a link and is also what the copy icon puts
                    // on the clipboard.
                    var folderPath = Requests.FolderPath;
                    var folderHyperlink = new Hyperlink(new Run(folderPath)) { NavigateUri = new System.Uri(folderPath) };
                    folderHyperlink.RequestNavigate += FolderLink_RequestNavigate;

                    var websiteHyperlink = new Hyperlink(new Run("https://activation.vendor.example")) { NavigateUri = new System.Uri("https://activation.vendor.example"), FontWeight = FontWeights.Bold };
                    // Both links share one handler, which passes the URI to Process.Start and
                    // marks the navigation handled.
                    websiteHyperlink.RequestNavigate += FolderLink_RequestNavigate;

                    InlineUIContainer copyImageInlineContainer = new InlineUIContainer();

                    Image copyButton = new Image();

                    // Copy button style
                    ToolTip copyToolTip = new ToolTip();
                    copyToolTip.Content = ActivationResources.Properties.Resources.COPY_STR;
                    copyButton.Width = 16;
                    copyButton.Height = 16;
                    copyButton.Stretch = Stretch.UniformToFill;
                    copyButton.ToolTip = copyToolTip;

                    // Converts the Copy bitmap resource into a WPF image source for the copy icon.
                    var copyButtonSource = Imaging.CreateBitmapSourceFromHBitmap(
                    Properties.Resources.Copy.GetHbitmap(),
                    IntPtr.Zero, Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
                    copyButton.Source = copyButtonSource;

                    // The handler is attached to MouseLeftButtonDown, so the copy happens on the
                    // press, whatever the handler's name says.
                    copyButton.MouseLeftButtonDown += copyButton_MouseLeftButtonUp;

                    // The dialog text is built from inlines: the offline message, the site link,
                    // the upload instruction formatted with the file name, the folder link, the
                    // copy icon and the closing text.
                    var window = new WarningDialog()
                    {
                        Inlines = {
                            new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine
                                        + Properties.Resources.OFFLINE_ACTIVATION_1),
                            websiteHyperlink,
                            string.Format(Properties.Resources.OFFLINE_UPLOAD, "activate.file"),
                            folderHyperlink,
                            new Run(" "),
                            copyButton,
                            new Run(Properties.Resources.OFFLINE_ACTIVATION_2),
                        }
                    };

                    // ShowDialog blocks until the dialog closes, and the shade is removed after
                    // that.
                    window.ShowDialog();
                    dialogShade.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Any other result is cast to ESError and mapped to a message, and the window
                    // stays open for another try.
                    MessageBox.Show(ErrorStrings.GetStringForError((ESError)val));
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset here too, because an exception can skip the reset after the
                // Activate call.
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.ToString());
            }
        }

        void copyButton_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Copies the same folder path that the offline dialog shows as a link.
            Clipboard.SetText(Requests.FolderPath);
        }

        void FolderLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Hands the link's URI string to Process.Start. Any failure is shown in a message
                // box.
                Process.Start(e.Uri.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Marks the event handled whether or not the start succeeded, so WPF does not also try
            // to navigate.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Ends the whole application, not only this window.
            Application.Current.Shutdown();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            // This window is hidden while the trial dialog runs modally, and the application shuts
            // down when that dialog closes, whatever its outcome.
            var trial = new TrialRequest(productID, version, machineKey, logPath);
            this.Hide();
            trial.ShowDialog();
            Application.Current.Shutdown();
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // Follows the same pattern as the trial flow: hide, show the dialog modally, then shut
            // down.
            PurchasePlaceholder p = new PurchasePlaceholder(productID, version, logPath);
            this.Hide();
            p.ShowDialog();
            Application.Current.Shutdown();
        }

        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any change in a code box re-evaluates the Verify and Activate buttons.
            checkOKEnabled();
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            try
            {
                // The true argument allows data that can be converted to Unicode text to count as
                // text.
                var isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
                if (isText)
                {
                    string code = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                    if (code.Contains("-")) { code = code.Replace("-", ""); }
                    // A pasted string of any other length does not split the code across the
                    // boxes.
                    if (code.Length != 16 && code.Length != 20) { return; }

                    txtCode1.Text = code.Substring(0, 4);
                    txtCode2.Text = code.Substring(4, 4);
                    txtCode3.Text = code.Substring(8, 4);
                    txtCode4.Text = code.Substring(12, 4);
                    if (code.Length == 20) { txtCode5.Text = code.Substring(16, 4); }

                    checkOKEnabled();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            // Moves focus forward only when the next box is empty, so editing a box that is
            // already filled does not jump ahead.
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
            // The fifth box also has to be visible before focus moves into it.
            if (txtCode4.Text.Length == 4 && txtCode5.IsVisible && txtCode5.Text.Length == 0)
            {
                txtCode5.Focus();
            }
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing the left button anywhere that reaches this handler drags the window.
            if (MouseButton.Left == e.ChangedButton)
            {
                DragMove();
            }
        }

        private void txtNGLCode_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Starts the utility found next to this assembly, as computed by NGLUtilFilepath.
                // Any failure is shown in a message box.
                Process.Start(this.NGLUtilFilepath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            e.Handled = true;
        }

        private void BtnVerify_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Sends the joined code from the ActivationCode getter. The out value is stored for
            // the comparison in checkOKEnabled.
            int result = esLib.VerifyEmail(ActivationCode, txtEmail.Text, logPath, out verificationCode);

            Mouse.OverrideCursor = null;

            // Check if verification was successful or if we need to gather more
            if (result == 0)
            {
                // Successfully verified 
                isVerified = true;
                #region UI Update

                // Builds a 16x16 icon that goes in front of the status text.
                Image image = new Image();

                image.Width = 16;
                image.Height = 16;
                image.Stretch = Stretch.UniformToFill;

                // Converts the success bitmap resource into a WPF image source.
                var imgSource = Imaging.CreateBitmapSourceFromHBitmap(
                Properties.Resources.success.GetHbitmap(),
                IntPtr.Zero, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
                image.Source = imgSource;

                // Cleared first so that repeated verifications do not stack status lines.
                lblVerifyStatus.Inlines.Clear();
                lblVerifyStatus.Inlines.Add(image);
                lblVerifyStatus.Inlines.Add(new Run(Properties.Resources.VERIFY_SUCCESS));

                // Once verified, only the status line shows, and every contact field is hidden.
                lblVerifyStatus.Visibility = Visibility.Visible;
                lblVerificationCode.Visibility = Visibility.Hidden;
                txtVerifiationCode.Visibility = Visibility.Hidden;
                lblCompany.Visibility = Visibility.Hidden;
                txtCompany.Visibility = Visibility.Hidden;
                lblName.Visibility = Visibility.Hidden;
                txtFirstName.Visibility = Visibility.Hidden;
                txtLastName.Visibility = Visibility.Hidden;
                lblCountry.Visibility = Visibility.Hidden;
                cbxCountry.Visibility = Visibility.Hidden;
                lblPhone.Visibility = Visibility.Hidden;
                txtPhone.Visibility = Visibility.Hidden;
                lblPrivacyPolicy.Visibility = Visibility.Hidden;
                chkAccept.Visibility = Visibility.Hidden;
                lblState.Visibility = Visibility.Hidden;
                this.cbxState.Visibility = Visibility.Hidden;
                #endregion
            }
            else if (1013 == result)
            {
                // Need additional information
                needsAdditionalInfo = true;

                #region UI Update
                // The earlier status line is hidden and the contact fields are revealed for the
                // extra information.
                lblVerifyStatus.Visibility = Visibility.Hidden;
                lblVerificationCode.Visibility = Visibility.Visible;
                txtVerifiationCode.Visibility = Visibility.Visible;
                lblCompany.Visibility = Visibility.Visible;
                txtCompany.Visibility = Visibility.Visible;
                lblName.Visibility = Visibility.Visible;
                txtFirstName.Visibility = Visibility.Visible;
                txtLastName.Visibility = Visibility.Visible;
                lblCountry.Visibility = Visibility.Visible;
                cbxCountry.Visibility = Visibility.Visible;
                lblPhone.Visibility = Visibility.Visible;
                txtPhone.Visibility = Visibility.Visible;
                lblPrivacyPolicy.Visibility = Visibility.Visible;
                chkAccept.Visibility = Visibility.Visible;

                // Called after cbxCountry is made visible, because InitializeStateList shows the
                // state controls only while the country combo is visible.
                InitializeStateList(); // updates the state box to the new default state
                #endregion
            }
            else
            {
                // Some error
                #region UI Update

                Image image = new Image();

                // The error icon uses the same 16x16 sizing as the success icon.
                image.Width = 16;
                image.Height = 16;
                image.Stretch = Stretch.UniformToFill;

                // Converts the Warning bitmap resource into a WPF image source.
                var imgSource = Imaging.CreateBitmapSourceFromHBitmap(
                Properties.Resources.Warning.GetHbitmap(),
                IntPtr.Zero, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
                image.Source = imgSource;

                lblVerifyStatus.Inlines.Clear();
                lblVerifyStatus.Inlines.Add(image);
                // The error code is cast to ESError and mapped to a readable message.
                lblVerifyStatus.Inlines.Add(new Run(ErrorStrings.GetStringForError((ESError)result)));

                lblVerifyStatus.Visibility = Visibility.Visible;
                // Every contact field is hidden again. needsAdditionalInfo and isVerified are left
                // as they were.
                lblVerificationCode.Visibility = Visibility.Hidden;
                txtVerifiationCode.Visibility = Visibility.Hidden;
                lblCompany.Visibility = Visibility.Hidden;
                txtCompany.Visibility = Visibility.Hidden;
                lblName.Visibility = Visibility.Hidden;
                txtFirstName.Visibility = Visibility.Hidden;
                txtLastName.Visibility = Visibility.Hidden;
                lblCountry.Visibility = Visibility.Hidden;
                cbxCountry.Visibility = Visibility.Hidden;
                lblPhone.Visibility = Visibility.Hidden;
                txtPhone.Visibility = Visibility.Hidden;
                lblPrivacyPolicy.Visibility = Visibility.Hidden;
                chkAccept.Visibility = Visibility.Hidden;
                lblState.Visibility = Visibility.Hidden;
                cbxState.Visibility = Visibility.Hidden;
                #endregion
            }

            // Recomputes the buttons using whichever flag was just set.
            checkOKEnabled();
        }

        private void txtEmail_TextChanged(object sender, RoutedEventArgs e)
        {
            // A change to the email re-evaluates both buttons.
            checkOKEnabled();
        }

        private void textFieldChanged(object sender, RoutedEventArgs e)
        {
            // Shared change handler for the extra fields, so that the Activate requirements are
            // re-checked after each edit.
            checkOKEnabled();
        }

        #region Name Text Box Methods

        /// <summary>
        /// The placeholder is removed on focus only while no real name has been entered, and the
        /// text turns black for typing.
        /// </summary>
        private void TxtFirstName_GotFocus(object sender, RoutedEventArgs e)
        {
            //Remove text in the text box
            if (hasFirstNameEntry == false)
            {
                txtFirstName.Text = "";
                txtFirstName.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        private void TxtFirstName_LostFocus(object sender, RoutedEventArgs e)
        {
            //No text was enterd and it will set the default first name
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                hasFirstNameEntry = false;
                txtFirstName.Text = Properties.Resources.FIRST;
                // With no text, the placeholder is restored in grey (ARGB 255, 97, 97, 97) and the
                // flag is cleared.
                txtFirstName.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                // Any non-empty text counts as a real entry when focus leaves.
                hasFirstNameEntry = true;
            }
        }

        private void TxtLastName_GotFocus(object sender, RoutedEventArgs e)
        {
            //Removes text in the text box
            if (hasLastNameEntry == false)
            {
                // Same as the first-name box: the placeholder is cleared on focus only while no
                // real last name has been entered.
                txtLastName.Text = "";
                txtLastName.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        private void TxtLastName_LostFocus(object sender, RoutedEventArgs e)
        {
            //No text was enterd and it will set the default last name
            if (string.IsNullOrEmpty(txtLastName.Text))
            {
                hasLastNameEntry = false;
                txtLastName.Text = Properties.Resources.LAST;
                // The grey placeholder is restored for an empty last name.
                txtLastName.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 97, 97, 97));
            }
            else
            {
                hasLastNameEntry = true;
            }
        }

        private void TxtFirstName_KeyDown(object sender, KeyEventArgs e)
        {
            //A key pressed in an empty box is about to enter text for first name
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                // KeyDown fires before the key's character is inserted, so an empty box here means
                // the user is starting an entry.
                hasFirstNameEntry = true;
            }
            else
            {
                // The flag set here can be overwritten when focus leaves, because LostFocus sets
                // it again from the final text.
                hasFirstNameEntry = false;
            }
        }

        private void TxtLastName_KeyDown(object sender, KeyEventArgs e)
        {
            //A key pressed in an empty box is about to enter text for last name
            if (string.IsNullOrEmpty(txtLastName.Text))
            {
                // Same rule as the first name: a key pressed in an empty box marks the start of an
                // entry.
                hasLastNameEntry = true;
            }
            else
            {
                hasLastNameEntry = false;
            }
        }
        #endregion

        private void cbxCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads the state list for the newly selected country, or hides it when that country
            // has no states or its combo is not visible.
            InitializeStateList();
        }
        #endregion
    }
}
