using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Syrevex.Utilities
{
    public static class FileSystem
    {
        public enum SpecialFolder
        {
            Desktop = 0x00,
            StartMenuPrograms = 0x02,
            MyDocuments = 0x05,
            Favorites = 0x06,
            Startup = 0x07,
            Recent = 0x08,
            SendTo = 0x09,
            StartMenu = 0x0B,
            MyMusic = 0x0D,
            MyVideos = 0x0E,
            NetworkShortcuts = 0x13,
            Fonts = 0x14,
            Templates = 0x15,
            ApplicationData = 0x1A,
            LocalApplicationData = 0x1C,
            TemporaryInternetFiles = 0x20,
            Cookies = 0x21,
            History = 0x22,
            CommonApplicationData = 0x23,
            Windows = 0x24,
            System = 0x25,
            ProgramFiles = 0x26,
            MyPictures = 0x27,
            CommonProgramFiles = 0x2B,
            PublicDocuments = 0x2E,
            CommonMusic = 0x35,
            CommonPictures = 0x36,
            CommonVideos = 0x37,
            Executing = 100
        }

        public enum SpecialFolderOption
        {
            None = 0,
            DoNotVerify = 0x4000,
            Create = 0x8000
        }

        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        internal static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder,
            IntPtr hToken, int dwFlags, StringBuilder lpszPath);

        public static string GetFolderPath(SpecialFolder Folder, SpecialFolderOption Option)
        {
            string feedback = string.Empty;

            if (Folder == SpecialFolder.Executing)
            {
                feedback = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            else
            {
                StringBuilder Buffer = new StringBuilder(260);
                SHGetFolderPath(IntPtr.Zero, (int)Folder, IntPtr.Zero, 0, Buffer);
                feedback = Buffer.ToString();
            }
            feedback = FormatFolderPath(feedback);

            switch (Option)
            {
                case SpecialFolderOption.None:
                    if (!Directory.Exists(feedback))
                        feedback = string.Empty;
                    break;
                case SpecialFolderOption.Create:
                    if (!string.IsNullOrEmpty(feedback) && !Directory.Exists(feedback))
                        Directory.CreateDirectory(feedback);
                    break;
            }

            return feedback;
        }

        public static string GetFolderPath(SpecialFolder Folder)
        {
            return GetFolderPath(Folder, SpecialFolderOption.None);
        }

        public static string FormatFolderPath(string Path)
        {
            if (string.IsNullOrEmpty(Path)) return Path;
            string DirectoryPath = Path;
            string Separator = System.IO.Path.DirectorySeparatorChar.ToString();
            if (!DirectoryPath.EndsWith(Separator))
            {
                DirectoryPath += Separator;
            }
            return DirectoryPath;
        }

        public static bool Exists(string Path)
        {
            return Directory.Exists(Path) || File.Exists(Path);
        }

        public static bool IsFolder(string Path)
        {
            return !System.IO.Path.HasExtension(Path);
        }

        /// <summary>
        /// Determines whether the Path argument is a subfolder of Root argument; 
        /// the root itself does not count and the search depth is not limited
        /// </summary>
        /// <param name="Root">The root folder of the subfolder test</param>
        /// <param name="Path">The path that will be tested as a subfolder</param>
        /// <returns>Whether Path is a subfolder of Root</returns>
        public static bool IsSubFolder(string Root, string Path)
        {
            return IsSubFolder(Root, Path, false, int.MaxValue);
        }

        /// <summary>
        /// Determines whether the Path argument is a subfolder of Root argument; 
        /// the search depth is not limited
        /// </summary>
        /// <param name="Root">The root folder of the subfolder test</param>
        /// <param name="Path">The path that will be tested as a subfolder</param>
        /// <param name="IncludeRoot">Whether to return true if Root path equals Path</param>
        /// <returns>Whether Path is a subfolder of Root</returns>
        public static bool IsSubFolder(string Root, string Path, bool IncludeRoot)
        {
            return IsSubFolder(Root, Path, IncludeRoot, int.MaxValue);
        }

        /// <summary>
        /// Determines whether the Path argument is a subfolder of Root argument
        /// </summary>
        /// <param name="Root">The root folder of the subfolder test</param>
        /// <param name="Path">The path that will be tested as a subfolder</param>
        /// <param name="IncludeRoot">Whether to return true if Root path equals Path</param>
        /// <param name="MaxDepth">
        /// An integer value that limits the subfolder search, including subfolders
        /// of subfolders etc., to the MaxDepth distance from Root.
        /// </param>
        /// <returns>Whether Path is a subfolder of Root</returns>
        public static bool IsSubFolder(string Root, string Path, 
            bool IncludeRoot, int MaxDepth)
        {
            if (!Directory.Exists(Root))
                throw new DirectoryNotFoundException("Root directory not found.");
            if (MaxDepth < 0)
                throw new ArgumentOutOfRangeException("MaxDepth");

            //convert both paths to normalized full paths
            //this circumvents potential relative path and case mismatch issues
            string RootFolder = FormatFolderPath(GetNormalPath(Root));
            string PathFolder = FormatFolderPath(GetNormalPath(Path));

            //first determine whether the Root path is identical to the Path to save time
            if (RootFolder.Equals(PathFolder, StringComparison.InvariantCultureIgnoreCase))
            {
                if (IncludeRoot) return true;
                else return false;
            }
            return FindSubFolder(RootFolder, PathFolder.TrimEnd(System.IO.Path.DirectorySeparatorChar), 0, MaxDepth);
        }

        /// <summary>
        /// Returns a normalized full path from a relative or full path argument
        /// </summary>
        /// <param name="RelativeOrAbsolute">A relative or full path to test</param>
        /// <returns>A full normalized path</returns>
        public static string GetNormalPath(string RelativeOrAbsolute)
        {
            return GetNormalPath(string.Empty, RelativeOrAbsolute);
        }

        /// <summary>
        /// Returns a normalized full path from a relative or full path argument
        /// </summary>
        /// <param name="Root">The root path from which Path is derived, i.e. the relative path</param>
        /// <param name="RelativeOrAbsolute">The relative or full path to convert</param>
        /// <returns>A full normalized path</returns>
        public static string GetNormalPath(string Root, string RelativeOrAbsolute)
        {
            if (string.IsNullOrEmpty(RelativeOrAbsolute)) return string.Empty;
            string AbsolutePath = RelativeOrAbsolute;
            if (!System.IO.Path.IsPathRooted(RelativeOrAbsolute))
                AbsolutePath = System.IO.Path.Combine(Root, RelativeOrAbsolute);
            return System.IO.Path.GetFullPath(AbsolutePath);
        }

        // <summary>
        // Recursive search for a matching sub-folder, which can't exceed MaxDepth.
        // </summary>
        private static bool FindSubFolder(string Root, string Path, int Depth, int MaxDepth)
        {
            if (Depth <= MaxDepth)
            {
                string[] SubFolders;
                try
                {
                    SubFolders = System.IO.Directory.GetDirectories(Root);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                foreach (string Directory in SubFolders)
                {
                    if (Path.Equals(Directory, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                    if (FindSubFolder(Directory, Path, Depth + 1, MaxDepth))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
