/*
 * Path helpers for the add-in code: resolving known system folders, normalizing relative paths to
 * full paths, and testing whether a path lies inside a folder tree. Known folders come from the
 * shell's SHGetFolderPath, apart from Executing, which comes from the running assembly's location.
 * Whether a path is a folder is judged only by whether it has an extension.
 */
namespace Syrevex.Shared.UI.WPF.Addins {

  using System;
  using System.IO;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Text;

  public static class FileSystem {

    [DllImport("shfolder.dll", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Auto)]
    internal static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

    public enum SpecialFolder {
      Desktop = 0,
      StartMenuPrograms = 2,
      MyDocuments = 5,
      Favorites = 6,
      Startup = 7,
      Recent = 8,
      SendTo = 9,
      StartMenu = 11,
      MyMusic = 13,
      MyVideos = 14,
      NetworkShortcuts = 19,
      Fonts = 20,
      Templates = 21,
      TemporaryInternetFiles = 32,
      Cookies = 33,
      History = 34,
      CommonApplicationData = 35,
      Windows = 36,
      System = 37,
      ProgramFiles = 38,
      MyPictures = 39,
      CommonProgramFiles = 43,
      PublicDocuments = 46,
      CommonMusic = 53,
      CommonPictures = 54,
      CommonVideos = 55,
      Executing = 100
    }

    public enum SpecialFolderOption {
      None = 0,
      DoNotVerify = 16384,
      Create = 32768
    }

    /// <summary>
    /// With None, a folder that does not exist yields an empty string. With Create, a missing
    /// folder is created. DoNotVerify returns the path without checking. A non-empty result always
    /// ends with a separator.
    /// </summary>
    public static string GetFolderPath(SpecialFolder Folder, SpecialFolderOption Option) {
      string Result = string.Empty;
      if(Folder == SpecialFolder.Executing) {
        Result = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      }
      else {
        // 260 characters is the buffer size given to the shell call for the folder path.
        StringBuilder Buffer = new StringBuilder(260);
        SHGetFolderPath(IntPtr.Zero, (int)Folder, IntPtr.Zero, 0, Buffer);
        Result = Buffer.ToString();
      }
      Result = FormatFolderPath(Result);
      if(Option != SpecialFolderOption.None) {
        if(Option == SpecialFolderOption.Create && !string.IsNullOrEmpty(Result) && !Directory.Exists(Result)) {
          Directory.CreateDirectory(Result);
        }
      }
      else if(!Directory.Exists(Result)) {
        Result = string.Empty;
      }
      return Result;
    }

    public static string GetFolderPath(SpecialFolder Folder) {
      return GetFolderPath(Folder, SpecialFolderOption.None);
    }

    /// <summary>
    /// Appends a directory separator when one is missing, so "C:\Data" becomes "C:\Data\"; null or
    /// empty input is returned unchanged.
    /// </summary>
    public static string FormatFolderPath(string Path) {
      if(string.IsNullOrEmpty(Path)) {
        return Path;
      }
      string Result = Path;
      string SeparatorText = System.IO.Path.DirectorySeparatorChar.ToString();
      if(!Result.EndsWith(SeparatorText)) {
        Result += SeparatorText;
      }
      return Result;
    }

    public static bool Exists(string Path) {
      return Directory.Exists(Path) || File.Exists(Path);
    }

    /// <summary>
    /// Judged only by the text: "C:\a\b.geopx" counts as a file, and "C:\a\dir" counts as a folder
    /// whether or not it exists.
    /// </summary>
    public static bool IsFolder(string Path) {
      return !System.IO.Path.HasExtension(Path);
    }

    public static bool IsSubFolder(string Root, string Path) {
      return IsSubFolder(Root, Path, false, int.MaxValue);
    }

    public static bool IsSubFolder(string Root, string Path, bool IncludeRoot) {
      return IsSubFolder(Root, Path, IncludeRoot, int.MaxValue);
    }

    /// <summary>
    /// Both paths are normalized first, and a trailing separator is trimmed from Path so it can
    /// match the entries that Directory.GetDirectories returns. Root itself counts only when
    /// IncludeRoot is set.
    /// </summary>
    public static bool IsSubFolder(string Root, string Path, bool IncludeRoot, int MaxDepth) {
      string NormalRoot = GetNormalPath(Root);
      string NormalPath = GetNormalPath(Path);
      if(IncludeRoot && NormalRoot.Equals(NormalPath, StringComparison.InvariantCultureIgnoreCase)) {
        return true;
      }
      return FindSubFolder(NormalRoot, NormalPath.TrimEnd(System.IO.Path.DirectorySeparatorChar), 0, MaxDepth);
    }

    public static string GetNormalPath(string RelativeOrAbsolute) {
      return GetNormalPath(string.Empty, RelativeOrAbsolute);
    }

    /// <summary>
    /// Null or empty input gives an empty string. A relative path is combined with Root; when Root
    /// is empty, GetFullPath resolves it against the current directory.
    /// </summary>
    public static string GetNormalPath(string Root, string RelativeOrAbsolute) {
      if(string.IsNullOrEmpty(RelativeOrAbsolute)) {
        return string.Empty;
      }
      string Combined = RelativeOrAbsolute;
      if(!Path.IsPathRooted(RelativeOrAbsolute)) {
        Combined = Path.Combine(Root, RelativeOrAbsolute);
      }
      return Path.GetFullPath(Combined);
    }

    /// <summary>
    /// Walks the tree depth first, comparing each subfolder while ignoring case. Depth starts at 0,
    /// so MaxDepth 0 searches only the direct children of Root. A folder that can't be read counts
    /// as not found, and its branch is skipped.
    /// </summary>
    private static bool FindSubFolder(string Root, string Path, int Depth, int MaxDepth) {
      if(Depth <= MaxDepth) {
        string[] SubFolders;
        try {
          SubFolders = Directory.GetDirectories(Root);
        }
        catch(UnauthorizedAccessException) {
          return false;
        }
        foreach(string SubFolder in SubFolders) {
          if(Path.Equals(SubFolder, StringComparison.InvariantCultureIgnoreCase)) {
            return true;
          }
          if(FindSubFolder(SubFolder, Path, Depth + 1, MaxDepth)) {
            return true;
          }
        }
      }
      return false;
    }
  }
}
