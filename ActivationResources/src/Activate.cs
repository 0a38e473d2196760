/*
 * Drives a product activation window: the constructor fills labels from resources, resolves the
 * product and version (asking the entitlement library when either is blank), and decides from
 * trial and local license state which controls stay usable. The user enters a code in four or five
 * four-character boxes, by typing with auto-advance or by one paste that is split across them, and
 * checkOKEnabled re-evaluates the buttons after each change. Activate sends the joined code to the
 * library, then shuts the application down on success or shows offline instructions or an error
 * text. The trial and purchase buttons hand off to their own modal windows and also end the
 * application afterwards.
 */
namespace ActivationResources
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Navigation;

    using ActivationResources.Properties;
    using EntitlementServices;

    public partial class Activate
    {
        #region Members

        /// <summary>
        /// One library instance per dialog; every product lookup, license check, activation and
        /// asset query in this class goes through it.
        /// </summary>
        private ESLibraryManaged esLib = new ESLibraryManaged();
        /// <summary>
        /// May start blank and be overwritten by GetProduct in InitializeProductInfo; all later
        /// library calls and product-name lookups read it from here.
        /// </summary>
        private string productID;
        private string version;
        private string machineKey;
        private string dongleSN;
        private string logPath;
        /// <summary>
        /// Null means the trial state is unknown and InitializeProductInfo asks the library; a
        /// value supplied by the caller skips that query.
        /// </summary>
        private bool? hasActiveTrial;
        /// <summary>
        /// Set only by InitializeProductInfo when a valid local license exists; checkOKEnabled
        /// reads it to keep Activate and Check Features disabled.
        /// </summary>
        private bool hasActiveLicense;

        #endregion

        #region Constructor

        public Activate(string productID = "", string versionNumber = "", string machineKey = "", string dongleSN = "", bool? hasActiveTrial = null, string logPath = "")
        {
            this.productID = productID;
            this.version = versionNumber;
            this.machineKey = machineKey;
            this.dongleSN = dongleSN;
            this.hasActiveTrial = hasActiveTrial;
            this.logPath = logPath;
            // Controls must exist before InitializeResources and InitializeProductInfo assign
            // their content, so this call comes first.
            this.InitializeComponent();
            this.InitializeResources();
            // Runs before checkOKEnabled because it sets productID and hasActiveLicense, both of
            // which decide whether the Activate button can be enabled.
            this.InitializeProductInfo();

            // Only the first box gets the paste handler, so pasting a whole code is split across
            // the boxes only when it is pasted there.
            DataObject.AddPastingHandler(this.txtCode1, this.OnPaste);
            this.checkOKEnabled();
        }

        #endregion

        #region Public Accessors

        public string ActivationCode
        {
            get
            {
                // Same joined text as GetActivationCode: 16 characters, or 20 when the fifth box
                // holds text.
                return this.GetActivationCode();
            }

            set
            {
                try
                {
                    // Dashes are stripped first, so "ABCD-EFGH-IJKL-MNOP" becomes 16 characters
                    // and fills four boxes with ABCD, EFGH, IJKL and MNOP.
                    string value2 = value;
                    if (value2.Contains("-"))
                    {
                        value2 = value2.Replace("-", "");
                    }

                    // Any other length after stripping is ignored and the boxes keep their current
                    // text; a 16-character value leaves the fifth box as it was.
                    if ((value2.Length == 16) || (value2.Length == 20))
                    {
                        this.txtCode1.Text = value2.Substring(0, 4);
                        this.txtCode2.Text = value2.Substring(4, 4);
                        this.txtCode3.Text = value2.Substring(8, 4);
                        this.txtCode4.Text = value2.Substring(12, 4);
                        if (value2.Length == 20)
                        {
                            this.txtCode5.Text = value2.Substring(16, 4);
                        }

                        this.checkOKEnabled();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Disables the three action buttons and all five code boxes; Close and Check Features are
        /// not touched here.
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
            this.lblActivationCodeCharLimit.Content = Properties.Resources.ACTIVATION_CODE_CHARLIMIT;
            this.lblDongle.Content = Properties.Resources.DONGLE_CONNECTION_REQUIRED;
            this.lblNoLicense.Content = Properties.Resources.NO_LICENSE_PROMPT;
            this.btnTrial.Content = Properties.Resources.ACTIVATE_TRIAL_LICENSE_BUTTON;
            this.btnPurchase.Content = Properties.Resources.PURCHASE_LICENSE_BUTTON;
            this.btnCheckFeatures.Content = Properties.Resources.CHECK_FEATURES;
        }

        private void InitializeProductInfo()
        {
            try
            {
                // Supplied values are kept as they are; the library is consulted only when at
                // least one of them is missing.
                if (string.IsNullOrWhiteSpace(productID) || string.IsNullOrWhiteSpace(version))
                {
                    // The library fills productID and version only when either one came in blank
                    // or whitespace. A non-zero result (0 is success) puts the dialog in read-only
                    // mode, but the labels below are still filled from whatever the out values hold.
                    int result = this.esLib.GetProduct(out this.productID, out this.version);
                    if (result != 0)
                    {
                        this.SetReadOnly();
                        this.lblMain.Text = "Failed to load Product ID and Version.";
                    }
                }

                // Replaces the plain label text set in InitializeResources with a bold caption
                // followed by the display name.
                this.lblProduct.Content = this.getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(this.productID));
                this.lblVersion.Content = this.getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(this.version));
                this.lblMain.Text = string.Format(Properties.Resources.ACTIVATION_MESSAGE, ProductNames.GetNameForID(this.productID));
                // A caller-supplied trial flag wins; only when it is null is the library asked.
                // Because of the else-if, a product with an active trial is never checked for a
                // valid local license here.
                if (hasActiveTrial.HasValue ? hasActiveTrial.Value : this.esLib.HasTrialLicense(this.productID, this.version, this.logPath))
                {
                    this.btnTrial.IsEnabled = false;
                }
                else if (this.esLib.HasValidLocalLicense(this.productID, this.version, this.logPath))
                {
                    this.hasActiveLicense = true;
                    this.SetReadOnly();
                    this.lblMain.Text = Properties.Resources.LICENSE_ALREADY_ACTIVE;
                }

                // Post-NGL products need the 20-character code, so the label describing the
                // character limit is hidden for them.
                if (ProductNames.IsPostNGLProduct(this.productID))
                {
                    this.lblActivationCodeCharLimit.Visibility = Visibility.Hidden;
                }

                this.btnCheckFeatures.Visibility = ProductNames.HasFeaturesToCheck(this.productID) ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // Any failure in the lookups above is reported and the dialog stays open with
                // whatever was set before the exception.
                MessageBox.Show("InitializeProductInfoError: " + ex.Message);
            }
        }

        protected string GetActivationCode()
        {
            string code = this.txtCode1.Text + this.txtCode2.Text + this.txtCode3.Text + this.txtCode4.Text;
            // The fifth box counts only when it has non-whitespace text, so a blank fifth box
            // yields a 16-character code.
            if (!string.IsNullOrWhiteSpace(this.txtCode5.Text))
            {
                code += this.txtCode5.Text;
            }

            return code;
        }

        private void checkOKEnabled()
        {
            // Non-post-NGL products may use a 16-character code. Example: boxes ABCD, EFGH, IJKL,
            // MNOP and an empty fifth box enable Activate for such a product, but a post-NGL
            // product stays disabled until the fifth box also has four characters.
            bool codeLengthIsOk = !ProductNames.IsPostNGLProduct(this.productID);
            bool activationCodeIsOk =
                this.txtCode1.Text.Length == 4 &&
                this.txtCode2.Text.Length == 4 &&
                this.txtCode3.Text.Length == 4 &&
                this.txtCode4.Text.Length == 4 &&
                (
                (codeLengthIsOk && this.txtCode5.Text.Length == 0) ||
                (this.txtCode5.Text.Length == 4)
                );
            // An already active license keeps Activate disabled whatever the boxes hold.
            this.btnActivate.IsEnabled = !this.hasActiveLicense && activationCodeIsOk;

            // The Check Features button is only governed here for products that show it; for
            // others it stays hidden and untouched.
            if (ProductNames.HasFeaturesToCheck(this.productID))
            {
                this.btnCheckFeatures.IsEnabled = !this.hasActiveLicense && activationCodeIsOk;
            }
        }

        private TextBlock getFormattedText(string bold, string regular)
        {
            var textBlock = new TextBlock();

            // Callers already prefix the regular text with four spaces, so with the space added
            // below the caption and value are separated by five.
            textBlock.Inlines.Add(new Run(bold) { FontWeight = FontWeights.Bold });
            textBlock.Inlines.Add(new Run(" " + regular) { FontWeight = FontWeights.Normal });

            return textBlock;
        }

        #endregion

        #region Event Handlers
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor stays set through the library call; each branch resets it before
                // showing any dialog, and the catch resets it on failure.
                Mouse.OverrideCursor = Cursors.Wait;
                // Products whose ID equals this exact string take a separate activation call and
                // only a zero result is acted on in that branch.
                if ("studioEssentials".Equals(this.productID))
                {
                    int esResult = this.esLib.ActivateEssentials(this.GetActivationCode(), this.productID, this.version, this.machineKey, this.dongleSN, this.logPath);

                    Mouse.OverrideCursor = null;
                    if (esResult == 0)
                    {
                        string wrkLicPath = Requests.FolderPath;

                        // The shade stays visible while the modal dialog is open and is hidden
                        // again once it closes.
                        dialogShade.Visibility = Visibility.Visible;

                        NotificationDialog myDialog = new NotificationDialog();

                        Hyperlink hyperFolder = new Hyperlink(new Run(wrkLicPath));
                        hyperFolder.NavigateUri = new Uri(wrkLicPath);
                        hyperFolder.RequestNavigate += this.FolderLink_RequestNavigate;

                        Hyperlink hyperURL = new Hyperlink(new Run("https://activation.vendor.example"));
                        hyperURL.NavigateUri = new Uri("https://activation.vendor.example");
                        hyperURL.RequestNavigate += this.FolderLink_RequestNavigate;
                        hyperURL.FontWeight = FontWeights.Bold;

                        Image img = new Image();
                        ToolTip tt = new ToolTip();
                        tt.Content = Properties.Resources.COPY_STR;

                        img.Width = 16;
                        img.Height = 16;
                        img.Stretch = Stretch.UniformToFill;
                        img.ToolTip = tt;

                        // Converts the Copy bitmap resource into a WPF image source for the 16x16
                        // copy icon shown next to the folder link.
                        System.Windows.Media.ImageSource imageSourcecopy = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.Copy.GetHbitmap(), IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

                        img.Source = imageSourcecopy;

                        // Clicking the icon copies the request folder path to the clipboard.
                        img.MouseLeftButtonDown += this.Container_MouseLeftButtonUp;

                        myDialog.Inlines.Clear();
                        myDialog.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine + Properties.Resources.OFFLINE_ACTIVATION_1));
                        myDialog.Inlines.Add(hyperURL);
                        myDialog.Inlines.Add(string.Format(Properties.Resources.OFFLINE_UPLOAD, "activate.file"));
                        myDialog.Inlines.Add(hyperFolder);
                        myDialog.Inlines.Add(new Run(" "));
                        myDialog.Inlines.Add(img);
                        myDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_ACTIVATION_2));

                        myDialog.ShowDialog();

                        dialogShade.Visibility = Visibility.Hidden;

                        // After the instructions are dismissed the whole application ends rather
                        // than returning to this window.
                        Application.Current.Shutdown();
                    }
                }
                else
                {
                    // The code, product, version, machine key and dongle serial are the only
                    // values passed; the remaining arguments are fixed nulls and false flags.
                    int result = this.esLib.Activate(
                    this.GetActivationCode(),
                    this.productID,
                    this.version,
                    false,
                    this.machineKey,
                    this.dongleSN,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    false,
                    this.logPath);

                    Mouse.OverrideCursor = null;
                    if (result == 0)
                    {
                        MessageBox.Show(Properties.Resources.ACTIVATION_SUCCESS);
                        Application.Current.Shutdown();
                    }
                    else if (result == 1001)
                    {
                        dialogShade.Visibility = Visibility.Visible;

                        string wrkLicPath = Requests.FolderPath;
                        Hyperlink hyperFolder = new Hyperlink(new Run(wrkLicPath));
                        hyperFolder.NavigateUri = new Uri(wrkLicPath);
                        hyperFolder.RequestNavigate += this.FolderLink_RequestNavigate;
                        Hyperlink hyperURL = new Hyperlink(new Run("https://activation.vendor.example"));
                        hyperURL.NavigateUri = new Uri("https://activation.vendor.example");
                        hyperURL.RequestNavigate += this.FolderLink_RequestNavigate;
                        hyperURL.FontWeight = FontWeights.Bold;

                        Image img = new Image();
                        ToolTip tt = new ToolTip();
                        tt.Content = Properties.Resources.COPY_STR;

                        img.Width = 16;
                        img.Height = 16;
                        img.Stretch = Stretch.UniformToFill;
                        img.ToolTip = tt;

                        System.Windows.Media.ImageSource imageSourcecopy = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.Copy.GetHbitmap(), IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

                        img.Source = imageSourcecopy;

                        img.MouseLeftButtonDown += this.Container_MouseLeftButtonUp;

                        WarningDialog myDialog = new WarningDialog();
                        myDialog.Inlines.Clear();
                        myDialog.Inlines.Add(new Run(Properties.Resources.WORKING_OFFLINE + Environment.NewLine + Environment.NewLine + Properties.Resources.OFFLINE_ACTIVATION_1));
                        myDialog.Inlines.Add(hyperURL);
                        myDialog.Inlines.Add(string.Format(Properties.Resources.OFFLINE_UPLOAD, "activate.file"));
                        myDialog.Inlines.Add(hyperFolder);
                        myDialog.Inlines.Add(new Run(" "));
                        myDialog.Inlines.Add(img);
                        myDialog.Inlines.Add(new Run(Properties.Resources.OFFLINE_ACTIVATION_2));
                        myDialog.ShowDialog();
                        dialogShade.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Any other non-zero result is cast to ESError and shown as its mapped
                        // error text; the dialog stays open so the code can be corrected.
                        MessageBox.Show(ErrorStrings.GetStringForError((ESError)result));
                    }
                }

            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Attached to the copy icon's MouseLeftButtonDown, so the copy happens on press; the event
        /// arguments are not used.
        /// </summary>
        private void Container_MouseLeftButtonUp(object sender, EventArgs args)
        {
            Clipboard.SetText(Requests.FolderPath);
        }

        /// <summary>
        /// Shared by the folder link and the web link: the link's URI string goes to Process.Start,
        /// and a failure is shown rather than thrown.
        /// </summary>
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

            // Marks the navigation handled whether or not the start succeeded, so it is not
            // processed further.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        private void btnTrial_Click(object sender, RoutedEventArgs e)
        {
            // The trial window gets the current product, version, machine key and log path; this
            // window is hidden while it runs and the application ends once it closes.
            TrialRequest trl = new TrialRequest(this.productID, this.version, this.machineKey, this.logPath);
            this.Hide();
            trl.ShowDialog();
            Application.Current.Shutdown();
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // Same hand-off pattern as the trial button: hide, run the purchase window modally,
            // then shut down.
            PurchasePlaceholder purchasePage = new PurchasePlaceholder(this.productID, this.version, this.logPath);
            this.Hide();
            purchasePage.ShowDialog();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Shared by the code boxes so every edit, including the programmatic fills from paste and
        /// the setter, re-runs the button check.
        /// </summary>
        private void txtCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.checkOKEnabled();
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs dopea)
        {
            try
            {
                // Only Unicode text is handled; other clipboard formats pass through without
                // splitting.
                if (dopea.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    var pasted_text = dopea.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                    if (pasted_text.Contains("-"))
                    {
                        pasted_text = pasted_text.Replace("-", "");
                    }

                    // Mirrors the ActivationCode setter: after dashes are removed, a 16- or
                    // 20-character paste is spread four characters per box and anything else is
                    // left alone.
                    if ((pasted_text.Length == 16) || (pasted_text.Length == 20))
                    {
                        this.txtCode1.Text = pasted_text.Substring(0, 4);
                        this.txtCode2.Text = pasted_text.Substring(4, 4);
                        this.txtCode3.Text = pasted_text.Substring(8, 4);
                        this.txtCode4.Text = pasted_text.Substring(12, 4);
                        if (pasted_text.Length == 20)
                            this.txtCode5.Text = pasted_text.Substring(16, 4);
                        this.checkOKEnabled();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Focus moves on only once the box holds four characters and the next box is still empty,
        /// so editing an already filled code does not jump focus.
        /// </summary>
        private void txtCode1_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.txtCode1.Text.Length == 4)
            {
                if (this.txtCode2.Text.Length == 0)
                {
                    this.txtCode2.Focus();
                }
            }
        }

        private void txtCode2_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.txtCode2.Text.Length == 4)
            {
                if (this.txtCode3.Text.Length == 0)
                {
                    this.txtCode3.Focus();
                }
            }
        }

        private void txtCode3_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.txtCode3.Text.Length == 4)
            {
                if (this.txtCode4.Text.Length == 0)
                {
                    this.txtCode4.Focus();
                }
            }
        }

        private void txtCode4_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.txtCode4.Text.Length == 4)
            {
                // The fifth box is skipped when it is not visible, leaving focus on the fourth
                // box.
                if (this.txtCode5.IsVisible)
                {
                    if (this.txtCode5.Text.Length == 0)
                    {
                        this.txtCode5.Focus();
                    }
                }
            }
        }

        private void WndActivate_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove throws unless the left button is down, which this check guarantees; it
                // lets the user move the window by pressing anywhere on it.
                DragMove();
            }
        }

        private void btnCheckFeatures_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string productName, productVersion, message, expDate, pack;
                bool isActive;
                // Only the result code and message are used; the other outputs are received but
                // discarded, including the local int that shares its name with the version field.
                int version, result = this.esLib.GetAssetInfo(this.ActivationCode, this.logPath, out productName, out productVersion, out message, out isActive, out version, out expDate, out pack);
                Mouse.OverrideCursor = null;
                if (result == 0)
                {
                    // On success the library's message is shown with the Check Features caption as
                    // the box title.
                    MessageBox.Show(message, Properties.Resources.CHECK_FEATURES);
                }
                else
                {
                    MessageBox.Show(ErrorStrings.GetStringForError((ESError)result));
                }
            }
            catch (Exception ex)
            {
                // Resets the cursor here too, since an exception from the library would otherwise
                // leave the wait cursor in place.
                Mouse.OverrideCursor = null;
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
    }
}
