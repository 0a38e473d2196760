using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// The product the native core runs as, and its licensed mode.
    /// </summary>
    public class ProductInfo
    {
        public enum AppMode
        {
            MODE_DEMO
        }

        public string productName()
        {
            return NativeProductInfo.Name;
        }

        public string productFullVersion()
        {
            return NativeProductInfo.FullVersion;
        }

        /// <summary>
        /// "Win64" for a 64-bit build.
        /// </summary>
        public string productBuildSystem()
        {
            return NativeProductInfo.BuildSystem;
        }

        public int productMode()
        {
            return NativeProductInfo.Mode;
        }

        public string productModeName()
        {
            return NativeProductInfo.ModeName;
        }
    }
}
