/*
 * Shows a form for requesting a purchase of the product and version passed to the constructor,
 * collecting email, company, first and last name, country, phone and region. The constructor
 * stores the two values, builds the controls, fills captions from resource strings, loads the
 * country list, shows the product and version, and then sets the Send button state. The field
 * handler reruns checkOKEnabled, so Send stays disabled until every required field and a region
 * are set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ActivationResources.Properties;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for Purchase.xaml
    /// </summary>
    public partial class Purchase : Window
    {
        /// <summary>
        /// Kept only for InitializeProductInfo, which turns the ID into a display name; it is an
        /// empty string when the caller passes nothing.
        /// </summary>
        string productID;
        string version;

        public Purchase(string productID = "", string version = "")
        {
            this.productID = productID;
            this.version = version;

            // Must run first, because the methods after it assign to named controls that only
            // exist once the XAML has been loaded.
            InitializeComponent();
            InitializeResources();
            InitializeCountryList();
            InitializeProductInfo();
            // Runs last because it reads the combo box text chosen by InitializeCountryList.
            checkOKEnabled();
        }

        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.PURCHASE_DIALOG;
            btnClose.Content = Properties.Resources.CLOSE_BUTTON;
            btnSend.Content = Properties.Resources.SEND_BUTTON;
            lblProduct.Content = Properties.Resources.PRODUCT;
            lblVersion.Content = Properties.Resources.VERSION;
            lblSelectRegion.Content = Properties.Resources.SELECT_TERRITORY;
            rdbAPAC.Content = Properties.Resources.APAC_BUTTON;
            rdbUSA.Content = Properties.Resources.USA_BUTTON;
            rdbEurope.Content = Properties.Resources.EUROPE_BUTTON;

            // Required fields get their name in bold followed by the required tag in normal
            // weight.
            lblEmail.Content = getFormattedText(Properties.Resources.EMAIL_ADDRESS, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCompany.Content = getFormattedText(Properties.Resources.COMPANY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblCountry.Content = getFormattedText(Properties.Resources.COUNTRY, Properties.Resources.REQUIRED_FIELD_TAG);
            lblName.Content = getFormattedText(Properties.Resources.NAME, Properties.Resources.REQUIRED_FIELD_TAG);
            // Phone is left untagged, and checkOKEnabled does not test it, so it is optional.
            lblPhone.Content = Properties.Resources.PHONE;
        }

        private void InitializeProductInfo()
        {
            // This replaces the plain PRODUCT caption set by InitializeResources, so it must be
            // called after it; the four spaces add to the single space that getFormattedText
            // inserts.
            lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, 
                                                    "    " + ProductNames.GetNameForID(productID));
            lblVersion.Content = getFormattedText(Properties.Resources.VERSION,
                                                    "    " + ProductNames.GetDisplayVersion(version));
        }

        private void InitializeCountryList()
        {
            cbxCountry.ItemsSource = CountryList.GetCountryNames();
            // The default is chosen by display name, and checkOKEnabled later maps this text back
            // to a code.
            cbxCountry.SelectedValue = "United States of America";
        }

        // Sets the enabled state of the Send button according to whether the required fields are filled in.
        private void checkOKEnabled()
        {
            // A name with no matching code gives a blank result, which keeps Send disabled.
            string countryCode = CountryList.GetCodeForName(cbxCountry.Text);

            // For example, email "a@b", company "X", names "A" and "B", a known country and USA
            // checked gives true, while email "ab" fails the "@" test; IsChecked is nullable, so
            // comparing with true counts null as unchecked.
            btnSend.IsEnabled = (!string.IsNullOrWhiteSpace(txtEmail.Text))
                                && (!string.IsNullOrWhiteSpace(txtCompany.Text))
                                && (!string.IsNullOrWhiteSpace(txtFirstName.Text))
                                && (!string.IsNullOrWhiteSpace(txtLastName.Text))
                                && (!string.IsNullOrWhiteSpace(countryCode))
                                && (txtEmail.Text.Contains("@"))
                                && ((rdbAPAC.IsChecked == true)
                                    || (rdbUSA.IsChecked == true)
                                    || (rdbEurope.IsChecked == true));
        }

        /// <summary>
        /// For ("Email", tag), this gives "Email" in bold followed by " tag" in normal weight, both
        /// in one TextBlock.
        /// </summary>
        private TextBlock getFormattedText(string bold, string regular)
        {
            // Dynamically build a TextBlock with two text strings; one bold and the other one not.
            TextBlock tb = new TextBlock();

            Run r1 = new Run(bold);
            r1.FontWeight = System.Windows.FontWeights.Bold;

            Run r2 = new Run(" " + regular);
            r2.FontWeight = System.Windows.FontWeights.Normal;

            tb.Inlines.Add(r1);
            tb.Inlines.Add(r2);

            return tb;
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            MessageBox.Show("Not yet implemented.");
            Close();
            Mouse.OverrideCursor = null;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        /// <summary>
        /// Shared by the text boxes, so every edit recomputes the Send state.
        /// </summary>
        private void textFieldChanged(object sender, TextChangedEventArgs e)
        {
            checkOKEnabled();
        }

        /// <summary>
        /// Holding the left button anywhere on the window drags it; other buttons are ignored.
        /// </summary>
        private void WndPurchase_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
