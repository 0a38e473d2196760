/*
 * Builds the application's About dialog and starts an external support tool from it. The
 * constructor combines data from the product service and ProductInfo into a single product line.
 * OnSystemInformation gathers folder paths and data store values into a command line, then starts
 * the support executable. If the start fails, the error is reported through the error service when
 * one is registered.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;

using System.IO;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Embedded;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox : WpfExtDialog
    {
        private System.Diagnostics.Process p = new System.Diagnostics.Process();
        public AboutBox()
        {
            InitializeComponent();

            this.Owner = Application.Current.MainWindow;
            this.Modal = true;
            this.ResizeMode = ResizeMode.NoResize;

            // get product info
            IProductService productSvc = Svc<IProductService>.Value;
            ProductInfo productInfo = new ProductInfo();
            Title = I18n.Value("About %1", productSvc.Name);

            string fullVersion = productInfo.productFullVersion();
            string buildSystem = productInfo.productBuildSystem();
            ProductInfo.AppMode mode = (ProductInfo.AppMode)productInfo.productMode();

            // The line is built as full name, full version, an optional mode name, an optional
            // 64-bit suffix, then the service version in parentheses. For example, parts "A",
            // "2.0", "Pro", Win64 and "77" give "A 2.0 Pro: 64 Bit Edition (77)".
            System.Text.StringBuilder productNameAndVersion = new System.Text.StringBuilder();

            productNameAndVersion.Append(productSvc.FullName);
            productNameAndVersion.Append(" ");
            productNameAndVersion.Append(fullVersion);

            // The mode name is omitted only in demo mode.
            if (mode != ProductInfo.AppMode.MODE_DEMO)
            {
                productNameAndVersion.Append(" ");
                productNameAndVersion.Append(productInfo.productModeName());
            }

            // This is an exact, case-sensitive comparison, so any other build system string adds
            // no suffix.
            if (buildSystem == "Win64")
            {
                productNameAndVersion.Append(I18n.Value(": 64 Bit Edition"));
            }

            productNameAndVersion.Append(" (");
            productNameAndVersion.Append(productSvc.Version);
            productNameAndVersion.Append(")");
            
            // product info
            ProductNameAndVersion.Content = productNameAndVersion.ToString();
            CopyrightYear.Content = "© 2021 ";
        }

        void OnSystemInformation(object sender, RoutedEventArgs e)
        {
            DirectoryInfo support = DirectoryFinder.findDir("support");
            DirectoryInfo common = DirectoryFinder.findDir("common");

            // The path is wrapped in quotes so that a folder containing spaces stays a single
            // argument.
            string techPath = "\"" + common + "\\appinfo.lwz\"";

            //License
            StringItem licPath = new StringItem("Licensing/License Path");
            // The license argument is always passed; if the stored path is empty, it becomes
            // /license:"".
            string lic = "/license:\"" + licPath.Value + "\"";

            //Language
            string lang = "";
            CStringItem LanguageID = new CStringItem("Fonts and Languages/Language");
            // With no language set, lang stays empty and the argument string ends with a trailing
            // space.
            if (LanguageID.Value != "")
            {
                lang = "/languageid:";
                lang += LanguageID.Value;
            }

            string execPath = support + "\\" + "techsupport.exe";

            string args = techPath + " " + lic + " " + lang;

            try
            {
                p.StartInfo.FileName = execPath;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.Arguments = args;
                // The dialog does not wait for the support tool, so it keeps repainting. The same
                // Process object is reused on every click.
                p.Start();
            }
            catch (Exception ex)
            {
                // If no error service is registered, a failed launch produces no message at all.
                string msg = I18n.Value("Error launching \"%1\":\n\n%2", execPath, ex.Message);
                IAppErrorService iError = Svc<IAppErrorService>.Value;
                if (iError != null)
                    iError.Error(msg);
            }
        }
    }
}
