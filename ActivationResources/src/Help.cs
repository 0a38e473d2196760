/*
 * Opens the product help, preferring the online article and falling back to a compiled help file
 * beside the assembly. Launch first probes the online address with a real request, then passes
 * either the address or the local path to Process.Start. Any error is shown in a message box
 * instead of escaping.
 */
using System;
using System.IO;
using System.Windows;
using System.Net;
using System.Reflection;
using System.Diagnostics;

namespace ActivationResources
{
    public class Help
    {
        private const string HelpUrl = "https://softwaresupport.vendor.example/knowledgebase/article/KA-03470/en-us";
        private const string ChmFilename = "LicenseServer.chm";

        public static void Launch()
        {
            try
            {
                string chmPath = HelpChmPath;
                // The web page is used whenever it can be fetched, and also when the local file is
                // missing, even offline.
                if (CheckForInternetConnection() || !File.Exists(chmPath))
                    Process.Start(HelpUrl);
                else
                    Process.Start(chmPath);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private static string HelpChmPath
        {
            get
            {
                try
                {
                    var builder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                    // CodeBase is an escaped file URI, so %20 and similar are unescaped before the
                    // directory is taken.
                    string dir = Path.GetDirectoryName(Uri.UnescapeDataString(builder.Path));
                    return dir + Path.DirectorySeparatorChar + ChmFilename;
                }
                catch (Exception)
                {
                    // skip -> return relative path
                }
                // The bare file name is then resolved against the current working directory.
                return ChmFilename;
            }
        }

        private static bool CheckForInternetConnection()
        {
            try
            {
                // The probe downloads from the help address and blocks the caller until it answers
                // or fails; any exception, timeouts included, counts as no connection.
                using (var client = new WebClient())
                using (client.OpenRead(HelpUrl))
                    return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
