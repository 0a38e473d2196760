using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using Syrevex;
using Syrevex.MeshOperation;

namespace EVDARIA
{
    /// <summary>
    /// Drives the scanners through their driver and, when the host started this program with its pipe
    /// names, runs the link to the host: the host's commands are carried out on the window's thread and
    /// what the scanners measure is sent to the host. Without a host (hardware null) it drives the
    /// scanners alone.
    /// </summary>
    public class EVDARIAScanner
    {
        private readonly HardwareInterface hardware_;
        private readonly EVDARIAViewModel viewModel_;
        private readonly ScannerDriver.Driver device_ = new ScannerDriver.Driver();

        public EVDARIAScanner(HardwareInterface hardware, EVDARIAViewModel viewModel)
        {
            hardware_ = hardware;
            viewModel_ = viewModel;
            device_.Start();
            if (hardware_ == null)
                return;

            hardware_.Connect += () => viewModel_.Post(OnConnect);
            hardware_.Disconnect += () => viewModel_.Post(device_.StopCameras);
            hardware_.Scan += () => viewModel_.Post(OnScan);
            hardware_.AbortScanning += () => viewModel_.Post(viewModel_.Cancel);
            hardware_.ShowUI += () => viewModel_.Post(viewModel_.mainWindow.Show);
            hardware_.HideUI += () => viewModel_.Post(viewModel_.mainWindow.Hide);
            hardware_.ShowSettingUI += () => viewModel_.Post(() => viewModel_.mainWindow.SettingsCheck.IsChecked = true);
            hardware_.CalibrateTurntable += () => viewModel_.Post(viewModel_.CalibrateRotary);
            hardware_.CalibrateMultiScannerAlign += data => viewModel_.Post(() =>
            {
                viewModel_.MultiScanOption = data.AlignType;
                viewModel_.CalibrateWithOptions();
            });
            hardware_.SetAutoAlignInfo += info => viewModel_.Post(() =>
            {
                viewModel_.UseAutoAlign = info.UseAutoAlign;
                if (info.UseAutoAlign && info.AlignType == AutoAlignType.Turntable)
                {
                    viewModel_.UseTurntable = true;
                    viewModel_.Num360Scans = (int)info.ScanCountWithTurnTable;
                }
            });
            hardware_.RemoveScanData += ids => ScanDataManager.Instance().Remove(ids);

            // The host's messages are read on a thread of their own; when the host closes the pipes the
            // program ends.
            new Thread(() =>
            {
                hardware_.Start();
                viewModel_.Post(() => Application.Current.Shutdown());
            }) { IsBackground = true }.Start();
        }

        public HardwareInterface Hardware { get { return hardware_; } }

        public ScannerDriver.Driver Device { get { return device_; } }

        /// <summary>
        /// The scanner that shots and exposure go to.
        /// </summary>
        public int SelectedScanner { get; set; }

        public bool ProcessRunning()
        {
            return device_.IsRunning;
        }

        public void setFirstConnectedScannerAsSelected()
        {
            if (device_.ScannerCount > 0)
                viewModel_.setSelectedScannerForExposure(0);
        }

        public void setWindowHandle(int scanner, IntPtr handle)
        {
            device_.StartCamera(scanner, handle);
        }

        /// <summary>
        /// Tells the host what this device gives: grids, taken when the host asks.
        /// </summary>
        private void OnConnect()
        {
            if (device_.ScannerCount == 0)
            {
                hardware_.NotConnected();
                hardware_.Error(Syrevex.ErrorType.ConnectionFailed);
                return;
            }
            hardware_.Connected();
            var info = new DeviceInfo();
            info.name = "EVDARIA";
            info.addMode(DataType.GridData, DataType.GridData, true);
            hardware_.DeviceInfo(info);
        }

        /// <summary>
        /// What the window's scan button does.
        /// </summary>
        private void OnScan()
        {
            if (viewModel_.Num360Scans > 1 && viewModel_.UseAutoAlign && viewModel_.UseTurntable)
                viewModel_.DoRotaryScan360();
            else
                viewModel_.TriggerSnap3D();
        }

        /// <summary>
        /// Takes one shot with the selected scanner, reads its grid (unwaved when noise is reduced) and
        /// keeps it as scan data, as the first of a new group or added to the last one. The host hears
        /// of the scan pass and of its end.
        /// </summary>
        public bool Snap(bool newGroup)
        {
            if (hardware_ != null) hardware_.StartingScanPass();
            string file = device_.Capture(SelectedScanner, Path.GetTempPath(), viewModel_.HDR, viewModel_.EasyScan, viewModel_.Sampling);
            GridData grid;
            bool ok = GridConverter.Convert3d3ToGrid(file, viewModel_.ReduceNoise, out grid);
            File.Delete(file);
            if (ok)
                ScanDataManager.Instance().Add(grid, newGroup);
            if (hardware_ != null)
            {
                hardware_.StoppingScanPass();
                if (ok) hardware_.CompletingScan();
                else hardware_.FailedScan();
            }
            return ok;
        }

        public void CalibrateTurntable()
        {
            double[,] axis = device_.CalibrateTurntable();
            if (hardware_ == null)
                return;
            if (axis == null)
            {
                hardware_.FailedTurntableCalibration();
                return;
            }
            hardware_.OnTurntableAlignInfo(new TurntableAlignInfo { matrix = new Syrevex.Matrix { mat = axis } });
            hardware_.CompletingTurntableCalibration();
        }

        public void AlignScanners(MultiScannerAlignType method)
        {
            if (!SendScannerAlignment(i => device_.AlignScanner(i, (int)method)) && hardware_ != null)
                hardware_.FailedMultiScannerAlign();
        }

        /// <summary>
        /// Sends each scanner's transform from transformOf to the host; false when one is missing.
        /// </summary>
        public bool SendScannerAlignment(Func<int, double[,]> transformOf)
        {
            var infos = new List<ScannerAlignInfo>();
            for (int i = 0; i < device_.ScannerCount; ++i)
            {
                double[,] transform = transformOf(i);
                if (transform == null)
                    return false;
                infos.Add(new ScannerAlignInfo { ScannerSerial = device_.GetSerial(i), matrix = new Syrevex.Matrix { mat = transform } });
            }
            if (hardware_ != null)
            {
                hardware_.OnMultiScannerAlignInfo(new MultiScannerAlignInfo { Infos = infos });
                hardware_.CompletingMultiScannerAlign();
            }
            return true;
        }
    }
}
