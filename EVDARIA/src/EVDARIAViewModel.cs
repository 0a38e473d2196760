using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;

namespace EVDARIA
{
    /// <summary>
    /// The exposure of the selected scanner within its range. Value follows the slider; FastValue also
    /// hands the value to the scanner at once.
    /// </summary>
    public class ExposureValue : INotifyPropertyChanged
    {
        private double value_;
        private double min_;
        private double max_;

        public event PropertyChangedEventHandler PropertyChanged;

        internal Action<double> Apply;

        public double Value
        {
            get { return value_; }
            set { value_ = value; OnPropertyChanged(); }
        }

        public double FastValue
        {
            get { return value_; }
            set
            {
                Value = value;
                if (Apply != null) Apply(value);
            }
        }

        public double Min
        {
            get { return min_; }
            set { min_ = value; OnPropertyChanged(); }
        }

        public double Max
        {
            get { return max_; }
            set { max_ = value; OnPropertyChanged(); }
        }

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// State and actions of the main window. Setting a saved option stores the settings (while
    /// SaveSetting allows it); scans run on a worker thread and report back through the window.
    /// </summary>
    public class EVDARIAViewModel : INotifyPropertyChanged
    {
        private EVDARIAScanner scanner_;
        private int num360Scans_ = 1;
        private bool easyScan_;
        private bool hdr_;
        private bool reduceNoise_;
        private int sampling_ = 1;
        private bool useTurntable_;
        private bool useAutoAlign_;
        private Syrevex.MultiScannerAlignType multiScanOption_ = Syrevex.MultiScannerAlignType.MultiScannerAlign_Sphere;
        private volatile bool cancel_;

        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindow mainWindow { get; set; }

        /// <summary>
        /// The object whose dispatcher runs what the scanner and the host ask of the window.
        /// </summary>
        public DispatcherObject Synchronizer { get; set; }

        public bool SaveSetting { get; set; }

        public IntPtr WindowHandle { get; set; }

        public ExposureValue Exposure { get; private set; }

        public EVDARIAViewModel()
        {
            Exposure = new ExposureValue();
            Exposure.Apply = value => scanner_.Device.SetExposure(scanner_.SelectedScanner, value);
        }

        /// <summary>
        /// Number of shots of a 360 scan; at least one.
        /// </summary>
        public int Num360Scans
        {
            get { return num360Scans_; }
            set { num360Scans_ = Math.Max(1, value); Changed(); }
        }

        public bool EasyScan
        {
            get { return easyScan_; }
            set { easyScan_ = value; Changed(); }
        }

        public bool HDR
        {
            get { return hdr_; }
            set { hdr_ = value; Changed(); }
        }

        /// <summary>
        /// Also unwaves the grids read from the scanner.
        /// </summary>
        public bool ReduceNoise
        {
            get { return reduceNoise_; }
            set { reduceNoise_ = value; Changed(); }
        }

        public int Sampling
        {
            get { return sampling_; }
            set { sampling_ = value; Changed(); }
        }

        public bool UseTurntable
        {
            get { return useTurntable_; }
            set { useTurntable_ = value; Changed(); }
        }

        /// <summary>
        /// Set by the host's auto-align information; not saved.
        /// </summary>
        public bool UseAutoAlign
        {
            get { return useAutoAlign_; }
            set { useAutoAlign_ = value; Changed(false); }
        }

        public Syrevex.MultiScannerAlignType MultiScanOption
        {
            get { return multiScanOption_; }
            set { multiScanOption_ = value; Changed(); }
        }

        private void Changed(bool save = true, [CallerMemberName] string name = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
            if (save && mainWindow != null) mainWindow.saveSettings();
        }

        /// <summary>
        /// Runs the action on the window's thread, after what it is doing now.
        /// </summary>
        internal void Post(Action action)
        {
            Synchronizer.Dispatcher.BeginInvoke(action);
        }

        public void SetScanner(EVDARIAScanner scanner)
        {
            scanner_ = scanner;
        }

        #region Scanners and cameras
        /// <summary>
        /// One camera tab per connected scanner, tagged with its index.
        /// </summary>
        public void RefreshTabItem()
        {
            mainWindow.multiWindowTab.Items.Clear();
            for (int i = 0; i < scanner_.Device.ScannerCount; ++i)
                mainWindow.multiWindowTab.Items.Add(new TabItem { Header = scanner_.Device.GetSerial(i), Tag = i });
        }

        /// <summary>
        /// Lists the connected scanners in the settings page.
        /// </summary>
        public void updateDeviceTypes()
        {
            var serials = new List<string>();
            for (int i = 0; i < scanner_.Device.ScannerCount; ++i)
                serials.Add(scanner_.Device.GetSerial(i));
            mainWindow.ScannerList.ItemsSource = serials;
        }

        public void setSelectedScannerForExposure(int scanner)
        {
            scanner_.SelectedScanner = scanner;
            Exposure.Min = scanner_.Device.ExposureMin;
            Exposure.Max = scanner_.Device.ExposureMax;
            Exposure.Value = scanner_.Device.GetExposure(scanner);
        }

        public void SetCurrentIndexCameraView(int scanner)
        {
            scanner_.setWindowHandle(scanner, WindowHandle);
        }

        public void KillAllCamera()
        {
            scanner_.Device.StopCameras();
        }

        public void TriggerAutoExposure()
        {
            Exposure.Value = scanner_.Device.AutoExposure(scanner_.SelectedScanner);
        }

        public void AdvancedOptions()
        {
            scanner_.Device.ShowAdvancedOptions(WindowHandle);
        }

        public void OnCloseSettings()
        {
            scanner_.Send(h => h.LeavingSettingUI());
        }

        public void ResetTargets()
        {
            scanner_.Device.ResetTargets();
        }

        /// <summary>
        /// Runs a slow device operation with the window darkened under a popup telling of it.
        /// </summary>
        private void SlowOperation(string message, Action work)
        {
            mainWindow.Darken();
            mainWindow.ShowSlowPopup(message);
            try
            {
                work();
            }
            finally
            {
                mainWindow.HideSlowPopup();
                mainWindow.Lighten();
            }
        }

        public void AutoConfigureNetwork()
        {
            SlowOperation(Properties.Resources.ConfiguringNetwork, () => scanner_.Device.ConfigureNetwork(true));
        }

        public void ConfigureNetwork()
        {
            SlowOperation(Properties.Resources.ConfiguringNetwork, () => scanner_.Device.ConfigureNetwork(false));
        }

        public void UpdateFirmware(string file)
        {
            if (mainWindow.AskQuestion(string.Format(Properties.Resources.UpdateFirmwareQuestion, file), Properties.Resources.UpdateFirmware, Properties.Resources.Cancel) != 0)
                return;
            bool updated = false;
            SlowOperation(Properties.Resources.UpdatingFirmware, () => updated = scanner_.Device.UpdateFirmware(file));
            if (!updated)
                mainWindow.AskQuestion(Properties.Resources.FirmwareRefused, Properties.Resources.Ok);
        }

        /// <summary>
        /// Stops the cameras and the driver when the window closes.
        /// </summary>
        public void Finish()
        {
            scanner_.Device.StopCameras();
            scanner_.Device.Stop();
        }
        #endregion

        #region Scans
        /// <summary>
        /// Runs work on a worker thread while the window is busy; Cancel asks it to stop between shots.
        /// </summary>
        private void RunScan(Action work)
        {
            cancel_ = false;
            BusyService.PushBusy();
            new Thread(() =>
            {
                try
                {
                    work();
                }
                finally
                {
                    Post(BusyService.PopBusy);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// One shot, sent as a scan data group of its own.
        /// </summary>
        public void TriggerSnap3D()
        {
            RunScan(() =>
            {
                scanner_.EndScan(scanner_.Snap(true));
                mainWindow.SetProgress(0);
            });
        }

        /// <summary>
        /// Num360Scans shots with the turntable turned by an equal step after each, sent as one group.
        /// </summary>
        public void DoRotaryScan360()
        {
            int count = Num360Scans;
            RunScan(() =>
            {
                bool ok = true;
                for (int i = 0; i < count && ok && !cancel_; ++i)
                {
                    ok = scanner_.Snap(i == 0);
                    scanner_.Device.RotateTurntable(360.0 / count);
                    mainWindow.SetProgress((i + 1.0) / count);
                }
                scanner_.EndScan(ok);
                mainWindow.SetProgress(0);
            });
        }

        public void Cancel()
        {
            cancel_ = true;
        }

        public void TriggerShowAllScanData()
        {
            scanner_.Send(h => h.ShowAllMeshes());
        }

        public void TriggerHideAllScanData()
        {
            scanner_.Send(h => h.HideAllMeshes());
        }

        public void TriggerShowLastScanDataOnly()
        {
            ScanDataManager.Instance().ShowLastScanDataOnly(false);
        }

        public void TriggerShowLastAlignGroupScanDataOnly()
        {
            ScanDataManager.Instance().ShowLastScanDataOnly(true);
        }

        public void TriggerDeleteLastScanData()
        {
            ScanDataManager.Instance().DeleteLastScanData();
        }
        #endregion

        #region Calibration
        public void CalibrateRotary()
        {
            RunScan(scanner_.CalibrateTurntable);
        }

        /// <summary>
        /// Aligns the scanners to each other by MultiScanOption.
        /// </summary>
        public void CalibrateWithOptions()
        {
            var method = MultiScanOption;
            RunScan(() => scanner_.AlignScanners(method));
        }

        public void UpdateInterScannerRelation()
        {
            CalibrateWithOptions();
        }

        /// <summary>
        /// Drops the scanners' relation: every scanner is sent at the identity transform.
        /// </summary>
        public void RemoveInterScannerRelation()
        {
            scanner_.SendScannerAlignment(i =>
            {
                var identity = new double[4, 4];
                for (int d = 0; d < 4; ++d) identity[d, d] = 1;
                return identity;
            });
        }
        #endregion
    }
}
