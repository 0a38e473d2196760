/*
 * Static helpers that connect native GUI structures to WPF. They cover four kinds of work. First,
 * there is one GCHandle slot per event-handler kind (collapsed, context menu, drag-drop, drag
 * enter, leave and move, expanded), and each slot goes through Alloc, then Set, then Get/Read,
 * then Free. Second, release and delete routines tear down native blocks through shared destroy
 * functions. Third, helpers read a WpfElementTag from a FrameworkElement's Tag and apply fonts and
 * sizes to controls. Fourth, there are numeric helpers. Many dialog, cleanup and control entry
 * points have empty bodies or return fixed values such as 0, false or -1.0.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;

internal static partial class Module1
{
	/// <summary>
	/// Forwards self and useDontPost to oaa with the third argument fixed at true, and returns
	/// oaa's result unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ForwardGuiCall(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, [MarshalAs(UnmanagedType.U1)] bool useDontPost)
	{
		return oaa(self, useDontPost, true);
	}

	/// <summary>
	/// The handle slot stores the 64-bit IntPtr value of a GCHandle in its first eight bytes. This
	/// rebuilds the handle from that value and casts its Target. Before any Set, the target is the
	/// null given at Alloc, so the cast yields null. The slot must hold a handle from
	/// AllocCollapsedHandle; a slot zeroed by Free holds no valid handle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfCollapsedHandler.delegate_proxy_type GetCollapsedDelegate(CollapsedHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfCollapsedHandler.delegate_proxy_type)gCHandle.Target;
	}

	/// <summary>
	/// Reads the slot exactly as GetCollapsedDelegate does and returns the same delegate, or null
	/// if no handler has been set.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfCollapsedHandler.delegate_proxy_type ReadCollapsedDelegate(CollapsedHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfCollapsedHandler.delegate_proxy_type)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place; the IntPtr stored in the slot does not
	/// change. Any later Get or Read through this slot sees the new handler, and passing null
	/// clears it. Returns self so callers can chain.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe CollapsedHandlerHandle* SetCollapsedDelegate(CollapsedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfCollapsedHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	/// <summary>
	/// Frees the GCHandle, which lets the delegate be collected, then zeroes the slot. After this
	/// call no Get, Read or Set may run on the slot until AllocCollapsedHandle fills it again.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeCollapsedHandle(CollapsedHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Creates a handle with a null target and writes its IntPtr value into the slot's first eight
	/// bytes. A handle already held in the slot is overwritten without being freed, so call this
	/// only on an empty slot and pair each call with FreeCollapsedHandle.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe CollapsedHandlerHandle* AllocCollapsedHandle(CollapsedHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Hands the address of CleanupColorDlgStatic to _atexit_m; the cleanup function itself has an
	/// empty body.
	/// </summary>
	internal static unsafe void RegisterColorDlgStaticCleanup()
	{
		_atexit_m((delegate*<void>)(&CleanupColorDlgStatic));
	}

	internal static void CleanupColorDlgStatic()
	{
	}

	internal static void InitColorDlgStatics()
	{
	}

	internal static unsafe void ReleaseNativeBlock40N(NativeBlock40N* self)
	{
	}

	internal static unsafe void ReleaseColorDlg(IGuiColorDlg* self)
	{
	}

	/// <summary>
	/// Copies other into self through CopyGeoColor and returns self, so the result can be used as
	/// the value of an assignment.
	/// </summary>
	[SpecialName]
	internal static unsafe GeoColor* CopyColorOperator(GeoColor* self, GeoColor* other)
	{
		CopyGeoColor(self, other);
		return self;
	}

	/// <summary>
	/// The context-menu slot follows the same Alloc, Set, Get/Read, Free lifecycle and 64-bit
	/// layout as the collapsed-handler slot. Get returns null until a handler is set.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfContextMenuRequestedHandler.delegate_proxy_type GetContextMenuDelegate(ContextMenuHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfContextMenuRequestedHandler.delegate_proxy_type)gCHandle.Target;
	}

	/// <summary>
	/// Reads the slot the same way as GetContextMenuDelegate and returns the same result.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfContextMenuRequestedHandler.delegate_proxy_type ReadContextMenuDelegate(ContextMenuHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfContextMenuRequestedHandler.delegate_proxy_type)gCHandle.Target;
	}

	/// <summary>
	/// Swaps the handle's target in place and keeps the slot value, so existing readers see the new
	/// handler.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ContextMenuHandlerHandle* SetContextMenuDelegate(ContextMenuHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfContextMenuRequestedHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot; the slot must be allocated again before any further
	/// use.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeContextMenuHandle(ContextMenuHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Overwrites the slot with a fresh null-target handle; a previous handle in the slot is not
	/// freed here.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe ContextMenuHandlerHandle* AllocContextMenuHandle(ContextMenuHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Registers an empty cleanup function with _atexit_m; the second-cursor variant below works
	/// the same way.
	/// </summary>
	internal static unsafe void RegisterFirstCursorStaticCleanup()
	{
		_atexit_m((delegate*<void>)(&CleanupFirstCursorStatic));
	}

	internal static void CleanupFirstCursorStatic()
	{
	}

	internal static unsafe void RegisterSecondCursorStaticCleanup()
	{
		_atexit_m((delegate*<void>)(&CleanupSecondCursorStatic));
	}

	internal static void CleanupSecondCursorStatic()
	{
	}

	internal static void InitCursorStatics()
	{
	}

	internal static unsafe void ReleaseNativeBlock48C(NativeBlock48C* self)
	{
	}

	internal static unsafe void ReleaseCursor(IGuiCursor* self)
	{
	}

	internal static unsafe void ReleaseCustomCursor(IGuiCustomCursor* self)
	{
	}

	/// <summary>
	/// Casts the 24-byte block to NativeBlock93 and tears it down with DestroyBuffer, the same
	/// teardown ReleaseBuffer uses.
	/// </summary>
	internal static unsafe void ReleaseTextBuffer(NativeBlock24F* self)
	{
		DestroyBuffer((NativeBlock93*)self);
	}

	internal static void InitCursorManagerStatics()
	{
	}

	internal static unsafe void ReleaseNativeBlock40O(NativeBlock40O* self)
	{
	}

	/// <summary>
	/// Same teardown as ReleaseTextBuffer, applied to the other 24-byte block type.
	/// </summary>
	internal static unsafe void ReleaseTextBufferB(NativeBlock24E* self)
	{
		DestroyBuffer((NativeBlock93*)self);
	}

	internal static unsafe void ReleaseCursorManagerInitializer(Syrevex.Shared.Interop.Services.WpfGui.WpfCursorManager.Initializer* self)
	{
	}

	internal static unsafe void ReleaseInitializer(IGeoInitializer* self)
	{
	}

	/// <summary>
	/// Delegates the whole teardown of the list storage to DestroyListStorage.
	/// </summary>
	internal static unsafe void ReleaseListStorage(NativeBlock95* self)
	{
		DestroyListStorage(self);
	}

	internal static unsafe void ReleaseBuffer(NativeBlock93* self)
	{
		DestroyBuffer(self);
	}

	/// <summary>
	/// Reinterprets the block as an item array base and returns a pointer to the element at index.
	/// Range checking, if any, is left to ItemArrayAt.
	/// </summary>
	internal static unsafe nu.Item* GetListItemRef(NativeBlock68* self, int index)
	{
		return ItemArrayAt((ItemArrayBase*)self, index);
	}

	/// <summary>
	/// Initializes the array with size elements through InitItemArray. dummy is ignored. Returns
	/// self for chaining.
	/// </summary>
	internal static unsafe ItemArray* InitListWithSize(ItemArray* self, int size, int dummy)
	{
		InitItemArray((ItemArrayBase*)self, size);
		return self;
	}

	/// <summary>
	/// Ignores the traits object and returns the integer key it points to.
	/// </summary>
	internal static unsafe int ReadKeyValue(KeyTraits* self, int* key)
	{
		return *key;
	}

	internal static unsafe void ClearInt(int* value)
	{
		*value = 0;
	}

	/// <summary>
	/// Zeroes the first eight bytes of the item, which clears its stored handle, and returns the
	/// same pointer.
	/// </summary>
	internal static unsafe nu.Item* ClearItemHandle(nu.Item* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal static unsafe nu.Item* PassThroughItem(nu.Item* item)
	{
		return item;
	}

	/// <summary>
	/// Leaves text untouched; the method body is empty.
	/// </summary>
	internal static unsafe void initEmpty(GeoCString* text)
	{
	}

	/// <summary>
	/// The drag-drop slot uses the same GCHandle lifecycle as the other handler slots. The cast
	/// yields null until SetDragDropDelegate stores a handler.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragDropHandler.delegate_proxy_type GetDragDropDelegate(DragDropHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragDropHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragDropHandler.delegate_proxy_type ReadDragDropDelegate(DragDropHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragDropHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe DragDropHandlerHandle* SetDragDropDelegate(DragDropHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfDragDropHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	/// <summary>
	/// The slot is zeroed after Free so that a later Alloc starts from an empty slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDragDropHandle(DragDropHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe DragDropHandlerHandle* AllocDragDropHandle(DragDropHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// The drag-enter slot follows the shared pattern: Alloc with a null target, Set swaps the
	/// target, Get/Read cast it, Free releases the handle and zeroes the slot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragEnterHandler.delegate_proxy_type GetDragEnterDelegate(DragEnterHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragEnterHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragEnterHandler.delegate_proxy_type ReadDragEnterDelegate(DragEnterHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragEnterHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe DragEnterHandlerHandle* SetDragEnterDelegate(DragEnterHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfDragEnterHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDragEnterHandle(DragEnterHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe DragEnterHandlerHandle* AllocDragEnterHandle(DragEnterHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// The drag-leave slot follows the same lifecycle; reading before Set returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragLeaveHandler.delegate_proxy_type GetDragLeaveDelegate(DragLeaveHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragLeaveHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragLeaveHandler.delegate_proxy_type ReadDragLeaveDelegate(DragLeaveHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragLeaveHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe DragLeaveHandlerHandle* SetDragLeaveDelegate(DragLeaveHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfDragLeaveHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDragLeaveHandle(DragLeaveHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe DragLeaveHandlerHandle* AllocDragLeaveHandle(DragLeaveHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// The drag-move slot follows the same lifecycle; reading before Set returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragMoveHandler.delegate_proxy_type GetDragMoveDelegate(DragMoveHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragMoveHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfDragMoveHandler.delegate_proxy_type ReadDragMoveDelegate(DragMoveHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfDragMoveHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe DragMoveHandlerHandle* SetDragMoveDelegate(DragMoveHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfDragMoveHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeDragMoveHandle(DragMoveHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe DragMoveHandlerHandle* AllocDragMoveHandle(DragMoveHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// The expanded-handler slot is the last of the seven handler slots and works exactly like the
	/// others.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfExpandedHandler.delegate_proxy_type GetExpandedDelegate(ExpandedHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfExpandedHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfExpandedHandler.delegate_proxy_type ReadExpandedDelegate(ExpandedHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Syrevex.Shared.Interop.Services.WpfGui.WpfExpandedHandler.delegate_proxy_type)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ExpandedHandlerHandle* SetExpandedDelegate(ExpandedHandlerHandle* self, Syrevex.Shared.Interop.Services.WpfGui.WpfExpandedHandler.delegate_proxy_type handler)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = handler;
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeExpandedHandle(ExpandedHandlerHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// As with the other Alloc methods, each call creates a new handle that needs its own
	/// FreeExpandedHandle.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe ExpandedHandlerHandle* AllocExpandedHandle(ExpandedHandlerHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Each of the six SetFileOpenValue overloads ignores its arguments and returns without
	/// changing the dialog.
	/// </summary>
	internal static unsafe void SetFileOpenValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, sbyte* name, int value)
	{
	}

	internal static unsafe void SetFileOpenValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, sbyte* name, double value)
	{
	}

	internal static unsafe void SetFileOpenValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, sbyte* name, sbyte* value)
	{
	}

	internal static unsafe void SetFileOpenValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, sbyte* name, GeoString* value)
	{
	}

	internal static unsafe void SetFileOpenValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, sbyte* name, int code, void* @params)
	{
	}

	internal static unsafe void SetFileOpenValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, sbyte* name, byte* value, uint length)
	{
	}

	/// <summary>
	/// Registers CleanupFileOpenStatic, whose body is empty, with _atexit_m.
	/// </summary>
	internal static unsafe void RegisterFileOpenStaticCleanup()
	{
		_atexit_m((delegate*<void>)(&CleanupFileOpenStatic));
	}

	internal static void CleanupFileOpenStatic()
	{
	}

	internal static void InitFileOpenStatics()
	{
	}

	internal static unsafe void ReleaseNativeBlock48D(NativeBlock48D* self)
	{
	}

	internal static unsafe void ReleaseFileOpen(IGuiFileOpen* self)
	{
	}

	internal static unsafe void ReleaseDataReceiver(IGeoDataReceiver* self)
	{
	}

	/// <summary>
	/// Neither this method nor ShowFileOpenOptions changes any state; both bodies are empty.
	/// </summary>
	internal static unsafe void ShowFileOpenDlg(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, int show)
	{
	}

	internal static unsafe void ShowFileOpenOptions(Syrevex.Shared.Interop.Services.WpfGui.WpfFileOpenDlg* self, int showOptions)
	{
	}

	/// <summary>
	/// Reinterprets the block as a filter-type list and returns the address of the slot at index,
	/// so callers can read or replace the IFilterType pointer stored there.
	/// </summary>
	internal static unsafe IFilterType** GetFilterTypeRef(NativeBlock61* self, int index)
	{
		return FilterTypeListItemAt((FilterTypeListBase*)self, index);
	}

	/// <summary>
	/// Returns the filter-type slot pointer unchanged.
	/// </summary>
	internal static unsafe IFilterType** PassThroughFilterType(IFilterType** filterType)
	{
		return filterType;
	}

	/// <summary>
	/// Like the file-open setters, the six SetFileSaveValue overloads ignore their arguments.
	/// </summary>
	internal static unsafe void SetFileSaveValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self, sbyte* name, int value)
	{
	}

	internal static unsafe void SetFileSaveValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self, sbyte* name, double value)
	{
	}

	internal static unsafe void SetFileSaveValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self, sbyte* name, sbyte* value)
	{
	}

	internal static unsafe void SetFileSaveValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self, sbyte* name, GeoString* value)
	{
	}

	internal static unsafe void SetFileSaveValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self, sbyte* name, int code, void* @params)
	{
	}

	internal static unsafe void SetFileSaveValue(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self, sbyte* name, byte* value, uint length)
	{
	}

	/// <summary>
	/// Registers CleanupFileSaveStatic, whose body is empty, with _atexit_m.
	/// </summary>
	internal static unsafe void RegisterFileSaveStaticCleanup()
	{
		_atexit_m((delegate*<void>)(&CleanupFileSaveStatic));
	}

	internal static void CleanupFileSaveStatic()
	{
	}

	internal static void InitFileSaveStatics()
	{
	}

	internal static unsafe void ReleaseNativeBlock40P(NativeBlock40P* self)
	{
	}

	internal static unsafe void ReleaseFileSave(IGuiFileSave* self)
	{
	}

	internal static unsafe void ReleaseFileSaveV2(IGuiFileSaveV2* self)
	{
	}

	internal static unsafe void ReleaseFileSaveDlg(Syrevex.Shared.Interop.Services.WpfGui.WpfFileSaveDlg* self)
	{
	}

	/// <summary>
	/// Treats the first eight bytes of the handle as the receiver pointer and returns it without
	/// checking for zero.
	/// </summary>
	internal static unsafe IGuiReceiver* GetReceiverPointer(ReceiverHandle* self)
	{
		return (IGuiReceiver*)*(long*)self;
	}

	/// <summary>
	/// Returns the larger value; when both are equal the right value is returned. For example,
	/// Max(3, 7) gives 7 and Max(9, 2) gives 9.
	/// </summary>
	internal static int Max(int left, int right)
	{
		int result;
		if (left <= right)
		{
			result = right;
		}
		else
		{
			result = left;
		}
		return result;
	}

	/// <summary>
	/// Returns the same pointer as GetReceiverPointer.
	/// </summary>
	internal static unsafe IGuiReceiver* ReadReceiverPointer(ReceiverHandle* self)
	{
		return (IGuiReceiver*)*(long*)self;
	}

	/// <summary>
	/// Registers CleanupFontDlgStatic, whose body is empty, with _atexit_m.
	/// </summary>
	internal static unsafe void RegisterFontDlgStaticCleanup()
	{
		_atexit_m((delegate*<void>)(&CleanupFontDlgStatic));
	}

	internal static void CleanupFontDlgStatic()
	{
	}

	internal static void InitFontDlgStatics()
	{
	}

	internal static unsafe void ReleaseNativeBlock40Q(NativeBlock40Q* self)
	{
	}

	internal static unsafe void ReleaseFontDlg(IGuiFontDlg* self)
	{
	}

	internal static unsafe void ReleaseThickness(GeoThickness* self)
	{
	}

	/// <summary>
	/// Reads only the first byte of the constraints structure; any nonzero byte counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadConstraintsFlag(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiConstraints* self)
	{
		return *(byte*)self != 0;
	}

	/// <summary>
	/// Tears down the wrapper through the base-class destroy routine and does not free its memory;
	/// DeleteBitmapSource does both.
	/// </summary>
	internal static unsafe void ReleaseBitmapSource(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase.BitmapSourceWrapper* self)
	{
		DestroyBitmapSourceWrapperBase((BitmapSourceWrapperBase*)self);
	}

	internal static unsafe void ReleaseGuiBase(IGuiBase* self)
	{
	}

	internal static unsafe void ReleaseNameMap(IGuiNameMap* self)
	{
	}

	/// <summary>
	/// Runs the base destroy first. It calls delete with size 8 only when bit 0 of flags is set.
	/// The returned pointer equals self in both cases, but when bit 0 was set it must not be
	/// dereferenced.
	/// </summary>
	internal static unsafe void* DeleteBitmapSource(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase.BitmapSourceWrapper* self, uint flags)
	{
		DestroyBitmapSourceWrapperBase((BitmapSourceWrapperBase*)self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 8uL);
		}
		return self;
	}

	/// <summary>
	/// Returns the id stored in the element's WpfElementTag. It returns -1 when the element is
	/// null, when its Tag is null, or when the Tag is another type, so -1 serves as the "no id"
	/// value.
	/// </summary>
	internal static unsafe int GetElementId(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, FrameworkElement element)
	{
		if (element == null)
		{
			return -1;
		}
		object tag = element.Tag;
		if (tag == null)
		{
			return -1;
		}
		Syrevex.Shared.Interop.Services.WpfGui.WpfElementTag wpfElementTag = tag as Syrevex.Shared.Interop.Services.WpfGui.WpfElementTag;
		if (wpfElementTag == null)
		{
			return -1;
		}
		return wpfElementTag.id;
	}

	/// <summary>
	/// Uses the same three checks as GetElementId but returns the tag's receiver pointer, or null
	/// when any check fails.
	/// </summary>
	internal static unsafe IGuiReceiver* GetElementReceiver(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, FrameworkElement element)
	{
		if (element == null)
		{
			return null;
		}
		object tag = element.Tag;
		if (tag == null)
		{
			return null;
		}
		Syrevex.Shared.Interop.Services.WpfGui.WpfElementTag wpfElementTag = tag as Syrevex.Shared.Interop.Services.WpfGui.WpfElementTag;
		if (wpfElementTag == null)
		{
			return null;
		}
		return wpfElementTag.receiver;
	}

	/// <summary>
	/// Maps the three named alignments directly. Any other value, including ones outside the enum,
	/// falls to Stretch.
	/// </summary>
	internal static HorizontalAlignment ToHorizontalAlignment(GuiBaseEnum.Alignment alignment)
	{
		switch (alignment)
		{
			default:
				return HorizontalAlignment.Stretch;
			case GuiBaseEnum.Alignment.LEFT:
				return HorizontalAlignment.Left;
			case GuiBaseEnum.Alignment.CENTER:
				return HorizontalAlignment.Center;
			case GuiBaseEnum.Alignment.RIGHT:
				return HorizontalAlignment.Right;
		}
	}

	/// <summary>
	/// Returns 0 and changes nothing when the element is not a Control. Otherwise it returns 1
	/// after applying the settings it was given.
	/// </summary>
	internal static unsafe int ApplyFontSettings(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, FrameworkElement element, sbyte* family, int pointSize, GuiBaseEnum.FontWeight fontWeight, [MarshalAs(UnmanagedType.U1)] bool italic)
	{
		Control control = element as Control;
		if (control == null)
		{
			return 0;
		}
		// A null family pointer keeps the control's current font family.
		if (family != null)
		{
			control.FontFamily = Syrevex.Shared.Interop.Services.Wpf.ConvertMedia.ToFontFamily(family);
		}
		// A negative point size keeps the current size; 0 and above are converted and applied.
		if (pointSize >= 0)
		{
			control.FontSize = Syrevex.Shared.Interop.Services.Wpf.ConvertMedia.ToFontSize(pointSize);
		}
		// A negative weight value keeps the current weight.
		if ((int)fontWeight >= 0)
		{
			control.FontWeight = Syrevex.Shared.Interop.Services.Wpf.ConvertMedia.ToFontWeight(fontWeight);
		}
		// The style is always set, so passing italic false resets an italic control to normal
		// style.
		control.FontStyle = Syrevex.Shared.Interop.Services.Wpf.ConvertMedia.ToFontStyle(italic);
		return 1;
	}

	/// <summary>
	/// Sizes a control from counts of lines and characters. When a count is not given, the control
	/// stretches along that axis instead.
	/// </summary>
	internal static unsafe void ApplySizeByLines(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, Control ctrl, int visibleLines, int visibleCharacters, [MarshalAs(UnmanagedType.U1)] bool minWidth)
	{
		if (visibleLines > 0)
		{
			// The height covers one line more than requested. For example, with a LineSpacing of
			// 1.25, FontSize 12 and 3 lines, the height is 1.25 * 12 * 4 = 60.
			ctrl.Height = ctrl.FontFamily.LineSpacing * ctrl.FontSize * (visibleLines + 1);
		}
		else
		{
			// Zero or negative line counts make the control fill its vertical space and leave
			// Height untouched.
			ctrl.VerticalAlignment = VerticalAlignment.Stretch;
		}
		if (visibleCharacters != 0)
		{
			// Each character is counted as half of the converted font size. FontSize is truncated
			// to an int first, so 12.7 is passed as 12. If ToFontSize returned 16, then 10
			// characters would give 16 * 0.5 * 10 = 80.
			double num = Syrevex.Shared.Interop.Services.Wpf.ConvertMedia.ToFontSize((int)ctrl.FontSize) * 0.5 * visibleCharacters;
			// minWidth chooses between a lower bound, which lets the control grow, and a fixed
			// Width.
			if (minWidth)
			{
				ctrl.MinWidth = num;
			}
			else
			{
				ctrl.Width = num;
			}
		}
		else
		{
			// A character count of exactly zero makes the control fill its horizontal space.
			ctrl.HorizontalAlignment = HorizontalAlignment.Stretch;
		}
	}

	/// <summary>
	/// Measures the rendered width of the digit "5" in the system message font, once. After that
	/// the cached messageFontDigitWidth is returned, and NaN marks it as not yet measured.
	/// </summary>
	internal static double GetMessageFontDigitWidth()
	{
		if (double.IsNaN(messageFontDigitWidth))
		{
			// The fixed en-us culture keeps the measurement independent of the current culture.
			// The brush only affects drawing, not width.
			messageFontDigitWidth = new FormattedText("5", new CultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface(SystemFonts.MessageFontFamily, SystemFonts.MessageFontStyle, SystemFonts.MessageFontWeight, FontStretches.Normal), SystemFonts.MessageFontSize, Brushes.Black).Width;
		}
		return messageFontDigitWidth;
	}

	internal static Style GetValidationErrorStyle()
	{
		// The dictionary entry is read with "as", so the result is null when the entry is not a
		// Style.
		return GDResourceDictionary.TheDictionary["GDValidationErrorStyle"] as Style;
	}

	/// <summary>
	/// Frees the font info's contents first, then calls delete with size 32 only when bit 0 of
	/// flags is set. The returned self must not be dereferenced after that delete.
	/// </summary>
	internal static unsafe void* DeleteFontInfo(GeoFontInfo* self, uint flags)
	{
		FreeFontInfo(self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 32uL);
		}
		return self;
	}

	/// <summary>
	/// Releases the id through the C-string routine, which treats the id as a GeoCString.
	/// </summary>
	internal static unsafe void FreeGuiId(GeoGuiID* self)
	{
		FreeCString((GeoCString*)self);
	}

	/// <summary>
	/// Leaves all colors untouched, as does SetSelectionColors below.
	/// </summary>
	internal static unsafe void SetColorScheme(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, GeoGuiID* objId, int defaultValue, GeoColor* bg, GeoColor* fg, GeoColor* bad, GeoColor* good)
	{
	}

	internal static unsafe void SetSelectionColors(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, GeoGuiID* objId, GuiBaseEnum.SelectType selType, int defaultValue, GeoColor* bg, GeoColor* fg)
	{
	}

	/// <summary>
	/// Rounds step to a value of 1, 2, 5 or 10 times a power of ten, measured in multiples of unit.
	/// A zero step returns 0 straight away, because Log10(0) would be negative infinity.
	/// </summary>
	internal static unsafe double RoundToNiceStep(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, double step, double unit)
	{
		if (step == 0.0)
		{
			return 0.0;
		}
		// Example with step 0.37 and unit 1: the ratio is 0.37, Log10 gives -0.43, the floor is
		// -1, so num2 is 0.1 and the mantissa becomes 3.7.
		double num = step / unit;
		// If step divided by unit is negative, Log10 yields NaN, and NaN then carries through to
		// the returned value.
		double num2 = Math.Pow(10.0, Math.Floor(Math.Log10(num)));
		num /= num2;
		// The mantissa lies in [1, 10). It maps to 1 below 1.6, 2 below 3.1, 5 below 6.5, and 10
		// otherwise. In the example, 3.7 maps to 5.
		if (num < 1.6)
		{
			num = 1.0;
		}
		else if (num < 3.1)
		{
			num = 2.0;
		}
		else if (num < 6.5)
		{
			num = 5.0;
		}
		else
		{
			num = 10.0;
		}
		// Scales back by the power of ten and the unit. In the example this gives 0.1 * 5 * 1 =
		// 0.5; a step of 7 would give 10.
		return num2 * num * unit;
	}

	/// <summary>
	/// SetPosition and the setters that follow through SortColumn all have empty bodies and change
	/// no control state.
	/// </summary>
	internal static unsafe void SetPosition(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, GuiBaseEnum.Position pos)
	{
	}

	internal static unsafe void ScrollToItem(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, [MarshalAs(UnmanagedType.U1)] bool scrollToItem)
	{
	}

	internal static unsafe void SetEnabled(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
	}

	internal static unsafe void SetLeftSelectionOnly(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, [MarshalAs(UnmanagedType.U1)] bool leftSelOnly)
	{
	}

	internal static unsafe void SetColumnWidth(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, int index, int width)
	{
	}

	internal static unsafe void SortColumn(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, int columnIndex)
	{
	}

	/// <summary>
	/// Always returns 0, whatever objId is.
	/// </summary>
	internal static unsafe int GetSelectedIndex(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId)
	{
		return 0;
	}

	/// <summary>
	/// Both item-list release methods cast their block to the shared item-list base and destroy it
	/// with DestroyGuiItemList.
	/// </summary>
	internal static unsafe void ReleaseItemList(NativeBlock85* self)
	{
		DestroyGuiItemList((GuiItemListBase*)self);
	}

	internal static unsafe void ReleaseItemListB(NativeBlock67* self)
	{
		DestroyGuiItemList((GuiItemListBase*)self);
	}

	/// <summary>
	/// Always returns false, whatever the item is.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasItem(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, IGuiItem* item)
	{
		return false;
	}

	internal static unsafe void SetRotations(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId, double rotations)
	{
	}

	/// <summary>
	/// Always returns -1.0, whatever objId is; SetRotations above stores nothing.
	/// </summary>
	internal static unsafe double GetRotations(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId)
	{
		return -1.0;
	}

	/// <summary>
	/// Always returns false, whatever objId is.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsChecked(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, int objId)
	{
		return false;
	}

	internal static unsafe void ReleaseNativeBlock108(NativeBlock108* self)
	{
	}

	internal static unsafe void ReleaseNativeBlock107(NativeBlock107* self)
	{
	}

	/// <summary>
	/// The four routed-event callbacks from here to the end of the class have empty bodies and do
	/// not mark the events as handled.
	/// </summary>
	internal static unsafe void OnClickHandled(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, object sender, RoutedEventArgs e)
	{
	}

	internal static unsafe void OnSelectionHandled(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, object sender, RoutedEventArgs e)
	{
	}

	internal static unsafe void OnLoadedHandled(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, object sender, RoutedEventArgs e)
	{
	}

	internal static unsafe void OnUnloadedHandled(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* self, object sender, RoutedEventArgs e)
	{
	}
}
