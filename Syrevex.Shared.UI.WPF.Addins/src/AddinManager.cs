/*
 * Keeps a live set of add-ins, one per file with a supported extension, found under one or more
 * watched folders, and mirrors each loaded add-in as ribbon tabs, groups and buttons. Start scans
 * every folder recursively, feeds each file through ModifyList, and then attaches a
 * FileSystemWatcher. Watcher events are moved onto the WPF dispatcher and mapped to add, edit or
 * remove actions. FilePathToAddinLookup is the shared state: ModifyList updates it, and GenerateUI
 * and RemoveUI build or tear down the UI for each entry. Errors are not thrown to callers; the
 * last one is kept in ErrorMessage.
 */
namespace Syrevex.Shared.UI.WPF.Addins {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Windows;
  using System.Windows.Media.Imaging;
  using System.Windows.Threading;
  using System.Reflection;

  using Syrevex.Api.V3.Extensibility;
  using Syrevex.Shared.Interop.Services;
  using Syrevex.Shared.Interop.Services.DataStore;
  using Syrevex.Shared.Core;
  using Syrevex.Shared.UI.WPF.GuiInterfaces;
  using Syrevex.Utilities;
  using ComponentServices = Syrevex.Shared.Core.ComponentServices;

  public enum AddinTypes {
    Scripting,
    Assembly,
    Unknown
  }

  public class AddinManager {

    static private AddinManager _Inst;


    /// <summary>
    /// Keyed by the full path from FileSystem.GetNormalPath, so the scan in Start and the watcher
    /// events agree on keys for the same file.
    /// </summary>
    private Dictionary<string, Addin> FilePathToAddinLookup = new Dictionary<string, Addin>();
    /// <summary>
    /// Keyed by the folder path exactly as given to Start; passing the same folder twice makes
    /// Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, FileSystemWatcher> FolderPathToWatcherLookup = new Dictionary<string, FileSystemWatcher>();
    /// <summary>
    /// Shared tab used by add-ins without a custom UI and by custom tab definitions that have no
    /// name.
    /// </summary>
    private IGuiTab AddinTab;
    /// <summary>
    /// Its value is watched by script buttons, which are disabled while it equals 1.
    /// </summary>
    private IntItem CommandSens;

    public readonly string[] SupportedExtensions = new string[] { "geopx" };
    public readonly string Separator = "|";

    private List<string> _FolderPaths = new List<string>();
    private enum AddinActions {
      Add,
      Edit,
      Remove
    };

    /// <summary>
    /// Creates one shared instance on first call and returns that same instance afterwards.
    /// </summary>
    static public AddinManager GetInstance() {
      if(_Inst == null) {
        _Inst = new AddinManager();
      }
      return _Inst;
    }

    public AddinManager() {
      IsRunning = false;
      ErrorMessage = string.Empty;
    }

    public string Filter {
      get;
      private set;
    }

    /// <summary>
    /// Builds a new list on every read, so a caller's copy does not change when add-ins are later
    /// added or removed.
    /// </summary>
    public IList<Addin> Addins {
      get {
        return FilePathToAddinLookup.Values.ToList();
      }
    }

    public bool HasAddins {
      get {
        return Addins != null && Addins.Count > 0;
      }
    }

    public bool IsRunning {
      get;
      private set;
    }

    public string[] FolderPaths {
      get {
        return _FolderPaths.ToArray();
      }
    }

    /// <summary>
    /// Only records the path; Start() reads this list when it runs.
    /// </summary>
    public void AddFolderPath(string FolderPath) {
      string Normalized = FileSystem.GetNormalPath(FolderPath);
      _FolderPaths.Add(Normalized);
    }

    public ISynchronizeInvoke SynchronizingObject {
      get;
      set;
    }

    public string ErrorMessage {
      get;
      private set;
    }

    /// <summary>
    /// An empty array throws the same ArgumentNullException as null. If a folder can't be created,
    /// the method returns early: later folders are skipped, and IsRunning stays false.
    /// </summary>
    public void Start(string[] FolderPaths) {
      if(FolderPaths == null || FolderPaths.Length == 0) {
        throw new ArgumentNullException("FolderPaths");
      }

      AddinTab = ComponentServices.Svc<IGuiTab>.Value;
      AddinTab.Name = "Addins";
      AddinTab.Text = "Addins";

      // Built again on every Start, so script buttons created after this attach to the new item.
      CommandSens = new IntItem("Command/In a Command");
      Filter = string.Empty;
      // With the single extension "geopx", the loop yields "*.geopx|", and the trim leaves
      // "*.geopx".
      foreach(string Ext in SupportedExtensions) {
        Filter = Filter + "*." + Ext + Separator;
      }
      Filter = Filter.TrimEnd(Separator.ToCharArray());

      foreach(string FolderPath in FolderPaths) {
        if(!Directory.Exists(FolderPath)) {
          try {
            Directory.CreateDirectory(FolderPath);
          }
          catch(Exception) {
            ErrorMessage = "Could not create directory: " + FolderPath;
            return;
          }
        }

        // A file that fails to load only sets ErrorMessage; the scan goes on, so one bad add-in
        // does not stop the others.
        foreach(string File in Directory.GetFiles(FolderPath, Filter, SearchOption.AllDirectories)) {
          try {
            string NormalPath = FileSystem.GetNormalPath(File);
            ModifyList(NormalPath, AddinActions.Add);
          }
          catch(Exception) {
            ErrorMessage = "Could not load addin: " + File;
          }
        }

        FileSystemWatcher Watcher = new FileSystemWatcher(FolderPath);
        // Size is included so that rewriting a file's contents raises Changed, which ModifyList
        // handles as an edit.
        Watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size;
        Watcher.IncludeSubdirectories = true;

        Watcher.Changed += HandleFileChanged;
        Watcher.Created += HandleFileChanged;
        Watcher.Deleted += HandleFileChanged;

        Watcher.EnableRaisingEvents = true;

        FolderPathToWatcherLookup.Add(FolderPath, Watcher);
      }
      IsRunning = true;
    }

    public void Start() {
      this.Start(FolderPaths);
    }

    /// <summary>
    /// Only the watchers are released. Loaded add-ins, their UI and IsRunning are left as they are.
    /// </summary>
    public void Stop() {
      foreach(var Watcher in FolderPathToWatcherLookup.Values) {
        if(Watcher != null) {
          Watcher.Changed -= HandleFileChanged;
          Watcher.Created -= HandleFileChanged;
          Watcher.Deleted -= HandleFileChanged;
          Watcher.Dispose();
        }
      }
      FolderPathToWatcherLookup.Clear();
    }

    /// <summary>
    /// Watcher events come from a worker thread. Posting them to the application dispatcher at Send
    /// priority makes the dictionary and ribbon updates run on the UI thread.
    /// </summary>
    private void HandleFileChanged(object sender, FileSystemEventArgs e) {
      Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new FileSystemEventHandler(OnFileChanged), sender, e);
    }

    /// <summary>
    /// Created, Changed and Deleted are mapped to Add, Edit and Remove; other change types fall
    /// through the switch. An error on one file is stored in ErrorMessage, and the rest are still
    /// processed.
    /// </summary>
    private void OnFileChanged(object sender, FileSystemEventArgs e) {
      string[] Relevant = null;
      if(!FindRelevantFiles(e.FullPath, out Relevant)) {
        return;
      }
      foreach(string File in Relevant) {
        string NormalPath = FileSystem.GetNormalPath(File);
        try {
          switch(e.ChangeType) {
            case WatcherChangeTypes.Created:
              ModifyList(NormalPath, AddinActions.Add);
              break;
            case WatcherChangeTypes.Changed:
              ModifyList(NormalPath, AddinActions.Edit);
              break;
            case WatcherChangeTypes.Deleted:
              ModifyList(NormalPath, AddinActions.Remove);
              break;
          }
        }
        catch(Exception Ex) {
          ErrorMessage = Ex.ToString();
        }
      }
    }

    /// <summary>
    /// Add uses Dictionary.Add, so a path already present throws; Edit and Remove use the indexer,
    /// so an unknown path throws KeyNotFoundException. Callers catch both. An add-in whose Connect
    /// returns false is still kept in the lookup after Disconnect, which lets a later Edit or
    /// Remove find it.
    /// </summary>
    private void ModifyList(string NormalPath, AddinActions Action) {
      switch(Action) {
        case AddinActions.Add: {
            Addin Added = Addin.Parse(NormalPath);
            FilePathToAddinLookup.Add(NormalPath, Added);
            if(Added.Connect()) {
              GenerateUI(Added);
              return;
            }
            Added.Disconnect();
            return;
          }
        case AddinActions.Edit: {
            Addin Old = FilePathToAddinLookup[NormalPath];
            // The old UI is removed before Disconnect, while the old add-in still reports its
            // definitions and loaded state.
            RemoveUI(Old);
            Old.Disconnect();
            Addin Updated = Addin.Parse(NormalPath);
            FilePathToAddinLookup[NormalPath] = Updated;
            if(Updated.Connect()) {
              GenerateUI(Updated);
              return;
            }
            Updated.Disconnect();
            return;
          }
        case AddinActions.Remove: {
            Addin Removed = FilePathToAddinLookup[NormalPath];
            FilePathToAddinLookup.Remove(NormalPath);
            RemoveUI(Removed);
            Removed.Disconnect();
            return;
          }
        default:
          return;
      }
    }

    /// <summary>
    /// Existing tabs and groups are looked up by name and reused, so several add-ins can share one.
    /// New ones are attached only if the ribbon or tab does not already hold that name. An add-in
    /// without a custom UI gets one group, named after its definition, on AddinTab.
    /// </summary>
    private void GenerateUI(Addin Addin) {
      if(!Addin.IsLoaded) {
        return;
      }
      IGuiRibbon Ribbon = ComponentServices.Svc<IGuiRibbon>.Value;
      if(Addin.HasCustomUI) {
        foreach(GEOPXTab TabDef in Addin.CustomUI.Tabs) {
          // A tab definition without a name places its groups on the shared AddinTab instead of a
          // named tab.
          IGuiTab Tab = !string.IsNullOrEmpty(TabDef.Name) ? Ribbon.Tab(TabDef.Name) : AddinTab;
          if(Tab == null) {
            Tab = ComponentServices.Svc<IGuiTab>.Value;
            Tab.Name = TabDef.Name;
            string TabText = !string.IsNullOrEmpty(TabDef.Text) ? TabDef.Text : TabDef.Name;
            Tab.Text = TabText;
          }
          foreach(GEOPXControl GroupDef in TabDef.Items) {
            IGuiTabGroup Group = Tab.Group(GroupDef.Name);
            if(Group == null) {
              Group = ComponentServices.Svc<IGuiTabGroup>.Value;
              // An unnamed group definition falls back to the add-in's name; RemoveUI relies on
              // the same fallback to find the group again.
              string GroupName = !string.IsNullOrEmpty(GroupDef.Name) ? GroupDef.Name : Addin.Name;
              Group.Name = GroupName;
              Group.Text = !string.IsNullOrEmpty(GroupDef.Text) ? GroupDef.Text : GroupName;
            }
            foreach(GEOPXControl ButtonDef in GroupDef.Items) {
              IGuiControl Button = GenerateUIButton(Addin, ButtonDef);
              Group.AddControl(Button);
            }
            if(Tab.Group(Group.Name) == null) {
              Tab.AddGroup(Group);
            }
          }
          if(Ribbon.Tab(Tab.Name) == null) {
            Ribbon.AddTab(Tab);
          }
        }
      }
      else {
        GEOPXControl Definition = Addin.Definition;
        IGuiTabGroup Group = ComponentServices.Svc<IGuiTabGroup>.Value;
        Group.Name = Definition.Name;
        Group.Text = !string.IsNullOrEmpty(Definition.Text) ? Definition.Text : Definition.Name;
        IGuiControl Button = GenerateUIButton(Addin, Definition);
        Group.AddControl(Button);
        AddinTab.AddGroup(Group);
        if(Ribbon.Tab(AddinTab.Name) == null) {
          Ribbon.AddTab(AddinTab);
        }
      }
    }

    /// <summary>
    /// A definition with child items becomes a "ButtonStack" menu, and each child is built through
    /// this same method. A named command, when the add-in resolves it, overrides the text and image
    /// given in the definition. Image and script paths are resolved against the add-in's folder.
    /// </summary>
    private IGuiButton GenerateUIButton(Addin Addin, GEOPXControl Control) {
      IGuiMenu Menu = null;
      IGuiButton GuiButton = null;
      if(Control.HasItems) {
        Menu = ComponentServices.Svc<IGuiMenu>.Value;
        Menu.ButtonType = "ButtonStack";
        GuiButton = Menu;
      }
      else {
        GuiButton = ComponentServices.Svc<IGuiButton>.Value;
      }
      GuiButton.Name = Control.Name;
      GuiButton.Text = !string.IsNullOrEmpty(Control.Text) ? Control.Text : Control.Name;

      string ImagePath = FileSystem.GetNormalPath(Addin.FolderPath, Control.Image);
      // A missing or unreadable image is only logged, and the button is still built without it.
      if(FileSystem.Exists(ImagePath)) {
        try {
          GuiButton.Image = LoadImageNoLock(ImagePath);
        }
        catch(Exception Ex) {
          Console.WriteLine("Could not load file: " + ImagePath + " " + Ex.ToString());
        }
      }

      if(!string.IsNullOrEmpty(Control.Command)) {
        IExtensibleCommand Cmd = null;
        if(Addin.TryGetCommand(Control.Command, out Cmd)) {
          GuiButton.Text = Cmd.Text;
          if(Cmd.Image != null) {
            GuiButton.Image = LoadImageNoLock(Cmd.Image);
          }
          GuiButton.OnClicked += (Sender, Args) => {
            Cmd.Execute();
          };
        }
      }
      else if(!string.IsNullOrEmpty(Control.Script)) {
        string ScriptPath = FileSystem.GetNormalPath(Addin.FolderPath, Control.Script);
        ScriptCmd Cmd = new ScriptCmd(Control.Name, ScriptPath, Control.MinPyVersion);
        // Each script button adds its own handler to CommandSens. Every time the value becomes 1
        // the button is disabled, and any other value enables it again.
        CommandSens.OnValueChanged += (Ref, Value) => {
          bool InCommand = Value == 1;
          GuiButton.IsEnabled = !InCommand;
        };
        GuiButton.OnClicked += (Sender, Args) => {
          if(Cmd != null) {
            Cmd.execute();
          }
        };
      }

      GuiButton.Size = ToControlSize(Control.Size);

      foreach(GEOPXControl Item in Control.Items) {
        IGuiButton Child = GenerateUIButton(Addin, Item);
        Menu.AddControl(Child);
      }
      return GuiButton;
    }

    /// <summary>
    /// Removes controls by name, then drops a group once it has no controls and a tab once it has
    /// no groups. This mirrors GenerateUI, so items shared with other add-ins stay while anything
    /// still uses them.
    /// </summary>
    private void RemoveUI(Addin Addin) {
      if(!Addin.IsLoaded) {
        return;
      }
      IGuiRibbon Ribbon = ComponentServices.Svc<IGuiRibbon>.Value;
      if(Addin.HasCustomUI) {
        foreach(GEOPXControl TabDef in Addin.CustomUI.Tabs) {
          IGuiTab Tab = !string.IsNullOrEmpty(TabDef.Name) ? Ribbon.Tab(TabDef.Name) : AddinTab;
          if(Tab == null) {
            Tab = ComponentServices.Svc<IGuiTab>.Value;
            Tab.Name = TabDef.Name;
            Tab.Text = TabDef.Text;
          }
          foreach(GEOPXControl GroupDef in TabDef.Items) {
            string GroupName = !string.IsNullOrEmpty(GroupDef.Name) ? GroupDef.Name : Addin.Name;
            IGuiTabGroup Group = Tab.Group(GroupName);
            foreach(GEOPXControl ButtonDef in GroupDef.Items) {
              if(Group.GuiControl(ButtonDef.Name) != null) {
                Group.RemoveControl(ButtonDef.Name);
              }
            }
            if(Group.Controls.Count == 0) {
              Tab.RemoveGroup(Group);
            }
          }
          if(Tab.Groups.Count == 0) {
            Ribbon.RemoveTab(Tab);
          }
        }
      }
      else {
        GEOPXControl Definition = Addin.Definition;
        AddinTab.RemoveGroup(Definition.Name);
        if(AddinTab.Groups.Count == 0) {
          Ribbon.RemoveTab(AddinTab.Name);
        }
      }
    }

    /// <summary>
    /// The image is encoded as PNG into memory and decoded again to produce a WPF frame. Freeze
    /// makes the frame read-only so it can be used from other threads.
    /// </summary>
    private BitmapSource LoadImageNoLock(System.Drawing.Image Img) {
      MemoryStream Stream = new MemoryStream();
      Img.Save(Stream, System.Drawing.Imaging.ImageFormat.Png);
      Stream.Position = 0;
      BitmapFrame Frame = new PngBitmapDecoder(Stream, BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.None).Frames[0];
      Frame.Freeze();
      return Frame;
    }

    /// <summary>
    /// Reads the whole file into memory before decoding, so the file is not held open afterwards.
    /// The data must decode as PNG.
    /// </summary>
    private BitmapSource LoadImageNoLock(string Source) {
      if(!FileSystem.Exists(Source)) {
        throw new ArgumentException("File " + Source + " does not exist.");
      }
      BitmapFrame Frame = new PngBitmapDecoder(new MemoryStream(File.ReadAllBytes(Source)), BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.None).Frames[0];
      Frame.Freeze();
      return Frame;
    }

    /// <summary>
    /// Any size value not listed here falls back to Large.
    /// </summary>
    private ControlSize ToControlSize(GEOPXSize Size) {
      ControlSize Result = ControlSize.Large;
      switch(Size) {
        case GEOPXSize.Large:
          Result = ControlSize.Large;
          break;
        case GEOPXSize.Medium:
          Result = ControlSize.Medium;
          break;
        case GEOPXSize.Small:
          Result = ControlSize.Small;
          break;
        default:
          Result = ControlSize.Large;
          break;
      }
      return Result;
    }

    /// <summary>
    /// Returns false when no file applies or an error occurs, and puts the exception text in
    /// ErrorMessage. An existing folder yields its top-level matching files. A folder that no
    /// longer exists yields every tracked add-in whose file is gone, so all of them get removed. A
    /// file is returned only if its extension matches, ignoring case: "A.GEOPX" matches "geopx".
    /// </summary>
    private bool FindRelevantFiles(string Source, out string[] Relevant) {
      bool Found = false;
      Relevant = null;
      try {
        if(FileSystem.IsFolder(Source)) {
          if(FileSystem.Exists(Source)) {
            Relevant = Directory.GetFiles(Source, Filter);
          }
          else {
            List<string> Missing = new List<string>();
            foreach(string Key in FilePathToAddinLookup.Keys) {
              if(!FileSystem.Exists(Key)) {
                Missing.Add(Key);
              }
            }
            Relevant = Missing.ToArray();
          }
        }
        else {
          string Ext = Path.GetExtension(Source).TrimStart('.');
          foreach(string Supported in SupportedExtensions) {
            if(Ext.Equals(Supported, StringComparison.OrdinalIgnoreCase)) {
              Relevant = new string[] { Source };
            }
          }
        }
        Found = Relevant != null && Relevant.Length != 0;
      }
      catch(Exception Ex) {
        ErrorMessage = Ex.ToString();
      }
      return Found;
    }
  }
}
