/*
 * Keeps an in-memory, two-way map between files in one or more folders and the cases of type T
 * that a parser reads from them, and keeps that map current with file system watchers. Start
 * checks every folder, scans each one for matching files, then attaches a file watcher per folder
 * plus optional subdirectory and drive-root watchers. Watcher callbacks arrive on other threads
 * and take a shared lock before changing the maps, then raise CaseAdded or CaseDeleted while that
 * lock is still held. Stop detaches and disposes all watchers and empties both maps without
 * raising any events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syrevex.Utilities
{
    /// <summary>
    /// A case is keyed by its value, so T's equality decides whether two files hold the same case,
    /// and each case belongs to one file path at a time.
    /// </summary>
    public class LocalCaseManager<T>
    {
        /// <summary>
        /// Returns the live key collection rather than a copy, so it changes as watcher callbacks
        /// add and remove cases.
        /// </summary>
        public IEnumerable<T> Cases
        {
            get
            {
                return _CaseToFilePathLookup.Keys;
            }
        }

        /// <summary>
        /// Read at Start to set watcher recursion and to decide whether subdirectory watchers are
        /// created, and read again by every scan to choose the search depth, so changing it while
        /// running affects scans but not existing watchers.
        /// </summary>
        public bool IncludeSubdirectories
        {
            get
            {
                return _IncludeSubdirectories;
            }

            set
            {
                _IncludeSubdirectories = value;
            }
        }
        private bool _IncludeSubdirectories = false;

        /// <summary>
        /// When set, Start also watches each folder's drive root, so removing a watched folder that
        /// sits directly in that root prunes its cases.
        /// </summary>
        public bool IncludeRoot
        {
            get
            {
                return _IncludeRoot;
            }

            set
            {
                _IncludeRoot = value;
            }
        }
        private bool _IncludeRoot = false;

        /// <summary>
        /// Wildcard pattern passed to Directory.GetFiles and to each file watcher; the watchers
        /// take its value when Start runs.
        /// </summary>
        public string Filter
        {
            get
            {
                return _Filter;
            }
            set
            {
                _Filter = value;
            }
        }

        /// <summary>
        /// Turns a file path into a case; a false result means the file is ignored, and exceptions
        /// it throws are swallowed per file only during folder scans.
        /// </summary>
        public ICaseParser<T> Parser
        {
            get
            {
                return _Parser;
            }
            set
            {
                _Parser = value;
            }
        }

        public bool IsRunning
        {
            get
            {
                return _IsRunning;
            }
            private set
            {
                _IsRunning = value;
            }
        }
        private bool _IsRunning = false;

        /// <summary>
        /// The two maps mirror each other: every add or remove below updates both, so each path
        /// maps to one case and that case maps back to the same path.
        /// </summary>
        private Dictionary<string, T> _FilePathToCaseLookup = new Dictionary<string, T>();
        private Dictionary<T, string> _CaseToFilePathLookup = new Dictionary<T, string>();
        /// <summary>
        /// Guards both maps; Start's initial scan and every watcher callback take it.
        /// </summary>
        private readonly object _SyncRoot = new object();

        private List<FileSystemWatcher> _FileWatchers = new List<FileSystemWatcher>();
        private List<FileSystemWatcher> _DirectoryWatchers = new List<FileSystemWatcher>();
        private List<FileSystemWatcher> _RootWatchers = new List<FileSystemWatcher>();
        private List<DirectoryInfo> _WatchedDirectories = new List<DirectoryInfo>();

        private string _Filter = "*.*";
        private ICaseParser<T> _Parser = new DefaultCaseParser<T>();

        public event CaseEventHandler<T> CaseAdded;

        /// <summary>
        /// Called only while _SyncRoot is held, so subscribers run on the Start or watcher thread
        /// and other watcher callbacks wait until they return.
        /// </summary>
        private void NotifyCaseAdded(T Case)
        {
            if (this.CaseAdded != null)
            {
                CaseEventArgs<T> E = new CaseEventArgs<T>(Case);
                this.CaseAdded(this, E);
            }
        }

        public event CaseEventHandler<T> CaseDeleted;

        private void NotifyCaseDeleted(T Case)
        {
            if (this.CaseDeleted != null)
            {
                CaseEventArgs<T> E = new CaseEventArgs<T>(Case);
                this.CaseDeleted(this, E);
            }
        }

        public LocalCaseManager()
        {

        }

        public void Start(string FolderPath)
        {
            // An empty string is also rejected with ArgumentNullException, before the array
            // overload could report a missing directory.
            if (string.IsNullOrEmpty(FolderPath))
            {
                throw new ArgumentNullException("FolderPath");
            }

            Start(new[] { FolderPath });
        }

        public void Start(string[] FolderPaths)
        {
            // Restarting first clears the maps and disposes the previous watchers, so a failed
            // check below leaves the manager stopped.
            if (IsRunning)
            {
                Stop();
            }

            if (FolderPaths == null || FolderPaths.Length == 0)
            {
                throw new ArgumentNullException("FolderPaths");
            }

            // All folders are checked before anything is added, so one missing folder throws
            // DirectoryNotFoundException with no scan done and no watcher created.
            foreach (string FolderPath in FolderPaths)
            {
                if (!Directory.Exists(FolderPath))
                {
                    throw new DirectoryNotFoundException();
                }
            }

            foreach (string FolderPath in FolderPaths)
            {
                this._WatchedDirectories.Add(new DirectoryInfo(FolderPath));

                // The initial scan reads with refresh on, so a case already held by another file
                // moves to the file found here without an event.
                lock (_SyncRoot)
                {
                    FindAndAddNewCasesToCaseList(FolderPath);
                }

                FileSystemWatcher FileWatcher = new FileSystemWatcher(FolderPath);
                // Size turns content rewrites into Changed events and FileName covers creation,
                // deletion and renaming; the watcher recurses when IncludeSubdirectories is set.
                FileWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.FileName;
                FileWatcher.Filter = this.Filter;
                FileWatcher.IncludeSubdirectories = this.IncludeSubdirectories;
                FileWatcher.Changed += OnFileChanged;
                FileWatcher.Renamed += OnFileChanged;
                FileWatcher.Created += OnFileChanged;
                FileWatcher.Deleted += OnFileChanged;
                FileWatcher.EnableRaisingEvents = true;
                this._FileWatchers.Add(FileWatcher);

                if (IncludeSubdirectories)
                {
                    // Reacts to folder-level events by pruning missing files and scanning any
                    // folder that now exists at the event path.
                    FileSystemWatcher DirectoryWatcher = new FileSystemWatcher(FolderPath);
                    DirectoryWatcher.NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.FileName; // for renames/deletes
                    DirectoryWatcher.IncludeSubdirectories = this.IncludeSubdirectories;
                    DirectoryWatcher.Changed += OnSubdirectoryChanged;
                    DirectoryWatcher.Renamed += OnSubdirectoryChanged;
                    DirectoryWatcher.Created += OnSubdirectoryChanged;
                    DirectoryWatcher.Deleted += OnSubdirectoryChanged;
                    DirectoryWatcher.EnableRaisingEvents = true;
                    this._DirectoryWatchers.Add(DirectoryWatcher);
                }

                if (IncludeRoot)
                {
                    // GetDirectoryRoot yields the root, for example C:\ for C:\Cases\Open, and
                    // that root is watched only for directory names, one level deep.
                    string RootFolderPath = Directory.GetDirectoryRoot(FolderPath);
                    FileSystemWatcher RootWatcher = new FileSystemWatcher(RootFolderPath);
                    RootWatcher.NotifyFilter = NotifyFilters.DirectoryName; // only interested in directory changes
                    RootWatcher.IncludeSubdirectories = false; // don't recurse
                    RootWatcher.Changed += OnRootChanged;
                    RootWatcher.Renamed += OnRootChanged;
                    RootWatcher.Created += OnRootChanged;
                    RootWatcher.Deleted += OnRootChanged;
                    RootWatcher.EnableRaisingEvents = true;
                    this._RootWatchers.Add(RootWatcher);
                }
            }

            this.IsRunning = true;
        }

        public void Stop()
        {
            if (!IsRunning)
            {
                return;
            }

            // The maps are emptied without raising CaseDeleted, so subscribers get no deletion
            // events for the cases held at this point.
            this._FilePathToCaseLookup.Clear();
            this._CaseToFilePathLookup.Clear();

            // Each watcher group is unhooked from its own handler and disposed, then its list is
            // cleared.
            foreach (FileSystemWatcher Watcher in this._FileWatchers)
            {
                if (Watcher != null)
                {
                    Watcher.Changed -= OnFileChanged;
                    Watcher.Renamed -= OnFileChanged;
                    Watcher.Created -= OnFileChanged;
                    Watcher.Deleted -= OnFileChanged;
                    Watcher.Dispose();
                }
            }
            this._FileWatchers.Clear();
            
            foreach (FileSystemWatcher Watcher in this._DirectoryWatchers)
            {
                if (Watcher != null)
                {
                    Watcher.Changed -= OnSubdirectoryChanged;
                    Watcher.Renamed -= OnSubdirectoryChanged;
                    Watcher.Created -= OnSubdirectoryChanged;
                    Watcher.Deleted -= OnSubdirectoryChanged;
                    Watcher.Dispose();
                }
            }
            this._DirectoryWatchers.Clear();

            foreach (FileSystemWatcher Watcher in this._RootWatchers)
            {
                if (Watcher != null)
                {
                    Watcher.Changed -= OnRootChanged;
                    Watcher.Renamed -= OnRootChanged;
                    Watcher.Created -= OnRootChanged;
                    Watcher.Deleted -= OnRootChanged;
                    Watcher.Dispose();
                }
            }
            this._RootWatchers.Clear();

            this.IsRunning = false;
        }

        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            string Path = e.FullPath;

            lock (_SyncRoot)
            {
                // Created adds without refresh, so a file whose case is already held elsewhere is
                // ignored; Changed re-reads with refresh, which replaces the file's case if the
                // parsed value differs and otherwise moves the case to this path.
                switch (e.ChangeType)
                {
                    case WatcherChangeTypes.Created:
                        {
                            AddToCaseList(Path);
                            break;
                        }
                    case WatcherChangeTypes.Changed:
                        {
                            AddToCaseList(Path, true);
                            break;
                        }
                    case WatcherChangeTypes.Deleted:
                        {
                            // Deletion is handled by checking every known path against the disk
                            // rather than removing e.FullPath alone, which also drops any other
                            // known file no longer on disk.
                            FindAndRemoveDeletedCasesFromCaseList();
                            break;
                        }
                    case WatcherChangeTypes.Renamed:
                        {
                            // Renamed also comes when only the old name matches Filter: the filtered scan
                            // moves a case to its new name first, then the old path is dropped.
                            string Folder = System.IO.Path.GetDirectoryName(Path);
                            if (Directory.Exists(Folder))
                            {
                                FindAndAddNewCasesToCaseList(Folder);
                            }
                            FindAndRemoveDeletedCasesFromCaseList();
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Because the filter includes FileName, file events arrive here too; for those the path is
        /// not a directory, so only the prune step runs.
        /// </summary>
        private void OnSubdirectoryChanged(object sender, FileSystemEventArgs e)
        {
            string Path = e.FullPath;
            lock (_SyncRoot)
            {
                FindAndRemoveDeletedCasesFromCaseList();

                // A created or renamed-to folder exists and is scanned with the current Filter and
                // depth; a deleted one does not, so pruning alone covers it.
                if (Directory.Exists(Path))
                {
                    FindAndAddNewCasesToCaseList(Path);
                }
            }
        }

        private void OnRootChanged(object sender, FileSystemEventArgs e)
        {
            string Path = e.FullPath;
            // IsWatched needs an exact full-path match, so only events that name a watched folder
            // itself cause a prune.
            if (IsWatched(Path))
            {
                lock (_SyncRoot)
                {
                    FindAndRemoveDeletedCasesFromCaseList();
                }
            }
        }

        /// <summary>
        /// Example: a.txt holds X; if it is re-read as Y, X is removed with CaseDeleted and Y is
        /// added with CaseAdded. If b.txt also parses to Y, it is ignored without refresh; with
        /// refresh, Y moves to b.txt and a.txt leaves the path map with no event.
        /// </summary>
        private void AddToCaseList(string FilePath, bool RefreshIfAlreadyExists = false)
        {
            T Case = default(T);
            // A false return leaves both maps untouched, so a file that stops parsing keeps its
            // previous case.
            if (Parser.Read(FilePath, out Case))
            {
                T OldCase;
                if (_FilePathToCaseLookup.TryGetValue(FilePath, out OldCase) && !EqualityComparer<T>.Default.Equals(OldCase, Case))
                {
                    _CaseToFilePathLookup.Remove(OldCase);
                    _FilePathToCaseLookup.Remove(FilePath);
                    NotifyCaseDeleted(OldCase);
                }

                if (!this.Cases.Contains(Case))
                {
                    _FilePathToCaseLookup.Add(FilePath, Case);
                    _CaseToFilePathLookup.Add(Case, FilePath);
                    NotifyCaseAdded(Case);
                }
                else if (RefreshIfAlreadyExists)
                {
                    string OldFilePath = _CaseToFilePathLookup[Case];
                    if (OldFilePath != FilePath)
                    {
                        _CaseToFilePathLookup[Case] = FilePath;
                        _FilePathToCaseLookup.Remove(OldFilePath);
                        _FilePathToCaseLookup.Add(FilePath, Case);
                    }
                }
            }
        }

        private void FindAndAddNewCasesToCaseList()
        {
            foreach (DirectoryInfo WatchedDirectory in _WatchedDirectories)
            {
                string FolderPath = WatchedDirectory.FullName;
                FindAndAddNewCasesToCaseList(FolderPath);
            }
        }

        private void FindAndAddNewCasesToCaseList(string FolderPath)
        {
            SearchOption SearchOptionResult = IncludeSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            // Errors from GetFiles itself, such as an inaccessible folder, are outside the try and
            // reach the caller.
            foreach (string FilePath in Directory.GetFiles(FolderPath, Filter, SearchOptionResult))
            {
                try
                {
                    AddToCaseList(FilePath, true);
                }
                catch (Exception) // protect against folders riddled with invalid files
                {
                }
            }
        }

        private void FindAndRemoveDeletedCasesFromCaseList()
        {
            List<string> DeletedFilePaths = new List<string>();
            // Paths are collected first because removing from a Dictionary while enumerating its
            // keys throws InvalidOperationException.
            foreach (string FilePath in _FilePathToCaseLookup.Keys)
            {
                if (!File.Exists(FilePath))
                {
                    DeletedFilePaths.Add(FilePath);
                }
            }

            foreach (string FilePath in DeletedFilePaths)
            {
                T Case = _FilePathToCaseLookup[FilePath];
                _CaseToFilePathLookup.Remove(Case);
                _FilePathToCaseLookup.Remove(FilePath);
                NotifyCaseDeleted(Case);
            }
        }

        private bool IsWatched(string FolderPath)
        {
            foreach (DirectoryInfo WatchedDirectory in this._WatchedDirectories)
            {
                // FullName resolves the path to absolute form, but the comparison is an exact,
                // case-sensitive string match, so different casing or a trailing separator makes
                // it fail.
                DirectoryInfo Directory = new DirectoryInfo(FolderPath);
                if (Directory.FullName == WatchedDirectory.FullName)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
