using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Licence checks of the native core's licence manager.
    /// </summary>
    public static class LicenseManager
    {
        public static bool isValidLicense(string name)
        {
            return NativeLicenseManager.IsValid(name);
        }
    }
}
