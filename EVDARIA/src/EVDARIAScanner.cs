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
        // The last calibrations sent to the host, which it may ask for again; null until one succeeds.
        private TurntableAlignInfo? turntable_;
        private MultiScannerAlignInfo? alignment_;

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
            hardware_.ClearScanData += () => viewModel_.Post(ScanDataManager.Instance().Clear);
            hardware_.UpdateScanDataTransforms += transforms => viewModel_.Post(() => ScanDataManager.Instance().SetTransforms(transforms));
            hardware_.GetTurntableCalibrationInfo += () => viewModel_.Post(() =>
            {
                if (turntable_ != null) hardware_.OnTurntableAlignInfo(turntable_.Value); else hardware_.FailedTurntableCalibration();
            });
            hardware_.GetMultiScannerAlignInfo += () => viewModel_.Post(() =>
            {
                if (alignment_ != null) hardware_.OnMultiScannerAlignInfo(alignment_.Value); else hardware_.FailedMultiScannerAlign();
            });
            hardware_.ScanWithRecipe += (file, name) => viewModel_.Post(() =>
            {
                if (File.Exists(file)) OnScan(); else hardware_.OnFailedLoadRecipeFile("Recipe file not found: " + file);
            });

            // The host's messages are read on a thread of their own; when the host closes the pipes the
            // program ends.
            new Thread(() =>
            {
                hardware_.Start();
                viewModel_.Post(() => Application.Current.Shutdown());
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends a message to the host, if there is one, from the window's thread, so that messages
        /// from the scan threads go out one at a time and in order.
        /// </summary>
        public void Send(Action<HardwareInterface> message)
        {
            if (hardware_ != null)
                viewModel_.Post(() => message(hardware_));
        }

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
        /// keeps it as scan data, as the first of a new group or added to the last one; the host hears
        /// of the scan pass.
        /// </summary>
        public bool Snap(bool newGroup)
        {
            Send(h => h.StartingScanPass());
            string file = device_.Capture(SelectedScanner, Path.GetTempPath(), viewModel_.HDR, viewModel_.EasyScan, viewModel_.Sampling);
            GridData grid;
            bool ok = GridConverter.Convert3d3ToGrid(file, viewModel_.ReduceNoise, out grid);
            File.Delete(file);
            if (ok)
                ScanDataManager.Instance().Add(grid, newGroup);
            Send(h => h.StoppingScanPass());
            return ok;
        }

        /// <summary>
        /// Tells the host that the scan (one shot or all shots of a 360 scan) is complete, or failed.
        /// </summary>
        public void EndScan(bool ok)
        {
            Send(h => { if (ok) h.CompletingScan(); else h.FailedScan(); });
        }

        public void CalibrateTurntable()
        {
            double[,] axis = device_.CalibrateTurntable();
            if (axis == null)
            {
                Send(h => h.FailedTurntableCalibration());
                return;
            }
            var turntable = new TurntableAlignInfo { matrix = new Syrevex.Matrix { mat = axis } };
            turntable_ = turntable;
            Send(h => h.OnTurntableAlignInfo(turntable));
            Send(h => h.CompletingTurntableCalibration());
        }

        public void AlignScanners(MultiScannerAlignType method)
        {
            if (!SendScannerAlignment(i => device_.AlignScanner(i, (int)method)))
                Send(h => h.FailedMultiScannerAlign());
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
            var alignment = new MultiScannerAlignInfo { Infos = infos };
            alignment_ = alignment;
            Send(h => h.OnMultiScannerAlignInfo(alignment));
            Send(h => h.CompletingMultiScannerAlign());
            return true;
        }
    }
}
