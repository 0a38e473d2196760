using System.Configuration;

namespace EVDARIA.Properties
{
    /// <summary>
    /// The user's settings: the window's place and size and the scan options, restored at start and
    /// saved by the main window.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("570")]
        public double WindowHeight
        {
            get { return (double)this["WindowHeight"]; }
            set { this["WindowHeight"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("480")]
        public double WindowWidth
        {
            get { return (double)this["WindowWidth"]; }
            set { this["WindowWidth"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("100")]
        public double WindowLeft
        {
            get { return (double)this["WindowLeft"]; }
            set { this["WindowLeft"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("100")]
        public double WindowTop
        {
            get { return (double)this["WindowTop"]; }
            set { this["WindowTop"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("8")]
        public int NumScans
        {
            get { return (int)this["NumScans"]; }
            set { this["NumScans"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ScanWithEasyScan
        {
            get { return (bool)this["ScanWithEasyScan"]; }
            set { this["ScanWithEasyScan"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ScanWithHDR
        {
            get { return (bool)this["ScanWithHDR"]; }
            set { this["ScanWithHDR"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ReduceNoise
        {
            get { return (bool)this["ReduceNoise"]; }
            set { this["ReduceNoise"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int Sampling
        {
            get { return (int)this["Sampling"]; }
            set { this["Sampling"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseTurntable
        {
            get { return (bool)this["UseTurntable"]; }
            set { this["UseTurntable"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("MultiScannerAlign_Sphere")]
        public Syrevex.MultiScannerAlignType MultiScanOption
        {
            get { return (Syrevex.MultiScannerAlignType)this["MultiScanOption"]; }
            set { this["MultiScanOption"] = value; }
        }
    }
}
