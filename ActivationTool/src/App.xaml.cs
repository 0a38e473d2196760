/*
 * Starts the activation tool from command-line arguments. App_Startup reads a default language
 * from the registry, parses flags and name=value switches, and sets the thread culture. It then
 * fills in missing product details and codes through InstallTools. Finally it either shows one
 * licensing window as MainWindow, or runs a silent licensing operation and exits with its return
 * code. SetThreadCultureFromLanguage maps language aliases to culture names and must run before
 * any window is created, so that the window's resources load in that culture. Any exception during
 * startup is shown in a message box and ends the application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Win32;

namespace ActivationTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// When several mode flags are set, the first matching branch of the if/else chain below
        /// decides what runs. For example, -activate without -licserveractivation wins over
        /// -update, -deactivate and the silent modes.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            try
            {

                string currentDir = Environment.CurrentDirectory;
                var mainDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                var currentExecuDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // process command line args
                bool activate = false;
                // Mode flags, like activate above, stay false unless their switch appears among
                // the arguments.
                bool update = false;
                bool deactivate = false;
                bool licenseServerActivation = false;
                bool trialRequest = false;
                bool checkNodeLock = false;
                bool silentDeactivate = false;
                bool validate = false;
                bool borrowNetwork = false;
                bool returnNetwork = false;

                // Values taken from name=value switches. An empty string means the switch was
                // absent, and the branches below test them with IsNullOrWhiteSpace.
                string productName = "";
                string productVersion = "";
                string activationCode = "";
                string licFileName = "";

                // license server settings
                string language = "";
                string machineKey = "";
                string donglesn = "";
                string nodeId = "";
                // Stays null unless -activetrial= is given. Only a true value leads to the
                // file-deletion path of -deactivate. The value is also passed through to the
                // activation windows.
                bool? isActiveTrial = null;
                string logPath = "";
                string expiresAt = "";

                // get command line arguments that override the cimstamp values

                List<Microsoft.Win32.RegistryKey> registryKeys = new List<Microsoft.Win32.RegistryKey>();
                // Both the 64-bit and 32-bit registry views of HKLM are opened, so a Lang value is
                // found whichever view holds it. The 64-bit view is checked first.
                registryKeys.Add(Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64));
                registryKeys.Add(Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32));
                // The loop stops at the first view with a non-empty Lang value; if neither has
                // one, language stays empty. A missing subkey or value gives null and falls back
                // to an empty string. A -locale= argument parsed later overwrites whatever is read
                // here.
                foreach (Microsoft.Win32.RegistryKey localKey in registryKeys)
                {
                    if (localKey != null)
                    {
                        const string RegistrySubKey = @"SOFTWARE\elneTro\LicServer";
                        RegistryKey LicKey = localKey.OpenSubKey(RegistrySubKey, false);

                        if (LicKey != null)
                        {
                            const string RegistryValue = "Lang";
                            // The cast expects a string value; a registry value of another type
                            // throws InvalidCastException, which lands in the outer catch.
                            language = (string)LicKey.GetValue(RegistryValue) ?? string.Empty;

                            if (!string.IsNullOrEmpty(language))
                            {
                                break;
                            }
                        }
                    }
                }

                // Arguments are matched case-insensitively and in any order. A later occurrence of
                // the same value switch overwrites an earlier one, and unrecognized arguments are
                // ignored. The first five flags must match exactly, while the remaining flags
                // match by prefix, so -validateNow also sets validate.
                for (int i = 0; i < e.Args.Length; ++i)
                {
                    // flags

                    if (e.Args[i].Equals("-activate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        activate = true;
                    }
                    else if (e.Args[i].Equals("-deactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        deactivate = true;
                    }
                    else if (e.Args[i].Equals("-update", StringComparison.InvariantCultureIgnoreCase))
                    {
                        update = true;
                    }
                    else if (e.Args[i].Equals("-licserveractivation", StringComparison.InvariantCultureIgnoreCase))
                    {
                        licenseServerActivation = true;
                    }
                    else if (e.Args[i].Equals("-trial", StringComparison.InvariantCultureIgnoreCase))
                    {
                        trialRequest = true;
                    }
                    else if (e.Args[i].StartsWith("-checkNodeLock", StringComparison.InvariantCultureIgnoreCase))
                    {
                        checkNodeLock = true;
                    }
                    else if (e.Args[i].StartsWith("-silentDeactivate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        silentDeactivate = true;
                    }
                    else if (e.Args[i].StartsWith("-validate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        validate = true;
                    }
                    else if (e.Args[i].StartsWith("-borrowNetwork", StringComparison.InvariantCultureIgnoreCase))
                    {
                        borrowNetwork = true;
                    }
                    else if (e.Args[i].StartsWith("-returnNetwork", StringComparison.InvariantCultureIgnoreCase))
                    {
                        returnNetwork = true;
                    }
                    else if (e.Args[i].StartsWith("-prodname=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Value switches keep everything after the first '='. For
                        // "-licfilename=C:\lic\a=b.lic" the value is "C:\lic\a=b.lic".
                        productName = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-vernum=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        productVersion = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-activationcode=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        activationCode = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-licfilename=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        licFileName = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-locale=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        language = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-machinekey=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        machineKey = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-donglesn=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        donglesn = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-nodeID=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        nodeId = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                        // A leading "Mac-" is removed case-sensitively. "-nodeID=Mac-0011AABB"
                        // gives "0011AABB", while "mac-0011AABB" is kept whole.
                        if (nodeId.StartsWith("Mac-"))
                        {
                            nodeId = nodeId.Substring(4);
                        }
                    }
                    else if (e.Args[i].StartsWith("-activetrial=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only the text "true", in any letter case, gives true. Any other value,
                        // including an empty one, gives false rather than null.
                        isActiveTrial = String.Equals("true", e.Args[i].Substring(e.Args[i].IndexOf('=') + 1), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else if (e.Args[i].StartsWith("-logpath=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        logPath = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                    else if (e.Args[i].StartsWith("-expiresAt=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        expiresAt = e.Args[i].Substring(e.Args[i].IndexOf('=') + 1);
                    }
                }

                // Culture is set before any window is constructed below, so the windows pick up
                // resources for that culture. With no -locale and no registry value, the thread
                // keeps its default culture.
                if (!String.IsNullOrWhiteSpace(language))
                {
                    SetThreadCultureFromLanguage(language);
                }

                // if no environment values read from cimstamp
                if (!licenseServerActivation)
                {
                    // Outside license-server mode, a missing name or version triggers
                    // ReadCimStamp. Its out parameters replace both values, so a name given
                    // without a version is also overwritten. Its success result is not checked
                    // here.
                    if (String.IsNullOrWhiteSpace(productName) || String.IsNullOrWhiteSpace(productVersion))
                    {
                        InstallTools.ReadCimStamp(out productName, out productVersion);
                    }
                }

                if (activate && !licenseServerActivation)
                {
                    // Products for which IsPostNGLProduct is true get the ActivateVerified window
                    // only when IsESOnline also reports true. Otherwise they fall through to the
                    // Activate window.
                    if (ActivationResources.ProductNames.IsPostNGLProduct(productName) && InstallTools.IsESOnline())
                    {
                        ActivationResources.ActivateVerified av = new ActivationResources.ActivateVerified(productName, productVersion, machineKey, donglesn, isActiveTrial, logPath);
                        MainWindow = av;
                        av.Show();
                    }
                    else
                    {
                        ActivationResources.Activate a = new ActivationResources.Activate(productName, productVersion, machineKey, donglesn, isActiveTrial, logPath);

                        // use this if it was provided.
                        if (String.IsNullOrWhiteSpace(activationCode))
                        {
                            // The activation code is taken from the -activationcode= argument,
                            // then the cached code, then the NGL code. Each later source is
                            // consulted only if the earlier ones left the code blank. The return
                            // values of both lookups are ignored; only the resulting text is
                            // checked.
                            InstallTools.GetCachedCode(productName, out activationCode);
                        }
                        if (String.IsNullOrWhiteSpace(activationCode))
                        {
                            InstallTools.GetNGLCode(productName, out activationCode);
                        }
                        // ActivationCode on the window is assigned only for a non-blank code,
                        // leaving the window's own value otherwise.
                        if (!String.IsNullOrWhiteSpace(activationCode))
                        {
                            a.ActivationCode = activationCode;
                        }

                        MainWindow = a;
                        a.Show();
                    }
                }
                else if (licenseServerActivation && !update && !deactivate)
                {
                    // Reached when -licserveractivation is given without -update or -deactivate,
                    // whether or not -activate is also present.
                    ActivationResources.ServerActivate a = new ActivationResources.ServerActivate(machineKey, donglesn, logPath);

                    // get activation code
                    if (String.IsNullOrWhiteSpace(activationCode))
                    {
                        // Here a nonzero return from GetNGLCode discards whatever code it
                        // produced, so only a lookup returning 0 supplies the code.
                        if (InstallTools.GetNGLCode(productName, out activationCode) != 0)
                        {
                            activationCode = string.Empty;
                        }
                        
                    }
                    if (!String.IsNullOrWhiteSpace(activationCode))
                    {
                        a.ActivationCode = activationCode;
                    }
                    

                    MainWindow = a;
                    a.Show();
                }
                else if (update)
                {
                    // -update is checked before -deactivate. The license-server flag is passed
                    // through, so the same window serves both local and server updates.
                    ActivationResources.Update u = new ActivationResources.Update(productName, productVersion, licenseServerActivation, machineKey, donglesn, activationCode, logPath);

                    MainWindow = u;
                    u.Show();
                }
                else if (deactivate)
                {
                    // A trial license is deactivated by deleting the file named by -licfilename=.
                    // File.Delete throws for an empty path, and that exception's message is shown
                    // instead of the success text. For a path whose file does not exist,
                    // File.Delete does not throw, so the success message is shown.
                    if (isActiveTrial == true)
                    {// delete the license file
                        try
                        {
                            System.IO.File.Delete(licFileName);
                            MessageBox.Show(ActivationResources.Properties.Resources.DEACTIVATION_SUCCESS);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        ActivationResources.Deactivate d = new ActivationResources.Deactivate(productName, productVersion, licenseServerActivation, nodeId, activationCode, logPath);
                        // LicFileName is set after construction because it is not a constructor
                        // parameter.
                        d.LicFileName = licFileName;
                        MainWindow = d;
                        d.Show();
                    } 
                }
                else if (trialRequest)
                {
                    ActivationResources.TrialRequest t = new ActivationResources.TrialRequest(productName, productVersion, machineKey, logPath);
                    MainWindow = t;
                    t.Show();
                }
                else if (checkNodeLock)
                {
                    // The silent modes below show no window. Shutdown(returnCode) ends the
                    // application and makes the InstallTools return value the process exit code,
                    // so a caller reads the outcome from the exit code.
                    int returnCode = InstallTools.HasNodeLockedLicense(productName, productVersion, logPath);
                    Application.Current.Shutdown(returnCode);
                }
                else if (silentDeactivate)
                {
                    int returnCode = InstallTools.SilentDeactivate(productName, productVersion, logPath);
                    Application.Current.Shutdown(returnCode);
                }
                else if (validate)
                {
                    int returnCode = InstallTools.ValidateLicense(productName, productVersion, logPath);
                    Application.Current.Shutdown(returnCode);
                }
                else if (borrowNetwork)
                {
                    // Borrowing uses activationCode, machineKey and expiresAt exactly as given in
                    // the arguments; no cached or registry lookup fills them in for this mode.
                    int returnCode = InstallTools.BorrowNetworkLicense(activationCode, machineKey, expiresAt, logPath);
                    Application.Current.Shutdown(returnCode);
                }
                else if (returnNetwork)
                {
                    // Returning a license uses nodeId after any "Mac-" prefix was removed during
                    // parsing.
                    int returnCode = InstallTools.ReturnNetworkLicense(activationCode, nodeId, licFileName, logPath);
                    Application.Current.Shutdown(returnCode);
                }
                else
                {
                    // No arguments at all gives the run-from-product message. Arguments that set
                    // no mode flag, such as only -prodname=, give the generic message. Both paths
                    // end through Shutdown() with exit code 0.
                    if (e.Args.Length == 0)
                    {
                        MessageBox.Show(ActivationResources.Properties.Resources.RUN_FROM_PRODUCT_ERROR);
                    }
                    else
                    {
                        MessageBox.Show("Unsupported arguments");
                    }

                    Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, culture setup, registry access, library calls or
                // window construction is shown as full text, including the stack trace, before the
                // application ends.
                MessageBox.Show(ex.ToString());
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Sets both the UI culture, used for resource lookup, and the formatting culture, but only
        /// on the calling thread; other threads keep theirs. The caller must pass a non-null
        /// string, since ToLower would throw on null.
        /// </summary>
        public static void SetThreadCultureFromLanguage(string languageString)
        {
            // Lowercasing lets the case labels match any letter case. For example, "CHS_2052"
            // becomes "chs_2052" and selects zh-hanS.
            languageString = languageString.ToLower();
            switch (languageString)
            {
                case "english":
                case "en-us":
                case "eng":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    break;
                }
                case "chinese":
                case "zh-hant":
                case "zho":
                case "cht":
                case "cht_1028":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-hanT");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-hanT");
                    break;
                }
                case "chinese-simplified":
                case "zh-hans":
                case "chs":
                case "chs_2052":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-hanS");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-hanS");
                    break;
                }
                case "czech":
                case "cs":
                case "cze_1029":
                case "cze":
                case "cs-cz":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("cs");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("cs");
                    break;
                }
                case "french":
                case "fr":
                case "fr-fr":
                case "fra_1036":
                case "fra":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr");
                    break;
                }
                case "german":
                case "de":
                case "deu":
                case "de-de":
                case "ger":
                case "ger_1031":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de");
                    break;
                }
                case "italian":
                case "it":
                case "ita":
                case "ita_1040":
                case "it-it":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("it");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("it");
                    break;
                }
                case "japanese":
                case "ja":
                case "jp":
                case "jpn":
                case "jpn_1041":
                case "ja-jp":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ja");
                    break;
                }
                case "korean":
                case "ko":
                case "kor_1042":
                case "kor":
                case "kr":
                case "ko-kr":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ko");
                    break;
                }
                case "polish":
                case "pl":
                case "pol_1045":
                case "pol":
                case "pl-pl":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("pl");
                    break;
                }
                case "portuguese-brazilian":
                case "pt-br":
                case "ptb_1046":
                case "ptb":
                case "por":
                case "pt":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("pt-BR");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                    break;
                }
                case "russian":
                case "ru":
                case "rus_1049":
                case "rus":
                case "ru-ru":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ru");
                    break;
                }
                case "spanish":
                case "es":
                case "spa":
                case "esp":
                case "es-es":
                case "spa_1034":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("es");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("es");
                    break;
                }
                case "turkish":
                case "tr":
                case "tur_1055":
                case "tur":
                case "tr-tr":
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr");
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("tr");
                    break;
                }
                // Unlisted strings go to CultureInfo as lowercased, so "nl-NL" works as "nl-nl". A
                // name the system does not know throws CultureNotFoundException; when called from
                // App_Startup, that reaches its catch and ends startup.
                default:
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageString);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(languageString);
                    break;
                }

            }
        }
    }
}
