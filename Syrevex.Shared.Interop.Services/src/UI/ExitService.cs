using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.UI
{
    public static class ExitService
    {
        /// <summary>
        /// Asks the native core to exit (or restart); true means the exit goes ahead.
        /// </summary>
        public static bool exitApp(bool restart)
        {
            return NativeExit.Exit(restart);
        }
    }
}
