/*
 * Answers the application-wide Help command with a help page chosen from the current context. A
 * class command binding on every FrameworkElement routes Help to OnHelpExecuted, which tries
 * several sources in turn: the URL of the element whose screen tip is open, then a URL registered
 * with SetHelpUrl for the outermost running command, then a URL for the current detailed-help
 * page, and finally a welcome page picked by product name. Static state fed by events supplies
 * that context: tooltip handlers track the owner, main window mouse moves store the last pointer
 * event, and data store items push and pop command reference names. Init needs the main window to
 * exist; HelpStartupTask calls it after loading help and tooltips.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;


using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.Help;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class HelpService
    {
        /// <summary>
        /// Set while a screen tip is open and cleared when any tooltip closes; OnHelpExecuted
        /// checks it first.
        /// </summary>
        private static IGuiToolTipable _currentTipable = null;
        /// <summary>
        /// Last mouse move over the main window, kept so its position can be taken relative to the
        /// dialog host when Help runs. It stays null until the first move.
        /// </summary>
        private static MouseEventArgs _pt = null;

        public static void guiControl_ToolTipOpening(object sender, RoutedEventArgs e)
        {
            // Only screen tips report an owner; other tooltips opening leave the current owner
            // unchanged.
            if (sender is IGuiScreenTip tip)
            {
                _currentTipable = tip.TipableOwner;
                if (_helpAuthor != null)
                {
                    System.Console.WriteLine($"Tip Opened: {_currentTipable.ToolTipId}");
                }
            }
        }

        public static void guiControl_ToolTipClosing(object sender, RoutedEventArgs e)
        {
            _currentTipable = null;
            if (_helpAuthor != null)
            {
                System.Console.WriteLine("Help Tip closed");
            }
        }

        public static void Init()
        {
            // This is enough to work for buttons, but there are other path
            // for ribbon and shortcutkeys.
            CommandManager.RegisterClassCommandBinding(
                typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help, OnHelpExecuted, OnHelpCanExecute));
            // Reading MainWindow here is why Init needs the main window to exist. Calling Init
            // twice would attach every handler twice.
            Window mainWindow = Svc<ILayoutService>.Value.MainWindow;
            mainWindow.MouseMove += mainWindow_MouseMove;
            _currentCommand.OnValueChanged += _currentCommand_OnValueChanged;
            _cmdDone.OnValueChanged += _cmdDone_OnValueChanged;

            // Any set value turns on author diagnostics, meaning console tracing and a message box
            // showing tooltip IDs. An unset variable returns null and leaves them off.
            _helpAuthor = System.Environment.GetEnvironmentVariable("HELP_AUTHOR");
        }

        public static void SetHelpUrl(string context, string Url)
        {
            // Each context may be registered once. A second registration throws instead of
            // replacing the URL, and only Reset clears the map.
            if (!_helpMap.ContainsKey(context))
            {
                _helpMap[context] = Url;
            }
            else
            {
                throw new System.Exception($"Help map already contains a Url for context {context}");
            }
        }

        /// <summary>
        /// Pops the newest command name when a command finishes; a finish with an empty stack is
        /// ignored.
        /// </summary>
        private static void _cmdDone_OnValueChanged(string @ref)
        {
            if (_cmdRef.Count > 0)
            {
                _cmdRef.RemoveAt(_cmdRef.Count - 1);
            }
        }

        private static void _currentCommand_OnValueChanged(string @ref, string s)
        {
            // Names are pushed in activation order, so index 0 holds the outermost command still
            // running. For example, activating A then B and finishing one leaves only A.
            _cmdRef.Add(s);
        }

        private static void mainWindow_MouseMove(object sender, MouseEventArgs e)
        {
            _pt = e;
        }

        /// <summary>
        /// Stack of activated command reference names, with the newest at the end.
        /// </summary>
        private static List<string> _cmdRef = new List<string>();

        /// <summary>
        /// Maps a command reference name, or a detailed-help URL, to the help page to show.
        /// </summary>
        private static Dictionary<string, string> _helpMap = new Dictionary<string, string>();

        private static void OnHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IGuiToolTipService toolTipService = Svc<IGuiToolTipService>.Value;

            IHelpProvider help = Svc<IHelpProvider>.Value;

            if (_currentTipable != null)
            {
                // An open tip whose owner is a help provider ends the search here even when it has
                // no URL; authors then see the tooltip ID instead.
                if (_currentTipable is IGuiHelpProvider helpProvider)
                {
                    if (_helpAuthor != null)
                    {
                        System.Console.WriteLine($"Displaying help on {helpProvider.HelpURL}");
                    }
                    if (!string.IsNullOrEmpty(helpProvider.HelpURL))
                    {
                        help.DisplayHelp(helpProvider.HelpURL);
                    }
                    else
                    {
                        if (_helpAuthor != null)
                        {
                            MessageBox.Show("Tooltip ID: " + _currentTipable.ToolTipId);
                        }
                    }
                    return;
                }
            }

            if (_helpAuthor != null)
            {
                System.Console.WriteLine("No help Id found, displaying help on main page");
            }

            // Context from the running command is tried only after the mouse has moved over the
            // main window at least once.
            if (_pt != null)
            {
                IGuiDlgHostService ghs = Svc<IGuiDlgHostService>.Value;
                Control host = ghs.NonModalHost;
                Window hostOwner = Window.GetWindow(host);

                IWindowService ws = Svc<IWindowService>.Value;
                Window peekWindow = null;
                if (ws != null)
                {
                    peekWindow = ws.Peek();
                }
                // When the topmost window from the window service is not the one holding the
                // non-modal host, the help comes from the outermost running command's registered
                // URL. If no URL is registered, the search goes on to the hit test.
                if (peekWindow != null && peekWindow != hostOwner)
                {
                    if (_cmdRef.Count > 0)
                    {
                        string helpURL = null;
                        if (_helpMap.TryGetValue(_cmdRef[0], out helpURL))
                        {
                            help.DisplayHelp(helpURL);
                            return;
                        }
                    }
                }

                Point pt = _pt.GetPosition(host);
                HitTestResult result = VisualTreeHelper.HitTest(host, pt);

                if (result != null)
                {
                    // Walks up from the element under the pointer. The command and detailed-help
                    // lookups run only if that walk reaches the host itself, that is, when the
                    // pointer is over the non-modal host.
                    for (DependencyObject no = result.VisualHit; no != null; no = VisualTreeHelper.GetParent(no))
                    {
                        if (no is Control && ((Control)no) == host)
                        {
                            if (_cmdRef.Count > 0)
                            {
                                string helpURL = null;
                                if (_helpMap.TryGetValue(_cmdRef[0], out helpURL))
                                {
                                    help.DisplayHelp(helpURL);
                                    return;
                                }
                                else
                                {
                                    // For "Detail Help", try with the current URL
                                    string url = DetailedHelpUrlProvider.GetCurrentUrl();
                                    // The current detailed-help URL is only a key into the map; it
                                    // is not displayed itself.
                                    if (!string.IsNullOrEmpty(url) && _helpMap.TryGetValue(url, out helpURL))
                                    {
                                        help.DisplayHelp(helpURL);
                                        return;
                                    }
                                } 
                            }
                        }
                    }
                }
            }

            // Fallback when nothing more specific matched: a welcome page chosen by exact product
            // name, with a generic page for any other name.
            ProductInfo product = new ProductInfo();
            if (product.productName() == "Qualify Probe")
            {
                help.DisplayHelp("Concepts/welcome_intro_qualifyprobe.html");
            }
            else if (product.productName() == "Qualify" ||
                     product.productName() == "Control")
            {
                help.DisplayHelp("Concepts/welcome_intro_qualify.html");
            }
            else if (product.productName() == "Studio")
            {
                help.DisplayHelp("Concepts/welcome_intro_studio.html");
            }
            else if (product.productName() == "Wrap" ||
                     product.productName() == "Wrap OEM")
            {
                help.DisplayHelp("Concepts/welcome_intro_wrap.html");
            }
            else
            {
                help.DisplayHelp("WelcomeToHelp.htm");
            }
        }

        private static void OnHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Help is always available, so this binding never disables the command.
            e.CanExecute = true;
        }

        /// <summary>
        /// Data store items that Init subscribes to for pushing and popping command names.
        /// </summary>
        static StringItem _currentCommand = new StringItem("Command/Command Activated Reference");
        static VoidItem _cmdDone = new VoidItem("Document/GenCmdDone");
        static string _helpAuthor = null;

        public static void Reset()
        {
            // Lets contexts be registered again, since SetHelpUrl otherwise refuses repeats.
            _helpMap.Clear();
        }
    }

    /// <summary>
    /// Startup task that loads help and tooltips for a file root name and a matching condition,
    /// then wires HelpService. All of its work happens in Execute.
    /// </summary>
    public class HelpStartupTask : IStartupTask
    {
        public HelpStartupTask(string help_file_rootname, string matchingCondition)
        {
            help_file_rootname_ = help_file_rootname;
            matchingCondition_ = matchingCondition;
        }

        public void Start()
        {
        }

        public void Execute()
        {
            IToolTipService tipService = Svc<IToolTipService>.Value;
            tipService.LoadHelpAndToolTips(help_file_rootname_, matchingCondition_);

            HelpService.Init();
        }

        public void Stop()
        {
        }

        private string help_file_rootname_;
        private string matchingCondition_;
    }

}
