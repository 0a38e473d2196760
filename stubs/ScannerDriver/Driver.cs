// Stand-in for the driver of the scanner hardware that EVDARIA (part 017) runs: cameras, projector,
// turntable, network and firmware. There is no device here: the driver finds one scanner that sees
// nothing, so a capture is a grid with no points, a calibration measures nothing and settings are kept
// only in memory.
using System;
using System.IO;

namespace ScannerDriver
{
    public class Driver
    {
        private double exposure_ = 10;

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Starts the driver; true when it runs.
        /// </summary>
        public bool Start()
        {
            IsRunning = true;
            return IsRunning;
        }

        public void Stop()
        {
            IsRunning = false;
        }

        public int ScannerCount { get { return IsRunning ? 1 : 0; } }

        public string GetSerial(int scanner)
        {
            return "Scanner " + (scanner + 1);
        }

        /// <summary>
        /// Shows the scanner's live camera picture in the window; the stand-in has no picture.
        /// </summary>
        public void StartCamera(int scanner, IntPtr window)
        {
        }

        public void StopCameras()
        {
        }

        public double ExposureMin { get { return 1; } }

        public double ExposureMax { get { return 20; } }

        public double GetExposure(int scanner)
        {
            return exposure_;
        }

        public void SetExposure(int scanner, double value)
        {
            exposure_ = value;
        }

        /// <summary>
        /// Lets the scanner choose its exposure and returns it; with no picture it keeps the one set.
        /// </summary>
        public double AutoExposure(int scanner)
        {
            return exposure_;
        }

        /// <summary>
        /// Takes one 3D shot into a .3d3 grid file in folder and returns its path. The stand-in measures
        /// no point: the file holds the header of an empty grid.
        /// </summary>
        public string Capture(int scanner, string folder, bool hdr, bool easyScan, int sampling)
        {
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".3d3");
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                // 7 ints, a double, an int, a double, then the point count, the UV offset, the UV count
                // and 4 ints, all zero.
                for (int i = 0; i < 7; ++i) writer.Write(0);
                writer.Write(0.0);
                writer.Write(0);
                writer.Write(0.0);
                for (int i = 0; i < 7; ++i) writer.Write(0);
            }
            return path;
        }

        public void RotateTurntable(double degrees)
        {
        }

        /// <summary>
        /// The turntable's axis as a 4x4 transform, or null when calibration failed; the stand-in
        /// measures nothing and fails.
        /// </summary>
        public double[,] CalibrateTurntable()
        {
            return null;
        }

        /// <summary>
        /// The scanner's transform to the first scanner by the given alignment method, or null when the
        /// alignment failed; the stand-in measures nothing and fails.
        /// </summary>
        public double[,] AlignScanner(int scanner, int method)
        {
            return null;
        }

        public void ResetTargets()
        {
        }

        public void ShowAdvancedOptions(IntPtr owner)
        {
        }

        public void ConfigureNetwork(bool automatic)
        {
        }

        /// <summary>
        /// Writes the firmware file to the scanner; false when the scanner refused it.
        /// </summary>
        public bool UpdateFirmware(string file)
        {
            return File.Exists(file);
        }
    }
}
