using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;   // Required for access to the Registry object.

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    // HACK: this is probably I bad class solution if implemented incorrectly, and the namespace is a whole mess.
    // This is only resident in GuiDlgWidgets because it is used to implement a custom link in the help dialog; a better
    // idea would be to create a class that inherits off of the needed class and put it in a new namespace for help dialogs.
    public class ExternalHyperlink2 : Hyperlink 
    {
        /// <summary>
        /// Default true, like the attached property, so links launch until the property is set
        /// to false.
        /// </summary>
        private bool _launchDefaultBrowser = true;
        public static readonly DependencyProperty LaunchDefaultBrowserProperty = 
            DependencyProperty.RegisterAttached("LaunchDefaultBrowser", typeof(bool), typeof(ExternalHyperlink2), new PropertyMetadata(true, OnLaunchDefaultBrowserChanged));
        
        /// <summary>
        /// Returns false and leaves path unchanged when the command has no quoted executable or
        /// that file does not exist, or when the key or its value is missing.
        /// </summary>
        public static bool GetDefaultBrowserPath(ref string path)
        {
            // The HKEY_CLASSES_ROOT registry key contains subkeys for all of the registered protocols (such as http), as well as the 
            // associated shell and open command keys. You need to find the subkey for HTTP and retrieve the associated shell command.
            // Set the correct path for the program that will read the registry.
            // Open subkey, with no write permissions.
            string keyPath = @"HTTP\shell\open\command";
            RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(keyPath, false);
            if (registryKey == null)
            {
                return false;
            }
            // Retrieve the default value from the registry  
            // Remove quotes and return the value without command-line arguments.
            string param1 = (string)registryKey.GetValue(null, null);
            if (param1 == null)
            {
                return false;
            }

            // Split string into chunks based on the double quotation marks so that command-line arguments are not captured.  
            string[] tmp = param1.Split(new Char[] { '\"' });
            if (tmp.Length < 2)
            {
                return false;
            }
            if (!System.IO.File.Exists(tmp[1]))
            {
                return false;
            }
            path = tmp[1];
            return true;
        }

        /// <summary>
        /// Replaces the DIRECTORY_APPLICATION placeholder with the directory found for "exe".
        /// Always returns true.
        /// </summary>
        public static bool GetExpandedPath(ref string path)
        {
            DirectoryInfo di = Syrevex.Shared.Interop.Services.DirectoryFinder.findDir("exe");
            path = path.Replace("DIRECTORY_APPLICATION", di.ToString());
            return true;
        }

        public ExternalHyperlink2()
        {
            Click += new RoutedEventHandler(this.HyperlinkClick);
        }

        private void HyperlinkClick(object sender, RoutedEventArgs args)
        {
            if (_launchDefaultBrowser)
            {
                // cache these values since we may have to get to another registry key
                if (NavigateUri.IsFile)
                {
                    //open the file in the default browser
                    string defaultBrowserPath = null;
                    string path = NavigateUri.OriginalString;

                    //get the expanded path
                    if (GetExpandedPath(ref path))
                    {
                        //starting the process with filename launches it in associated program (ignoring it.exe)
                        bool isDir = (path.StartsWith(@"file:") != true);
                        if (isDir)
                        {
                            // Nothing is opened if the expanded path does not exist.
                            if (!System.IO.File.Exists(path) && !System.IO.Directory.Exists(path))
                            {
                                return;
                            }
                            System.IO.FileAttributes attr = System.IO.File.GetAttributes(path);
                            isDir = ((attr & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory);
                        }
                        if (isDir)
                        {
                            // A directory opens with the shell's default handler, which is usually
                            // the file explorer.
                            System.Diagnostics.Process.Start(path);
                            return;
                        }
                        else
                        {
                            if (GetDefaultBrowserPath(ref defaultBrowserPath))
                            {
                                // Only a leading quote is added and any inner quotes are escaped.
                                // If no browser is found, the click does nothing.
                                string arg = "\"" + path.Replace(@"""", @"\""");
                                System.Diagnostics.Process.Start(defaultBrowserPath, arg);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Navigate to a web site
                    System.Diagnostics.Process.Start(NavigateUri.ToString());
                }
            }
        }

        private static void OnLaunchDefaultBrowserChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            ExternalHyperlink2 hyperlink = sender as ExternalHyperlink2;
            // The cast throws if the property is attached to anything other than an
            // ExternalHyperlink2.
            hyperlink._launchDefaultBrowser = (bool)(args.NewValue);
        }

    }
}
