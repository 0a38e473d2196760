/*
 * A Hyperlink that launches its own target on click while LaunchDefaultBrowser is true. Non-file
 * URIs go straight to Process.Start. For file URIs, the DIRECTORY_APPLICATION token is replaced
 * with the executable directory; an existing plain directory is then opened with Process.Start,
 * and other paths are handed to the browser named in the registry's HTTP open command.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class ExternalHyperlink : Hyperlink
    {
        /// <summary>
        /// Defaults to true, matching the backing field that the constructor sets to true, so links
        /// launch until this property is set to false.
        /// </summary>
        public static readonly DependencyProperty LaunchDefaultBrowserProperty =
            DependencyProperty.RegisterAttached(
            "LaunchDefaultBrowser",
            typeof(bool),
            typeof(ExternalHyperlink),
            new PropertyMetadata(true, OnLaunchDefaultBrowserChanged));

        /// <summary>
        /// Reads the default value of HKEY_CLASSES_ROOT\HTTP\shell\open\command and takes its first
        /// quoted segment: for "X.exe" "%1" the split on quotes gives an empty string, then X.exe.
        /// A missing key or value, an unquoted command, or a file that does not exist returns false
        /// and leaves path unchanged.
        /// </summary>
        public static bool GetDefaultBrowserPath(ref string path)
        {
            string execSubKey = "HTTP\\shell\\open\\command";

            RegistryKey registryKey =
                Registry.ClassesRoot.OpenSubKey(execSubKey, false);

            if (registryKey == null)
                return false;

            string value = (string)registryKey.GetValue(null, null);
            if (value == null)
                return false;
            string[] split = value.Split(new char[] { '"' });

            if (split.Length < 2)
                return false;

            if (!File.Exists(split[1]))
                return false;

            path = split[1];
            return true;
        }

        public static bool GetExpandedPath(ref string path)
        {
            var adp = DirectoryFinder.findDir("exe");

            // The replacement is case-sensitive, and the method always returns true.
            path = path.Replace(@"DIRECTORY_APPLICATION", adp.ToString());
            return true;
        }
        
        /// <summary>
        /// Mirrors LaunchDefaultBrowserProperty; the change callback keeps it in step for
        /// HyperlinkClick.
        /// </summary>
        private bool _launchDefaultBrowser;
        public ExternalHyperlink()
        {
            _launchDefaultBrowser = true;
            Click += new RoutedEventHandler(HyperlinkClick);
        }

        private void HyperlinkClick(
            object sender,
            RoutedEventArgs args)
        {
            if (_launchDefaultBrowser)
            {
                if (this.NavigateUri.IsFile)
                {

                    string path2 = null;
                    string path = this.NavigateUri.OriginalString;

                    if (GetExpandedPath(ref path))
                    {
                        // Strings starting with "file:" skip the existence check and go to the
                        // browser. Any other expanded path must exist, and its attributes decide
                        // between opening it as a directory and passing it to the browser.
                        bool isDirectory = !path.StartsWith("file:");

                        if (isDirectory)
                        {

                            // Nothing is opened if the expanded path does not exist.
                            if (!File.Exists(path) && !Directory.Exists(path))
                                return;

                            FileAttributes attr = File.GetAttributes(path);

                            isDirectory = ((attr & FileAttributes.Directory) ==
                                         FileAttributes.Directory);
                        }


                        if (isDirectory)
                        {
                            Process.Start(path);
                            return;
                        }
                        else if (GetDefaultBrowserPath(ref path2))
                        {
                            // Prepends a double quote and backslash-escapes embedded quotes before
                            // passing the path as the browser's argument.
                            string args2 = "\"" + path.Replace("\"", "\\\"");

                            Process.Start(path2, args2);
                            return;
                        }
                    }
                }
                else
                {
                    Process.Start(this.NavigateUri.ToString());
                }
            }
        }

        private static void OnLaunchDefaultBrowserChanged(
            object sender,
            DependencyPropertyChangedEventArgs args)
        {
            ExternalHyperlink hyperlink = sender as ExternalHyperlink;
            hyperlink._launchDefaultBrowser = (bool)args.NewValue;
        }
    }
}
