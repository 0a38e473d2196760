// Stand-in for the native core's smaller services that the managed interop layer wraps: the
// translation table, folder roots, licence manager (never licensed, no trial), product info, the
// application registry, help, busy state, the event pump, macros, user-defined views, device
// plug-ins, the image store and the host application's start and stop. The renderer, exit and
// 3D-mouse calls are plain no-ops. Not the core itself: see README "Stand-ins".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syrevex
{
    /// <summary>Enumerations of the core's GUI base class.</summary>
    public static class GuiBaseEnum
    {
        /// <summary>OpenType weights.</summary>
        public enum FontWeight
        {
            Normal = 400,
            Bold = 700
        }

        /// <summary>Horizontal alignment of a GUI element's text.</summary>
        public enum Alignment
        {
            LEFT,
            CENTER,
            RIGHT
        }

        /// <summary>Position of a GUI element (its values are the core's).</summary>
        public enum Position { }

        /// <summary>Kind of selection whose colours are set (its values are the core's).</summary>
        public enum SelectType { }
    }
}

namespace Syrevex.NativeHost
{
    /// <summary>The translation table: it returns the text it is given.</summary>
    public static class NativeI18n
    {
        public static string Translate(string text)
        {
            return text;
        }
    }

    /// <summary>
    /// Folders by key under one root: the environment variable SYREVEX_ROOT, else the program's
    /// folder. "exe" is always the program's folder and "install" the root itself.
    /// </summary>
    public static class NativeFolders
    {
        public const string RootVariable = "SYREVEX_ROOT";

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable(RootVariable);
                return Path.GetFullPath(string.IsNullOrEmpty(root) ? AppDomain.CurrentDomain.BaseDirectory : root);
            }
        }

        public static DirectoryInfo Find(string key)
        {
            if (key == "exe")
                return new DirectoryInfo(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory));
            DirectoryInfo dir = new DirectoryInfo(key == "install" ? Root : Path.Combine(Root, key));
            // The core sets up the user's settings folder (dock state, QAT, galleries) at its start.
            if (key == "userconfig")
                dir.Create();
            return dir;
        }
    }

    /// <summary>
    /// The licence manager of the stand-in: it holds no licence and no trial, and nothing can give
    /// it one, so every query is refused.
    /// </summary>
    public static class NativeLicenseManager
    {
        public static bool IsValid(string licenseName)
        {
            return false;
        }

        public static bool TrialActive
        {
            get { return false; }
        }

        /// <summary>The trial dialog shows the days left of a trial: there is never one here.</summary>
        public static void ShowTrialDialogIfNeeded()
        {
        }
    }

    public static class NativeProductInfo
    {
        public static string Name { get { return NativeRegistry.Find("PRODUCT_INFO/productName") ?? ""; } }
        public static string FullVersion { get { return NativeRegistry.Find("PRODUCT_INFO/internalVersion") ?? ""; } }
        public static string BuildSystem { get { return Environment.Is64BitProcess ? "Win64" : "Win32"; } }

        /// <summary>Without a licence the product runs in demo mode (0).</summary>
        public static int Mode { get { return 0; } }
        public static string ModeName { get { return "Demo"; } }
    }

    /// <summary>The application's own registry: values by key path ("App/Startup/FileAction").</summary>
    public static class NativeRegistry
    {
        static readonly SortedDictionary<string, string> entries_ = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public static void Add(string key, string value) { lock (entries_) entries_[key] = value; }
        public static void Remove(string key) { lock (entries_) entries_.Remove(key); }

        public static string Find(string key)
        {
            string value;
            lock (entries_) return entries_.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Iterates the entries below baseKey: its direct entries, and those up to level further
        /// levels down.
        /// </summary>
        public static unsafe IGeoRegIter* Iterate(string baseKey, int level)
        {
            string prefix = baseKey.TrimEnd('/') + "/";
            List<KeyValuePair<string, string>> found;
            lock (entries_)
                found = entries_.Where(e => e.Key.StartsWith(prefix, StringComparison.Ordinal)
                    && e.Key.Substring(prefix.Length).Count(c => c == '/') <= level).ToList();
            return NativeObject.Create<IGeoRegIter>(new Iter { Entries = found });
        }

        class Iter
        {
            public List<KeyValuePair<string, string>> Entries;
            public int Next;
        }

        /// <summary>The entry the iterator stands on; false past the last one.</summary>
        public static unsafe bool Get(IGeoRegIter* iter, out string key, out string value)
        {
            Iter it = (Iter)NativeObject.Target(iter);
            bool more = it.Next < it.Entries.Count;
            key = more ? it.Entries[it.Next].Key : null;
            value = more ? it.Entries[it.Next].Value : null;
            return more;
        }

        public static unsafe void Advance(IGeoRegIter* iter)
        {
            ((Iter)NativeObject.Target(iter)).Next++;
        }

        public static unsafe void Reset(IGeoRegIter* iter)
        {
            ((Iter)NativeObject.Target(iter)).Next = 0;
        }

        public static unsafe void Free(IGeoRegIter* iter)
        {
            NativeObject.Free(iter);
        }
    }

    /// <summary>Help display: no browser here, the core only keeps the topic shown last.</summary>
    public static class NativeHelp
    {
        public static string CurrentUrl { get; private set; }

        public static void Display(string topic)
        {
            CurrentUrl = topic;
        }

        /// <summary>The current dialog is that of the active command: its help is its reference.</summary>
        public static void LaunchCurrentDialog()
        {
            string cmdRef = NativeCommands.ActiveRef();
            if (cmdRef != null)
                Display(cmdRef);
        }
    }

    public static class NativeBusyState
    {
        static int depth_;

        public static void Begin() { depth_++; }
        public static void End() { depth_--; }
        public static bool IsBusy { get { return depth_ > 0; } }
    }

    /// <summary>The core calls the UI's event pump while it works.</summary>
    public static class NativeEventService
    {
        static Action pump_;

        public static void SetHandler(Action processEvents)
        {
            pump_ = processEvents;
        }

        public static void ProcessEvents()
        {
            Action pump = pump_;
            if (pump != null)
                pump();
        }
    }

    public static class NativeRenderer
    {
        public static void Redraw(bool full) { }
        public static unsafe void Render(IGfxCanvasMvi* canvas) { }
        public static unsafe void SetPixelFormat(NativeDeviceContext* dc) { }
    }

    public static class NativeExit
    {
        /// <summary>The stand-in has nothing to save or ask, so the exit always goes ahead.</summary>
        public static bool Exit(bool restart) { return true; }
    }

    /// <summary>3D mouse: no device is ever found.</summary>
    public static class NativeSpaceMouse
    {
        public static int EnumerateDevices(IntPtr hwnd) { return 0; }
        public static void ProcessMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam) { }
        public static void SetOrientation(IList<float> orientation) { }
    }

    /// <summary>User-defined views of the view manager; none is defined in the stand-in.</summary>
    public static class NativeViews
    {
        public static readonly List<string> UserDefined = new List<string>();
    }

    /// <summary>Device plug-ins; none is connected to the stand-in.</summary>
    public static class NativePlugins
    {
        public static bool IsActive(bool hardProbe) { return false; }
    }

    /// <summary>The image store: image files by name under the root's "images" folder.</summary>
    public static class NativeImageStore
    {
        public static string Find(string name)
        {
            string path = Path.Combine(NativeFolders.Find("images").FullName, name);
            return File.Exists(path) ? path : File.Exists(path + ".png") ? path + ".png" : null;
        }
    }

    /// <summary>Macros: script files in the root's "macros" folder, kept in a user-set order.</summary>
    public static class NativeMacros
    {
        static readonly List<string> files_ = new List<string>();

        public static string Directory
        {
            get { return System.IO.Directory.CreateDirectory(NativeFolders.Find("macros").FullName).FullName; }
        }

        /// <summary>The macro files, after taking in the folder's new files and dropping gone ones.</summary>
        public static IList<string> Files()
        {
            files_.RemoveAll(f => !File.Exists(f));
            foreach (string f in System.IO.Directory.GetFiles(Directory).OrderBy(f => f, StringComparer.Ordinal))
                if (!files_.Contains(f))
                    files_.Add(f);
            return files_;
        }

        public static string Interpreter(string file)
        {
            return Path.GetExtension(file).ToLowerInvariant() == ".py" ? "Python3" : "";
        }

        public static void CopyIn(string file)
        {
            File.Copy(file, Path.Combine(Directory, Path.GetFileName(file)), true);
        }

        public static void Move(int from, int to)
        {
            IList<string> files = Files();
            string f = files[from];
            files.RemoveAt(from);
            files.Insert(Math.Min(to, files.Count), f);
        }

        public static bool New()
        {
            int n = 1;
            while (File.Exists(Path.Combine(Directory, "Macro" + n + ".py")))
                n++;
            File.WriteAllText(Path.Combine(Directory, "Macro" + n + ".py"), "");
            Files();
            return true;
        }

        /// <summary>Deletes the macro's file.</summary>
        public static bool Remove(int index)
        {
            IList<string> files = Files();
            if (index < 0 || index >= files.Count)
                return false;
            File.Delete(files[index]);
            files.RemoveAt(index);
            return true;
        }

        public static bool RemoveAll()
        {
            while (Files().Count > 0)
                Remove(0);
            return true;
        }

        /// <summary>Renaming asks the user for the new name: there is no such prompt in the stand-in.</summary>
        public static void Rename(int index) { }

        public static bool IsRunningScript()
        {
            string cmdRef = NativeCommands.ActiveRef();
            return cmdRef == "Run Script File" || cmdRef == "Run Script String";
        }

        /// <summary>No script interpreter runs in the stand-in: no hints, docs or messages to show.</summary>
        public static void RestartInterpreter() { }
        public static IEnumerable<string> Hints(string interpreter, string symbol) { return new string[0]; }
        public static string Docs(string interpreter, string dottedSymbol) { return ""; }
        public static void Message(string text) { Console.WriteLine(text); }
    }

    /// <summary>The host application: started from its clc binary with its registry values.</summary>
    public static class NativeHostApp
    {
        public static bool Running { get; private set; }
        public static bool StartupDone { get; private set; }

        public static unsafe void* Start(byte[] clcBinary, IDictionary<string, string> regValues)
        {
            if (regValues != null)
                foreach (var entry in regValues)
                    NativeRegistry.Add(entry.Key, entry.Value);
            Running = true;
            return NativeObject.Create<IntPtr>(clcBinary ?? new byte[0]);
        }

        /// <summary>The core's own startup, once the UI's window is up.</summary>
        public static void Startup()
        {
            StartupDone = true;
        }

        public static unsafe void Stop(void* app)
        {
            NativeObject.Free(app);
            Running = false;
            StartupDone = false;
        }
    }
}
