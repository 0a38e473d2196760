/*
 * Shows a window telling the user the product must be purchased, with the product name, the
 * version and a clickable link to the buying page. The constructor stores its arguments before
 * building the UI because InitializeProductInfo reads them. The Help button opens the shared help
 * through Help.Launch.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace ActivationResources
{
    /// <summary>
    /// Interaction logic for PurchasePlaceholder.xaml
    /// </summary>
    public partial class PurchasePlaceholder : Window
    {
        string productID;
        string version;
        string logPath;
        const string PURCHASE_URL = "https://www.vendor.example/how-to-buy/software";

        public PurchasePlaceholder(string productID, string version, string logPath)
        {
            this.productID = productID;
            this.version = version;
            this.logPath = logPath;
            InitializeComponent();
            InitializeResources();
            InitializeProductInfo();
        }

        private void InitializeResources()
        {
            Title = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblTitle.Content = Properties.Resources.ACTIVATION_TOOL_TITLE;
            lblHeading.Content = Properties.Resources.PURCHASE_DIALOG;

            // A Hyperlink in a plain Window does not navigate on its own, so RequestNavigate is
            // handled to open the address through the shell.
            Hyperlink link = new Hyperlink(new Run(PURCHASE_URL))
            {
                NavigateUri = new Uri(PURCHASE_URL)
            };
            link.RequestNavigate += Hyperlink_RequestNavigate;

            // Clearing first removes any text set in XAML; the message then reads part one, the
            // link, then part two.
            txtMessage.Inlines.Clear();
            txtMessage.Inlines.Add(Properties.Resources.PURCHASE_PLACEHOLDER_MESSAGE_1);
            txtMessage.Inlines.Add(link);
            txtMessage.Inlines.Add(Properties.Resources.PURCHASE_PLACEHOLDER_MESSAGE_2);
        }

        private void InitializeProductInfo()
        {
            // The leading spaces, plus the one getFormattedText adds, set the gap after the bold
            // label. The version goes through GetDisplayVersion, so 42122 shows as 4212.2.
            lblProduct.Content = getFormattedText(Properties.Resources.PRODUCT, "    " + ProductNames.GetNameForID(productID));
            lblVersion.Content = getFormattedText(Properties.Resources.VERSION, "    " + ProductNames.GetDisplayVersion(version));
        }

        private TextBlock getFormattedText(string bold, string regular)
        {
            return new TextBlock()
                {
                    Inlines = {
                        new Run(bold) { FontWeight = FontWeights.Bold }, 
                        new Run(" " + regular) { FontWeight = FontWeights.Normal }
                    }
                };
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Help.Launch();
        }

        void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops it from routing further.
            e.Handled = true;
        }

        #region WPF command

        private void WndPurchase_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                this.DragMove();
        }

        #endregion
    }
}
