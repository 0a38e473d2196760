/*
 * The main window's code-behind for a scanning application. The constructor hooks the Initialized,
 * Loaded and Closing events, restores the saved window position, and builds the view model and
 * scanner logic as the window initializes. On load it binds the camera view's handle and copies
 * stored settings into the view model; on close it writes geometry and settings back. Most button
 * handlers forward to the view model. SetProgress, AskQuestion and the slow-operation popup
 * marshal onto the dispatcher captured at construction, so they can be called from threads other
 * than the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Globalization;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Threading;

using Microsoft.Win32;

namespace EVDARIA
{
    public partial class MainWindow : NoXWindow
    {
        /// <summary>
        /// Created in onStartup, not the constructor, and set as the DataContext there.
        /// </summary>
        private EVDARIAViewModel viewModel_;
        /// <summary>
        /// Scanner logic built in onStartup; it holds a null hardware interface when no device
        /// connection was requested on the command line.
        /// </summary>
        private EVDARIAScanner logic_;
        /// <summary>
        /// The popup shown by ShowSlowPopup; it is cleared to null once HideSlowPopup closes it.
        /// </summary>
        private SlowOpPopup slowPopup_;
        /// <summary>
        /// Captured in the constructor, which runs on the UI thread, so later calls from worker
        /// threads can marshal back onto that thread.
        /// </summary>
        private Dispatcher mainDispatcher_;

        /// <summary>
        /// The most recent progress animation, either the endless ProgressPulse from Scan360_Click
        /// or one built by SetProgress; it is stopped before the next one starts so the two never
        /// fight over the bar.
        /// </summary>
        Storyboard lastProgressStoryboard_;
                    
        public MainWindow()
        {
          mainDispatcher_ = Dispatcher.CurrentDispatcher;

          this.Initialized += onStartup;
          this.Loaded += onLoaded;
          this.Closing += MainWindow_Closing;

          // InitializeComponent raises Initialized, which runs onStartup and creates viewModel_;
          // the PropertyChanged subscription below depends on that having happened first.
          InitializeComponent();       
          // Gives the first SetProgress animation a defined starting value.
          ProgressBar.ProgValue = 0.0;

          viewModel_.PropertyChanged += new PropertyChangedEventHandler(viewModel__PropertyChanged);
          // Make sure we redraw our clipping when the settings area changes size
          this.SettingsCheck.PreviewMouseLeftButtonUp += CaptureAndAdjustSize;
          this.CloseSettingsCheck.PreviewMouseLeftButtonUp += CaptureAndAdjustSize;

          initializeWindowPosition();
        }

        private void initializeWindowPosition()
        {
          // We don't want to use the device-independent values we've been saving, so adjust it for the dpi
          
          // Get the scale factor for the current dpi.
          double dpiScaleX = 1.0;
          // Reads the desktop's horizontal DPI; the same scale is applied to both axes below.
          System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero);
          if (graphics != null)
          {
            // For example, a DpiX of 144 gives a scale of 1.5. Any result under 1.001, including
            // one below 1, ends up as 1.
            dpiScaleX = graphics.DpiX / 96.0;

            // We want to snap it to 1 if it's basically 1. Anything below 1.001 we just say 1.
            // The idea is that it's sometimes reporting 1.0008274650573730, and we don't want to wind up on the edge of the desktop
            if (dpiScaleX < 1.001)
              dpiScaleX = 1.0;
          }

          // The settings hold device-independent values written at close, so they are scaled up to
          // compare against the virtual screen's pixel bounds.
          double windowHeight = Properties.Settings.Default.WindowHeight * dpiScaleX;
          double windowWidth  = Properties.Settings.Default.WindowWidth * dpiScaleX;
          double windowLeft   = Properties.Settings.Default.WindowLeft * dpiScaleX;
          double windowTop    = Properties.Settings.Default.WindowTop * dpiScaleX;

          System.Drawing.Rectangle virtualScreenBounds = System.Windows.Forms.SystemInformation.VirtualScreen;
          // This taskbar offset attempts to push us up a bit if we are on the left or right
          // side of the screen and we don't have a taskbar along the bottom, which is the
          // default for Windows desktops.
          double sidebarTaskBarOffset = 40.0 * dpiScaleX;

          // Positive overhang values measure how many pixels of the window lie past that edge;
          // negative values mean the window is inside it.
          double leftOverhang  = 0 - windowLeft;
          double rightOverhang = (windowLeft + windowWidth) - virtualScreenBounds.Width;
          double topOverhang   = (windowTop + windowHeight) - virtualScreenBounds.Height;
          // We test top separately, because we do not want to clamp the top if we're up against the left, right or bottom.
          // Historically, having the title bar offscreen has caused the user pain.
          bool   overhangTop    = windowTop < 0;
          // An edge counts only when more than half the window is past it. With a scale of 1, a
          // width of 800 and a virtual width of 1920, a left of 1500 overhangs by 380 and stays
          // put, while a left of 1600 overhangs by 480 and is flagged.
          bool   overhangLeft   = leftOverhang > (windowWidth / 2);
          bool   overhangRight  = rightOverhang > (windowWidth / 2);
          bool   overhangBottom = topOverhang > (windowHeight / 2);
          // Once any edge qualifies, the lines below also flag every other edge with even a small
          // real overhang, so the window is pulled fully back onto the screen.
          bool   overhangAny    = (overhangTop || overhangLeft || overhangRight || overhangBottom);
          bool   overhangLeftIsReal   = leftOverhang > 0;
          bool   overhangRightIsReal  = rightOverhang > 0;
          bool   overhangBottomIsReal = topOverhang > 0;
          overhangLeft   = overhangLeft   || (overhangAny && overhangLeftIsReal);
          overhangRight  = overhangRight  || (overhangAny && overhangRightIsReal);
          overhangBottom = overhangBottom || (overhangAny && overhangBottomIsReal);
          // Note that Left and Top, NOT windowLeft and windowTop, are the positions the
          // main window currently has.
          double newLeft = windowLeft;
          double newTop = windowTop;
          // Any negative top is clamped to 0, whatever the other edges do, so the title bar stays
          // reachable.
          if (overhangTop)
          {
            newTop = 0.0;
          }
          if(overhangLeft)
          {
            newLeft = 0.0;
          }
          if (overhangRight)
          {
            // Aligns the window's right edge with the virtual screen's right edge, using the
            // window's current Width rather than the stored one.
            newLeft = virtualScreenBounds.Left + virtualScreenBounds.Width - (int)(Width * dpiScaleX);
          }
          if (overhangBottom)
          {
            // Pulls the window up from the bottom edge by the extra taskbar allowance, which is 60
            // pixels at a scale of 1.5.
            newTop = virtualScreenBounds.Top + virtualScreenBounds.Height - (int)(Height * dpiScaleX) - sidebarTaskBarOffset;
          }
          // Dividing by the scale turns the pixel positions back into the device-independent units
          // that Left and Top use.
          Left = newLeft / dpiScaleX;
          Top = newTop / dpiScaleX;
        }

        #region Window Events
        private double capturedHeightAtSettings_ = 570.0;

        private void CaptureAndAdjustSize(object sender, RoutedEventArgs e)
        {
        }
        public void saveSettings()
        {
          // While SaveSetting is false, nothing is written; onLoaded clears it while it copies the
          // stored values in.
          if (!viewModel_.SaveSetting)
            return;

          Properties.Settings.Default.NumScans = viewModel_.Num360Scans;
          Properties.Settings.Default.ScanWithEasyScan = viewModel_.EasyScan;
          Properties.Settings.Default.ScanWithHDR = viewModel_.HDR;
          Properties.Settings.Default.ReduceNoise = viewModel_.ReduceNoise;
          Properties.Settings.Default.Sampling = viewModel_.Sampling;

          Properties.Settings.Default.UseTurntable = viewModel_.UseTurntable;
          Properties.Settings.Default.MultiScanOption = viewModel_.MultiScanOption;

          // Persists the scan options together with any window geometry set by MainWindow_Closing
          // just before this call.
          Properties.Settings.Default.Save();
        }
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
          // Geometry is stored in device-independent units; initializeWindowPosition scales it by
          // the DPI again at the next start.
          Properties.Settings.Default.WindowHeight = this.ActualHeight;
          Properties.Settings.Default.WindowWidth = this.ActualWidth;
          Properties.Settings.Default.WindowTop = this.Top;
          Properties.Settings.Default.WindowLeft = this.Left;

          saveSettings();

          // Called after the settings are saved, so the view model is finished only once its
          // values have been read.
          viewModel_.Finish();
        }

        private void onStartup(object o, EventArgs args)
        {
          viewModel_ = new EVDARIAViewModel();
          viewModel_.mainWindow = this;
          viewModel_.Synchronizer = this;
          this.DataContext = viewModel_;

          // The list includes the executable path at index 0.
          IList<string> commandLineArgs = new List<string>(Environment.GetCommandLineArgs());

          Syrevex.HardwareInterface hardware;

          bool test_mode_ = false;
          // The "TestUI" marker is recognised only as the sixth entry, so test mode needs at least
          // six arguments, counting the executable.
          if(commandLineArgs.Count > 5)
          {
            if (commandLineArgs[5] == "TestUI") 
              test_mode_ = true;
          }

          // More than two entries, counting the executable, and no test mode are needed to
          // connect. The executable entry is removed so that only the real arguments reach
          // Initialize.
          if (commandLineArgs.Count > 2 && !test_mode_)
          {
            hardware = new Syrevex.HardwareInterface();
            commandLineArgs.RemoveAt(0); // remove .exe
            hardware.Initialize(commandLineArgs);
          }
          else
          {
            // launch the exe without the connection management
            // This is useful for testing the software without connecting to any devices
            hardware = null;
          }
          // With hardware null, the scanner runs without device connection management, which lets
          // the interface be tried without devices.
          logic_ = new EVDARIAScanner(hardware, viewModel_);

          // What follows is a bunch of things that should be handled by binding in the xaml
          viewModel_.SetScanner(logic_);

          // The scanner is registered with the shared ScanDataManager as well as the view model.
          ScanDataManager.Instance().SetScanner(logic_);
        }
        private void onLoaded(object sender, RoutedEventArgs e)
        {
          // The left camera control's handle serves as the window handle the scanner draws into.
          IntPtr windowHandle = LeftCamera.Handle; // get our only window's handle
          viewModel_.WindowHandle = windowHandle;

          // if connected to the Process, refresh the GUI of the tab (view)
          if (logic_ != null && logic_.ProcessRunning() == true)
          {
            // Runs only when the scanner's process is running. The first connected scanner is
            // selected before the window handle is bound to index 0.
            viewModel_.RefreshTabItem();
            viewModel_.updateDeviceTypes();
            logic_.setFirstConnectedScannerAsSelected();
            logic_.setWindowHandle(0, viewModel_.WindowHandle);
          }

          // SaveSetting stays false while the stored options are copied into the view model and
          // becomes true again afterwards, so saveSettings writes nothing during the restore.
          viewModel_.SaveSetting = false;
          viewModel_.Num360Scans = Properties.Settings.Default.NumScans;
          viewModel_.EasyScan = Properties.Settings.Default.ScanWithEasyScan;
          viewModel_.HDR = Properties.Settings.Default.ScanWithHDR;
          viewModel_.ReduceNoise = Properties.Settings.Default.ReduceNoise;
          viewModel_.Sampling = Properties.Settings.Default.Sampling;
          viewModel_.UseTurntable = Properties.Settings.Default.UseTurntable;
          viewModel_.MultiScanOption = Properties.Settings.Default.MultiScanOption;
          viewModel_.SaveSetting = true;

          // This doesn't really belong here any more
          CaptureAndAdjustSize(null, null);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region GUI Events
        private void AutoConfigure(object sender, RoutedEventArgs e)
        {
          viewModel_.AutoConfigureNetwork();
        }

        private void SendNetworkSettings(object sender, RoutedEventArgs e)
        {
          viewModel_.ConfigureNetwork();
        }

        private void FirmwareUpdate(object sender, RoutedEventArgs e)
        {
          OpenFileDialog openFileDialog = new OpenFileDialog();
          openFileDialog.Filter = "Firmware File (*.dat)|*.dat";
          openFileDialog.Title = Properties.Resources.UpdateFirmware;
          // The update is passed the chosen path only when the user confirms the dialog; a
          // cancelled dialog does nothing.
          if (openFileDialog.ShowDialog() == true)
          {
            viewModel_.UpdateFirmware(openFileDialog.FileName);
          }
        }

        private void CalibrateRotary_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.CalibrateRotary();
        }

        private void AutoExposure_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.TriggerAutoExposure();
        }

        private void ShowAllScanData_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.TriggerShowAllScanData();
        }

        private void HideAllScanData_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.TriggerHideAllScanData();
        }
          
        private void ShowLastScanDataOnly_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.TriggerShowLastScanDataOnly();
        }

        private void DeleteLastScanData_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.TriggerDeleteLastScanData();
        }

        private void ShowLastAlignGroupScanDataOnly_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.TriggerShowLastAlignGroupScanDataOnly();
        }

        private void SliderLeft_Click(object sender, RoutedEventArgs e)
        {
          // Steps exposure down by one and clamps at Min. Value is truncated before the step, so
          // 7.6 becomes 6. The result is written through FastValue.
          double value = viewModel_.Exposure.Value;
          if (value - 1 < viewModel_.Exposure.Min)
            viewModel_.Exposure.FastValue = viewModel_.Exposure.Min;
          else
            viewModel_.Exposure.FastValue = (int)value - 1;
        }

        private void SliderRight_Click(object sender, RoutedEventArgs e)
        {
          // The same step upward, clamped at Max.
          double value = viewModel_.Exposure.Value;
          if (value + 1 > viewModel_.Exposure.Max)
            viewModel_.Exposure.FastValue = viewModel_.Exposure.Max;
          else
            viewModel_.Exposure.FastValue = (int)value + 1;
        }

        private void NumScanLeft_Click(object sender, RoutedEventArgs e)
        {
          int value = viewModel_.Num360Scans;
          // Steps by one; no bound is applied in this handler.
          viewModel_.Num360Scans = value-1;
        }

        private void NumScanRight_Click(object sender, RoutedEventArgs e)
        {
          int value = viewModel_.Num360Scans;
          viewModel_.Num360Scans = value+1;
        }

        private void UpdateInterScannerRelation_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.UpdateInterScannerRelation();
        }

        private void RemoveInterScannerRelation_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.RemoveInterScannerRelation();
        }

        private void MultiScannerAlign_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.CalibrateWithOptions();
        }

        private void AdvancedOptionsButton_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.AdvancedOptions();
        }
        #endregion
        private void TabItem_Changed(object sender, RoutedEventArgs e)
        {
          TabControl tabControl = sender as TabControl;
          // True when TabControl contents are being constructed.
          // Because this function was set in the TC __constructor__
          // SelectedItem is null on the first entry then.
          // sometimes, the function TabItem_Changed can be called in this state
          // so this is a double-proof.
          if (tabControl.SelectedItem == null)
            return;

          TabItem tab = tabControl.SelectedItem as TabItem;
          if (tab != null)
          {
            // All cameras are stopped before the exposure scanner and camera view are switched.
            // Each tab's Tag must hold a boxed int scanner index, or the casts throw.
            viewModel_.KillAllCamera();
            viewModel_.setSelectedScannerForExposure((int)tab.Tag);
            viewModel_.SetCurrentIndexCameraView((int)tab.Tag);
          }
        }

        public void Darken()
        {
            BeginStoryboard((Storyboard)Resources["Darken"]);
        }

        public void Lighten()
        {
            BeginStoryboard((Storyboard)Resources["Lighten"]);
        }

        private void Scan360_Click(object sender, RoutedEventArgs e)
        {
          // The rotary 360 path needs more than one scan with both auto-align and turntable on;
          // any other combination takes a single snapshot under an endless pulse.
          if (viewModel_.Num360Scans > 1 && viewModel_.UseAutoAlign && viewModel_.UseTurntable)
          {
            viewModel_.DoRotaryScan360();
          }
          else
          {
            var storyboard = (Storyboard)Resources["ProgressPulse"];
            
            storyboard.RepeatBehavior = RepeatBehavior.Forever;

            // The pulse is stored so that the next SetProgress call stops it.
            lastProgressStoryboard_ = storyboard;
            storyboard.Begin();
            viewModel_.TriggerSnap3D();
          }
        }

        private void ResetTargets_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.ResetTargets();
        }

        private void CloseSettingsCheck_Click(object sender, RoutedEventArgs e)
        {
          viewModel_.OnCloseSettings();
        }
        private void Help_Click(object sender, RoutedEventArgs e)
        {
          // If there is a pdf specific to the installed language, use that; otherwise, use the English version
          string dir = Assembly.GetEntryAssembly().Location;
          dir = Path.GetDirectoryName(dir);
          CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
          const string nonLocalHelpFile = "SyrevexCaptureHelp.pdf";
          // The lookup order is the exact UI culture first (for example "de-DE"), then its parent
          // (for example "de"), then the unlocalized file; a message is shown only when even that
          // file is absent.
          string localizedHelpFile = "SyrevexCaptureHelp_" + culture.Name + ".pdf";
          string localizedParentHelpFile = "SyrevexCaptureHelp_" + culture.Parent.Name + ".pdf";

          string helpFilePath = Path.Combine(dir, nonLocalHelpFile); // we only now the file exists after checking
          string localizedHelpFilePath = Path.Combine(dir, localizedHelpFile);
          string localizedParentHelpFilePath = Path.Combine(dir, localizedParentHelpFile);

          bool useLocalizedFile = File.Exists(localizedHelpFilePath);

          ProcessStartInfo info = new ProcessStartInfo();
          info.WorkingDirectory = dir;
          // The file is handed to explorer, which opens it with whatever viewer is associated with
          // PDFs.
          info.FileName = "explorer";
          if (useLocalizedFile)
          {
            info.Arguments = localizedHelpFilePath;
          }
          else if (File.Exists(localizedParentHelpFilePath))
          {
            info.Arguments = localizedParentHelpFilePath;
          }
          else // Our default help file
          {
            if (File.Exists(helpFilePath) == false)
            {
              System.Windows.MessageBox.Show("Help file has been deleted. Please reinstall application.");
              return;
            }
            info.Arguments = helpFilePath;
          }
          Process.Start(info);
        }

        #region Keyboard Events
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
          if (e.Key == Key.Escape)
          {
            // Escape cancels, and Space starts the same scan as the scan button, but only when the
            // BusyService reports idle. base.OnKeyDown runs for every key.
            viewModel_.Cancel();
          }

          if (e.Key == Key.Space && !EVDARIA.BusyService.IsBusy())
          {
            Scan360_Click(null, null);
          }

          base.OnKeyDown(e);
        }
        #endregion
        public void SetProgress(double val, double timeInSeconds=1)
        {
          // BeginInvoke queues the work and returns at once, so callers on other threads never
          // wait for the animation.
          mainDispatcher_.BeginInvoke(new Action(() =>
          {
            if (lastProgressStoryboard_ != null)
              lastProgressStoryboard_.Stop();

            // The target property path is reused from the first child of the AnimateProgress
            // resource, which must be an Int32AnimationUsingKeyFrames for this cast to yield it.
            var path = Storyboard.GetTargetProperty( (((Storyboard)Resources["AnimateProgress"]).Children[0] as Int32AnimationUsingKeyFrames));

            var sb = new Storyboard();
            var anim = new DoubleAnimationUsingKeyFrames();
            // A target of 0 gets zero duration, so a reset jumps at once; any other target
            // animates over timeInSeconds.
            anim.Duration = TimeSpan.FromSeconds(val == 0 ? 0.0 : timeInSeconds);
            // The animation runs from the bar's current ProgValue to val. For example,
            // SetProgress(0.5) at 0.2 moves the bar from 0.2 to 0.5 over one second.
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(ProgressBar.ProgValue, KeyTime.FromPercent(0)));
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(val, KeyTime.FromPercent(1)));

            Storyboard.SetTargetProperty(anim, path);
            Storyboard.SetTargetName(anim, "ProgressBar");

            sb.Children.Add(anim);


            lastProgressStoryboard_ = sb;

            BeginStoryboard(sb);
          }));
        }

        private void viewModel__PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
          if (e.PropertyName == "UseTurntable" || e.PropertyName == "UseAutoAlign")
          {
            // The tick marks are shown under the same auto-align and turntable pair that
            // Scan360_Click uses to pick the rotary scan.
            if (viewModel_.UseAutoAlign && viewModel_.UseTurntable)
            {
              var storyboard = (Storyboard)Resources["UnFadeProgressTicks"];
              storyboard.Begin();
            }
            else
            {
              var storyboard = (Storyboard)Resources["FadeProgressTicks"];
              storyboard.Begin();
            }
          }
        }

        public int AskQuestion(string question, string answer0, string answer1 = null, string answer2 = null)
        {
          int answer = -1;
          // Invoke is synchronous, so the caller blocks until the modal dialog closes and answer
          // holds the dialog's value; the -1 default is replaced by qBox.Answer.
          mainDispatcher_.Invoke(new Action(() =>
          {
            // Push a local busy service as we pop up our dialog. We may pushBusy as well, e.g. to
            // block scan actions while the user picks a the question box
            bool wasBusy = EVDARIA.BusyService.IsBusy();
            // The busy level is popped only if it was set, and pushed back after the dialog
            // returns, so the busy state afterwards matches the state before the call.
            if (wasBusy) EVDARIA.BusyService.PopBusy();

            QuestionWindow qBox = new QuestionWindow(question, answer0, answer1, answer2);
            qBox.Owner = this;
            qBox.ShowDialog();
            answer = qBox.Answer;

            if (wasBusy) EVDARIA.BusyService.PushBusy();
          }));
          
          return answer;
        }

        public void ShowSlowPopup(string message)
        {
          mainDispatcher_.Invoke(new Action(() =>
          {
            slowPopup_ = new SlowOpPopup();
            slowPopup_.Owner = this;
            // The window's merged resource dictionaries are shared so the popup uses the same
            // styles and resources.
            foreach (var rd in Resources.MergedDictionaries)
              slowPopup_.Resources.MergedDictionaries.Add(rd);
            slowPopup_.TextArea.Text = message;
            slowPopup_.Show();
          }));
        }

        public void HideSlowPopup()
        {
          mainDispatcher_.Invoke(new Action(() =>
          {
            // HideSlowPopup closes only the popup held in slowPopup_; the null check makes a call
            // with no popup showing do nothing.
            if (slowPopup_ != null)
            {
              slowPopup_.Close();
              slowPopup_ = null;
            }
          }));
        }
    }
}
