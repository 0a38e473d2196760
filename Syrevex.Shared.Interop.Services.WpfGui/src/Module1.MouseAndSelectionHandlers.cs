/*
 * Keeps managed objects reachable from native memory: mouse, item, open-state and selection
 * handler delegates, a mouse action collection, mouse theme data and a StackPanel. Each object
 * sits behind a GCHandle whose IntPtr is stored in the first 8 bytes of a native slot. The slot is
 * the only state these methods share. Alloc writes a fresh handle into it, Set replaces the
 * handle's target, Read and Peek cast the target back, and Free releases the handle and zeroes the
 * slot, so calls must run Alloc first and Free last. The rest registers empty teardown methods
 * with _atexit_m and supplies small helpers for native strings, buffers, exception pointers and
 * wide-char allocation.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Xml.Serialization;

internal partial class Module1
{
    /// <summary>
    /// Reads the slot's first 8 bytes as the IntPtr of a GCHandle made by AllocClickedHandle, turns
    /// it back into a GCHandle and casts its Target to the clicked-handler delegate type. A target
    /// still null from Alloc comes back as null. A target of another type throws
    /// InvalidCastException. A zeroed slot, as FreeClickedHandle leaves it, makes the GCHandle
    /// conversion throw InvalidOperationException.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonClickedHandler.delegate_proxy_type ReadClickedDelegate(ClickedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        // The explicit conversion is GCHandle.FromIntPtr, which wraps the existing handle value
        // and allocates no new handle, so nothing here needs freeing.
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonClickedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Runs the same steps as ReadClickedDelegate, line for line, so the two are interchangeable;
    /// neither changes the slot or the handle's target.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonClickedHandler.delegate_proxy_type PeekClickedDelegate(ClickedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonClickedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place, so the slot keeps the same handle value
    /// and any holder of that value sees the new delegate. The slot must hold a live handle from
    /// AllocClickedHandle. Self is returned so calls can be chained, e.g. Set(Alloc(p), d).
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ClickedHandlerHandle* SetClickedDelegate(ClickedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonClickedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        // Setting Target on the local GCHandle copy is enough, because GCHandle is a struct that
        // only wraps the handle value; the target itself lives in the runtime's handle table.
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Releases the handle, then writes 0 into the slot. A later Read, Set or a second Free on that
    /// slot then fails in the GCHandle conversion with InvalidOperationException instead of
    /// reaching a released handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeClickedHandle(ClickedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        // Free has to come before the slot is cleared, because the slot is the only place the
        // handle value is kept.
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Creates a GCHandle with a null target and stores its IntPtr in the slot as a 64-bit value,
    /// overwriting whatever was there without freeing it. The slot's life is: Alloc, Set(d), then
    /// Read returns d, and finally Free leaves the slot at 0.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ClickedHandlerHandle* AllocClickedHandle(ClickedHandlerHandle* self)
    {
        // GCHandle.Alloc with one argument makes a Normal handle, which keeps a non-null target
        // from being collected but does not pin it.
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The pressed-handler slot follows the clicked-handler pattern with the
    /// WpfMouseButtonPressedHandler delegate type: Read and Peek are identical casts of the target,
    /// and they return null until SetPressedDelegate runs.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonPressedHandler.delegate_proxy_type ReadPressedDelegate(PressedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonPressedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonPressedHandler.delegate_proxy_type PeekPressedDelegate(PressedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonPressedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Changes only the handle's target; the slot value written by AllocPressedHandle stays as it
    /// is, and self is returned.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static PressedHandlerHandle* SetPressedDelegate(PressedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonPressedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the pressed-handler handle and zeroes the slot; it must run once per
    /// AllocPressedHandle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreePressedHandle(PressedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Overwrites the slot with a new null-target handle; an earlier live handle in the same slot
    /// must be freed first, or it stays allocated with no remaining reference to it.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static PressedHandlerHandle* AllocPressedHandle(PressedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The released-handler slot uses the same Alloc, Set, Read or Peek, Free sequence, typed to
    /// WpfMouseButtonReleasedHandler's delegate.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonReleasedHandler.delegate_proxy_type ReadReleasedDelegate(ReleasedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonReleasedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonReleasedHandler.delegate_proxy_type PeekReleasedDelegate(ReleasedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonReleasedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Swaps the delegate behind the released-handler handle without touching the slot value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ReleasedHandlerHandle* SetReleasedDelegate(ReleasedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMouseButtonReleasedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// After this, the slot reads as 0 and must be passed to AllocReleasedHandle again before any
    /// further Set or Read.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeReleasedHandle(ReleasedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ReleasedHandlerHandle* AllocReleasedHandle(ReleasedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The mouse-moved slot repeats the pattern for WpfMouseMovedHandler's delegate; a null target,
    /// from Alloc or from a Set with null, reads back as null.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseMovedHandler.delegate_proxy_type ReadMovedDelegate(MovedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseMovedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseMovedHandler.delegate_proxy_type PeekMovedDelegate(MovedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseMovedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Requires a slot filled by AllocMovedHandle; on a zeroed slot the GCHandle conversion throws
    /// before any target is set.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static MovedHandlerHandle* SetMovedDelegate(MovedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMouseMovedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the moved-handler handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeMovedHandle(MovedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static MovedHandlerHandle* AllocMovedHandle(MovedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The WpfMousePressedHandler slot is separate from the button-pressed slot above; each has its
    /// own handle and lifetime, and freeing one leaves the other alone.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMousePressedHandler.delegate_proxy_type ReadMousePressedDelegate(MousePressedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMousePressedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMousePressedHandler.delegate_proxy_type PeekMousePressedDelegate(MousePressedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMousePressedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Stores the mouse-pressed delegate as the handle's target; self is returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static MousePressedHandlerHandle* SetMousePressedDelegate(MousePressedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMousePressedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the mouse-pressed handle and zeroes the slot so it cannot be read as live.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeMousePressedHandle(MousePressedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static MousePressedHandlerHandle* AllocMousePressedHandle(MousePressedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The WpfMouseReleasedHandler slot follows the same sequence; Read and Peek return the same
    /// delegate instance each time.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseReleasedHandler.delegate_proxy_type ReadMouseReleasedDelegate(MouseReleasedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseReleasedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseReleasedHandler.delegate_proxy_type PeekMouseReleasedDelegate(MouseReleasedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseReleasedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the mouse-released delegate; the previous target becomes collectable once nothing
    /// else references it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static MouseReleasedHandlerHandle* SetMouseReleasedDelegate(MouseReleasedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMouseReleasedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot; this is the last call the slot may receive before a
    /// new Alloc.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeMouseReleasedHandle(MouseReleasedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static MouseReleasedHandlerHandle* AllocMouseReleasedHandle(MouseReleasedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The address of CleanupMouseThemeDlgStatic is taken as an unmanaged function pointer, so that
    /// method must stay static, parameterless and void to match delegate*&lt;void&gt;.
    /// </summary>
    internal unsafe static void RegisterMouseThemeDlgStaticCleanup()
    {
        // Schedules CleanupMouseThemeDlgStatic to run at process exit through _atexit_m.
        _atexit_m((delegate*<void>)(&CleanupMouseThemeDlgStatic));
    }

    /// <summary>
    /// Has an empty body, so the exit-time call registered above returns at once.
    /// </summary>
    internal static void CleanupMouseThemeDlgStatic()
    {
    }

    internal static void InitMouseThemeDlgStatics()
    {
    }

    /// <summary>
    /// Takes the native block pointer but neither reads nor frees the memory behind it;
    /// ReleaseMouseThemeDlg below is likewise empty.
    /// </summary>
    internal unsafe static void ReleaseNativeBlock40V(NativeBlock40V* self)
    {
    }

    internal unsafe static void ReleaseMouseThemeDlg(IGuiMouseThemeDlg* self)
    {
    }

    /// <summary>
    /// Every dialog event is forwarded to HandleMouseThemeDlgEvent for this dialog; sender and event
    /// data are not passed on.
    /// </summary>
    internal unsafe static void OnMouseThemeDlgEvent(Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg* self, object sender, EventArgs e)
    {
        // self must be the dialog this handler is bound to, since it is the only value
        // HandleMouseThemeDlgEvent receives.
        HandleMouseThemeDlgEvent(self);
    }

    /// <summary>
    /// Returns the ObservableCollection the MouseActions slot keeps alive. Each call returns the
    /// same instance, so edits made through one caller are seen by every other holder of the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.MouseAction> ReadMouseActions(MouseActionsHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.MouseAction>)gCHandle.Target;
    }

    /// <summary>
    /// Identical to ReadMouseActions, down to the cast.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.MouseAction> PeekMouseActions(MouseActionsHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.MouseAction>)gCHandle.Target;
    }

    /// <summary>
    /// Frees the collection's handle and zeroes the slot; the collection stays alive only if
    /// something else still references it.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeMouseActions(MouseActionsHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Unlike the handler slots, this one is created with its object already as the target, so
    /// ReadMouseActions works right after this call. A null t gives a handle whose Read returns
    /// null.
    /// </summary>
    internal unsafe static MouseActionsHandle* AllocMouseActions(MouseActionsHandle* self, ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.MouseAction> t)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(t);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// Returns the MouseThemeDlg.Data object held by the slot; it throws InvalidCastException if
    /// the target has another type.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.Data ReadThemeData(MouseThemeDataHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.Data)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.Data PeekThemeData(MouseThemeDataHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.Data)gCHandle.Target;
    }

    /// <summary>
    /// Frees the theme-data handle and zeroes the slot; a call to AllocThemeData is needed before
    /// the slot is read again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeThemeData(MouseThemeDataHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Stores t as the handle's target at creation, so no separate set step is needed before
    /// ReadThemeData.
    /// </summary>
    internal unsafe static MouseThemeDataHandle* AllocThemeData(MouseThemeDataHandle* self, Syrevex.Shared.UI.WPF.GuiDlgWidgets.MouseThemeDlg.Data t)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(t);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The theme-dialog delegate slot starts with a null target like the handler slots, and
    /// ReadThemeDlgDelegate returns null until SetThemeDlgDelegate runs.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg.delegate_proxy_type ReadThemeDlgDelegate(MouseThemeDlgHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg.delegate_proxy_type PeekThemeDlgDelegate(MouseThemeDlgHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Assigns the dialog's delegate to the existing handle; the slot must come from
    /// AllocThemeDlgDelegate.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static MouseThemeDlgHandle* SetThemeDlgDelegate(MouseThemeDlgHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Releases the dialog delegate handle and writes 0 into the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeThemeDlgDelegate(MouseThemeDlgHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static MouseThemeDlgHandle* AllocThemeDlgDelegate(MouseThemeDlgHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The on-item slot follows the same sequence with WpfOnItemHandler's delegate type; Read and
    /// Peek give the same result.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfOnItemHandler.delegate_proxy_type ReadOnItemDelegate(OnItemHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfOnItemHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfOnItemHandler.delegate_proxy_type PeekOnItemDelegate(OnItemHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfOnItemHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the on-item delegate on the handle already in the slot; self is returned for
    /// chaining.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static OnItemHandlerHandle* SetOnItemDelegate(OnItemHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfOnItemHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the on-item handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeOnItemDelegate(OnItemHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static OnItemHandlerHandle* AllocOnItemDelegate(OnItemHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// The open-changed slot uses the same pattern for WpfOpenChangedHandler's delegate.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfOpenChangedHandler.delegate_proxy_type ReadOpenChangedDelegate(OpenChangedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfOpenChangedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfOpenChangedHandler.delegate_proxy_type PeekOpenChangedDelegate(OpenChangedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfOpenChangedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Sets the open-changed delegate; the slot must hold a live handle, since a zeroed one throws
    /// InvalidOperationException in the conversion.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static OpenChangedHandlerHandle* SetOpenChangedDelegate(OpenChangedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfOpenChangedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the open-changed handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeOpenChangedDelegate(OpenChangedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static OpenChangedHandlerHandle* AllocOpenChangedDelegate(OpenChangedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    internal unsafe static void RegisterOpenDirectoryStaticCleanup()
    {
        // Registers CleanupOpenDirectoryStatic, whose body is empty, to run at exit; the Init and
        // Release methods that follow are empty as well.
        _atexit_m((delegate*<void>)(&CleanupOpenDirectoryStatic));
    }

    internal static void CleanupOpenDirectoryStatic()
    {
    }

    internal static void InitOpenDirectoryStatics()
    {
    }

    internal unsafe static void ReleaseNativeBlock40W(NativeBlock40W* self)
    {
    }

    internal unsafe static void ReleaseOpenDirectory(IGuiOpenDirectory* self)
    {
    }

    /// <summary>
    /// The selection-changed slot follows the same pattern for WpfSelectionChangedHandler's
    /// delegate.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfSelectionChangedHandler.delegate_proxy_type ReadSelectionChangedDelegate(SelectionChangedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfSelectionChangedHandler.delegate_proxy_type)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static Syrevex.Shared.Interop.Services.WpfGui.WpfSelectionChangedHandler.delegate_proxy_type PeekSelectionChangedDelegate(SelectionChangedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        return (Syrevex.Shared.Interop.Services.WpfGui.WpfSelectionChangedHandler.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Swaps the selection-changed delegate on the existing handle; self is returned.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static SelectionChangedHandlerHandle* SetSelectionChangedDelegate(SelectionChangedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfSelectionChangedHandler.delegate_proxy_type t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the selection-changed handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeSelectionChangedHandle(SelectionChangedHandlerHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static SelectionChangedHandlerHandle* AllocSelectionChangedHandle(SelectionChangedHandlerHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    internal unsafe static void RegisterXamlImageRendererStaticCleanup()
    {
        // Registers the empty CleanupXamlImageRendererStatic with _atexit_m, in the same way as
        // the two Register methods above.
        _atexit_m((delegate*<void>)(&CleanupXamlImageRendererStatic));
    }

    internal static void CleanupXamlImageRendererStatic()
    {
    }

    internal static void InitXamlImageRendererStatics()
    {
    }

    internal unsafe static void ReleaseNativeBlock40X(NativeBlock40X* self)
    {
    }

    internal unsafe static void ReleaseXamlImageRenderer(IGeoXAMLImageRenderer* self)
    {
    }

    /// <summary>
    /// Treats the block as a GeoBaseRef at the same address and destroys it through
    /// DestroyGeoBaseRef. ReleaseGeoObjectRef and ReleaseGeoBufferRef below take the same route for
    /// their own pointer types.
    /// </summary>
    internal unsafe static void ReleaseGeoRefB(NativeBlock77* self)
    {
        DestroyGeoBaseRef((GeoBaseRef*)self);
    }

    internal unsafe static void ReleaseGeoObjectRef(NativeBlock58* self)
    {
        DestroyGeoBaseRef((GeoBaseRef*)self);
    }

    /// <summary>
    /// Reports true for any renderer without reading self. MarshalAs U1 makes the bool cross into
    /// native code as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsRendererReady(Syrevex.Shared.Interop.Services.WpfGui.XAMLImageRenderer* self)
    {
        return true;
    }

    internal unsafe static void ReleaseGeoBufferRef(GeoBufferRef* self)
    {
        DestroyGeoBaseRef((GeoBaseRef*)self);
    }

    /// <summary>
    /// Sets the StackPanel as the handle's target; the panel stays reachable until FreeStackPanel
    /// runs or another Set replaces it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static StackPanelHandle* SetStackPanel(StackPanelHandle* self, StackPanel t)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the StackPanel handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeStackPanel(StackPanelHandle* self)
    {
        IntPtr target = new IntPtr(*(long*)self);
        GCHandle gCHandle = (GCHandle)target;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Stores a null-target handle; SetStackPanel must follow before the slot holds a panel.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static StackPanelHandle* AllocStackPanel(StackPanelHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)self = value.ToInt64();
        return self;
    }

    /// <summary>
    /// Swaps two bytes through a temporary. Each access goes through IdentityBytePointer, which
    /// returns its argument unchanged, so with equal pointers the byte ends up as it was.
    /// </summary>
    internal unsafe static void SwapBytes(byte* _Left, byte* _Right)
    {
        byte temp = *IdentityBytePointer(_Left);
        *IdentityBytePointer(_Left) = *IdentityBytePointer(_Right);
        *IdentityBytePointer(_Right) = temp;
    }

    /// <summary>
    /// The index is passed to GeoBaseRefStringAt unchecked; range rules, if any, are its own.
    /// </summary>
    internal unsafe static GeoString* GetGeoStringAt(NativeBlock58* self, int index)
    {
        return GeoBaseRefStringAt((GeoBaseRef*)self, index);
    }

    /// <summary>
    /// Resizes through ResizeGeoBaseRef at the same address. dummy is never read, and self is
    /// returned for chaining.
    /// </summary>
    internal unsafe static GeoBufferRef* ResizeGeoBuffer(GeoBufferRef* self, int size, int dummy)
    {
        ResizeGeoBaseRef((GeoBaseRef*)self, size);
        return self;
    }

    internal unsafe static byte* IdentityBytePointer(byte* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Destruction is handed to __ExceptionPtrDestroy on the same pointer.
    /// </summary>
    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Copies _Rhs into self through __ExceptionPtrCopy and returns self, as an assignment operator
    /// does, so assignments can chain.
    /// </summary>
    [SpecialName]
    internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Writes 0 into the first 8 bytes of self and returns it. other is never read, so nothing from
    /// the source container carries over.
    /// </summary>
    [SpecialName]
    internal unsafe static std._Container_base12* ResetContainerBase(std._Container_base12* self, std._Container_base12* other)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Copies the first 8 bytes of _Parent into self only when _Parent is non-null; with a null
    /// _Parent, self keeps its previous contents.
    /// </summary>
    internal unsafe static void CopyIteratorBase(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)self = *(long*)_Parent;
        }
    }

    /// <summary>
    /// Registers FirstTeardown with _atexit_m. The five Register methods after it do the same for
    /// SecondTeardown through SixthTeardown, and each of those six teardown methods has an empty
    /// body.
    /// </summary>
    internal unsafe static void RegisterFirstTeardown()
    {
        _atexit_m((delegate*<void>)(&FirstTeardown));
    }

    internal static void FirstTeardown()
    {
    }

    /// <summary>
    /// Both pointers are reinterpreted as GeoBoundsRef at the same addresses, and self is returned
    /// so assignments chain.
    /// </summary>
    [SpecialName]
    internal unsafe static GeoBounds* AssignGeoBounds(GeoBounds* self, GeoBounds* source)
    {
        // Copying goes through CopyGeoBoundsRef on the shared bounds reference type.
        CopyGeoBoundsRef((GeoBoundsRef*)self, (GeoBoundsRef*)source);
        return self;
    }

    internal unsafe static void RegisterSecondTeardown()
    {
        _atexit_m((delegate*<void>)(&SecondTeardown));
    }

    internal static void SecondTeardown()
    {
    }

    internal unsafe static void RegisterThirdTeardown()
    {
        _atexit_m((delegate*<void>)(&ThirdTeardown));
    }

    internal static void ThirdTeardown()
    {
    }

    internal unsafe static void RegisterFourthTeardown()
    {
        _atexit_m((delegate*<void>)(&FourthTeardown));
    }

    internal static void FourthTeardown()
    {
    }

    internal unsafe static void RegisterFifthTeardown()
    {
        _atexit_m((delegate*<void>)(&FifthTeardown));
    }

    internal static void FifthTeardown()
    {
    }

    internal unsafe static void RegisterSixthTeardown()
    {
        _atexit_m((delegate*<void>)(&SixthTeardown));
    }

    internal static void SixthTeardown()
    {
    }

    /// <summary>
    /// These Dispose methods for the wide-string pair, value and buffer types take a pointer and
    /// leave its memory as it is.
    /// </summary>
    internal unsafe static void DisposeWideStringPairA(std.WideStringPairA* self)
    {
    }

    internal unsafe static void DisposeWideStringPairB(std.WideStringPairB* self)
    {
    }

    internal unsafe static void DisposeWideStringVal(std.WideStringVal* self)
    {
    }

    internal unsafe static void DisposeWideStringBuffer(std.WideStringVal._Bxty* self)
    {
    }

    /// <summary>
    /// Reinterprets the pair as a WideStringVal at the same address, with no copy and no offset;
    /// ViewPairAAsStringVal returns the identical pointer.
    /// </summary>
    internal unsafe static std.WideStringVal* CastPairAToStringVal(std.WideStringPairA* self)
    {
        return (std.WideStringVal*)self;
    }

    internal unsafe static std.WideStringVal* CastPairBToStringVal(std.WideStringPairB* self)
    {
        return (std.WideStringVal*)self;
    }

    /// <summary>
    /// Returns self without reading _Al, so the assignment leaves both allocators unchanged.
    /// </summary>
    internal unsafe static std.WideCharAllocator* AssignWideCharAllocator(std.WideCharAllocator* self, std.WideCharAllocator* _Al)
    {
        return self;
    }

    internal unsafe static std.WideStringVal* ViewPairAAsStringVal(std.WideStringPairA* self)
    {
        return (std.WideStringVal*)self;
    }

    /// <summary>
    /// Views the pair's address as an allocator; CastPairAToAllocator and ViewPairAAsAllocator give
    /// the same pointer, as do the PairB versions below.
    /// </summary>
    internal unsafe static std.WideCharAllocator* CastPairAToAllocator(std.WideStringPairA* self)
    {
        return (std.WideCharAllocator*)self;
    }

    internal unsafe static std.WideCharAllocator* ViewPairAAsAllocator(std.WideStringPairA* self)
    {
        return (std.WideCharAllocator*)self;
    }

    internal unsafe static void DisposeWideStringPairACopy(std.WideStringPairA* self)
    {
    }

    /// <summary>
    /// Copies one UTF-16 code unit from _Right to _Left; both pointers must be valid.
    /// </summary>
    internal unsafe static void CopyChar(char* _Left, char* _Right)
    {
        *_Left = *_Right;
    }

    internal unsafe static std.WideStringVal* ViewPairBAsStringVal(std.WideStringPairB* self)
    {
        return (std.WideStringVal*)self;
    }

    internal unsafe static std.WideCharAllocator* CastPairBToAllocator(std.WideStringPairB* self)
    {
        return (std.WideCharAllocator*)self;
    }

    internal unsafe static std.WideCharAllocator* ViewPairBAsAllocator(std.WideStringPairB* self)
    {
        return (std.WideCharAllocator*)self;
    }

    /// <summary>
    /// self is not read, so every WideString reports the same bound.
    /// </summary>
    internal unsafe static ulong GetWideStringMaxSize(std.WideString* self)
    {
        // Fixed upper bound on element count; it is one below the limit GetWideCharAllocatorMaxSize reports.
        return unchecked(9223372036854775806uL);
    }

    /// <summary>
    /// Turns a char count into a byte count at 2 bytes per char and chooses an allocator by size.
    /// For example, _Count 10 gives 20 bytes and goes to Allocate, while _Count 0 gives 0 bytes and
    /// returns null without allocating.
    /// </summary>
    internal unsafe static char* AllocateChars(std.WideCharAllocator* self, ulong _Count)
    {
        ulong byteCount = _Count * 2;
        // For any _Count up to long.MaxValue, doubling fits in ulong. Above that, doubling in an
        // unchecked context would wrap (2^63 chars times 2 is 0 modulo 2^64), so ulong.MaxValue is
        // requested instead; it reaches AllocateLargeBlock rather than the zero-size branch.
        ulong allocationSize = ((long.MaxValue >= _Count) ? (byteCount) : (ulong.MaxValue));
        char* result;
        // Requests of 4096 bytes or more go through AllocateLargeBlock, smaller nonzero ones through Allocate;
        // e.g. 2048 chars is 4096 bytes and takes the first path, 2047 chars is 4094 bytes and
        // takes the second.
        if (allocationSize >= 4096)
        {
            result = (char*)AllocateLargeBlock(allocationSize);
        }
        else if (allocationSize != 0)
        {
            result = (char*)Allocate(allocationSize);
        }
        else
        {
            // A zero-byte request gives null rather than an empty block, so the result must not be
            // dereferenced when _Count is 0.
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Reports long.MaxValue for any allocator, in chars. AllocateChars keeps counts up to this
    /// limit from overflowing when it doubles them to bytes.
    /// </summary>
    internal unsafe static ulong GetWideCharAllocatorMaxSize(std.WideCharAllocator* allocator)
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Returns the pointer unchanged; IdentityCharPointerPointer below does the same one level up.
    /// </summary>
    internal unsafe static char* IdentityCharPointer(char* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static char** IdentityCharPointerPointer(char** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Receives the allocator and the pointer slot but neither frees the chars nor clears *_Ptr.
    /// </summary>
    internal unsafe static void ReleaseWideCharPtr(std.WideCharAllocator* allocator, char** _Ptr)
    {
    }
}
