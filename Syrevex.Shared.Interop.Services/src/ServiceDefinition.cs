/*
 * Declares the service contracts for the UI layer: help, error reporting, the MRU list, context
 * menus, graphics layout, mouse and input modes, focus, the status bar, cursors and input-device
 * orientation. Most are interfaces with no behaviour of their own. Two classes hold unmanaged
 * pointers. ScriptCmd wraps a native script command: its constructor creates the command through
 * NativeCommands, execute runs it, and the finalizer frees it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{    
  public interface IHelpProvider
  {
    void DisplayHelp(string refName);
  }

  public enum AppErrorSeverity
  {
    Warning,
    Error,
    InternalError
  }

  public interface IAppErrorService
  {
    void Error(string message, AppErrorSeverity severity);
    void Error(string message);
  }

  //
  // EventProcessingService: lets the native side pump the UI's events
  //
  public interface IEventProcessingService
  {
  }

  /// <summary>A graphics view that can take the keyboard focus</summary>
  public interface IFocusable
  {
    void SetFocus();
  }

  //
  // MRUService
  //

  public interface IMRUService
  {
    /// <summary>
    /// MRU List 
    /// </summary>
    ObservableCollection<String> MRUList
    {
      get;
    }

    void Clear();

    /// <summary>
    /// Gets or Sets the max size of the MRU list
    /// </summary>
    int MaxItems
    {
      get;
      set;
    }
  };


  //
  // ContextMenuProvider
  //
  public interface IContextMenuProvider
  {
    void Activate(string name, List<string> cmdRefs, Point location);
    /// <summary>
    /// The overloads differ in what supplies the menu's content: an explicit list of command
    /// references, a toolbar name, or only the menu name.
    /// </summary>
    void Activate(string name, string toolbarName, Point location);
    void Activate(string name, Point location);
  }

  //
  // GfxLayoutService
  //
  public enum LayoutType
  {
    OneView,
    TwoVertical,
    TwoHorizontal,
    ThreeTop,
    ThreeBottom,
    ThreeLeft,
    ThreeRight,
    FourView
  }

  public interface IGfxLayoutService
  {
    void getControls(LayoutType layoutType, IList<Control> gfxList, IList<int> positionList);
  }

  //
  // GfxMouseEventService and related
  //
  public enum MouseButton
  {
    Left,
    Middle,
    Right
  }

  public interface IGfxMouseEventService
  {
    event MouseEventHandler OnMousePress;
    event MouseEventHandler OnMouseRelease;
    event MouseEventHandler OnMouseMove;
    event MouseEventHandler OnMouseWheel;

    void SetContextMenu(IGfxContextMenu menu, MouseButton button);
    IGfxContextMenu ContextMenu { get; }
  }
  public interface IGfxContextMenu
  {
    void Activate(object gfx, int x, int y);
  }

  public enum SpecialInputModes
  {
    None,
    LButtonPan,
    LButtonDownIsZoomIn,
    LButtonDownIsZoomOut,
    LButtonRotate
  }
  public delegate void onViewUpdate(object sender);

  /// <summary>
  /// This delegate takes no parameters, unlike the DataStore VoidDelegate, which takes a reference
  /// string. The two live in different namespaces, so their names do not clash.
  /// </summary>
  internal delegate void VoidDelegate();

  //
  // GfxInputModeService
  //
  public interface IGfxInputModeService
  {
    SpecialInputModes SpecialInputMode { get; set;}
  }

  /// <summary>Sets focus on various windows</summary>
  public interface IGfxFocusIdentifier
  {
    bool this[string name]
    {
      // Marshals the result as a single byte, so native callers see a one-byte boolean rather than
      // the default four-byte Win32 BOOL.
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      // The incoming value uses the same one-byte encoding as the getter.
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
  }

  //
  // Status Bar, etc
  //
  public interface StatusText
  {
    void setText(string value);
  }
  public interface ProgressBar
  {
    void setProgress(int percent);
    void clearProgress();
    void setProgressText(string str);
  }
  public interface IInfoBarRegistry
  {
    StatusText statusText { set; }
    ProgressBar progressBar { set; }
  }

  //
  // WindowsCursorProvider and related
  //
  public interface IWinformsCursorProvider
  {
    Cursor getWinFormCursor(string source);
  }

  //
  // TDInputDeviceService
  //
  public interface ITDInputDeviceService
  {
    void SetOrientation(IList<float> orientation);
  }

  public interface EventHandler
  {
    void processEvents();
  }

  //
  // commandlicenseTable
  //

  public class CommandLicenseTable
  {
    /// <summary>
    /// This is an unmanaged pointer that the garbage collector does not track, and it starts as
    /// null.
    /// </summary>
    unsafe private ICommandLicenseTable* licenseTable_ = null;
  };

  //
  // script
  //

  public delegate void CmdEvent(string cmdRef);
  public delegate void CmdStop(string cmdRef);

  public delegate void MacroCommandState(object sender, Enum state);

  public enum MacroState
  {
    Starting,
    Stopping      
  }

  public class ScriptCmd
  {    
    public event MacroCommandState ScriptCmdStateChanged;
    
    /// <summary>
    /// The native command handle is assigned in the constructor and released in the finalizer.
    /// </summary>
    unsafe private CppScriptCmd* cmd_;

    public unsafe ScriptCmd(string @ref, string file)
    {
      cmd_ = NativeCommands.CreateScriptCmd(file);
    }

    /// <summary>The stand-in core runs no interpreter, so the minimum Python version is not checked.</summary>
    public ScriptCmd(string name, string path, string minPyVersion) : this(name, path)
    {
    }

    /// <summary>
    /// Runs on the finalizer thread at some point after the object becomes unreachable, so the
    /// native command stays allocated until the garbage collector gets to it.
    /// </summary>
    unsafe ~ScriptCmd()
    {
      NativeCommands.FreeScriptCmd(cmd_);
    }

    /// <summary>
    /// Runs the native command created in the constructor, which is valid for as long as a
    /// reference to this object is held.
    /// </summary>
    public unsafe void execute()
    {
      NativeCommands.ExecuteScriptCmd(cmd_);
    }
  }
}
