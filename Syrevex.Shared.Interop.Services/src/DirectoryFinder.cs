using System.IO;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// The application's folders by key ("config", "userconfig", "exe", "common", "support",
    /// "install", ...), as the native core sets them up.
    /// </summary>
    public static class DirectoryFinder
    {
        public static DirectoryInfo findDir(string key)
        {
            return NativeFolders.Find(key);
        }
    }
}
