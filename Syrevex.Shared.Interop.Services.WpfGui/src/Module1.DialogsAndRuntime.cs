/*
 * Bridges native-layout handle structures and managed WPF objects for the GUI dialog layer, and
 * adds small memory, stream and comparison helpers. Most handle types keep one 64-bit slot at
 * their start. For managed objects that slot holds a GCHandle in integer form: Read methods turn
 * it back into the handle and cast its Target, while the native interface readers treat the slot
 * as a raw pointer. Managed slots are filled in two ways. Stores that call GCHandle.Alloc write a
 * fresh handle, while Stores that assign Target reuse the handle already in the slot, so those
 * need a CreateEmpty or Allocate call first. Free methods release the handle and zero the slot,
 * and the stream helpers turn the -1 end-of-file result of fputc, ungetc and fgetc into false.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Calls FreeCString on the string first, then deletes the 16-byte object itself only when bit
    /// 0 of flags is set. For example, flags 1 or 3 run both steps, while flags 0 or 2 run only
    /// FreeCString and leave the object's own memory to whoever holds it. The same pointer value is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* ReleaseCString(GeoCString* cString, uint flags)
    {
        FreeCString(cString);
        if ((flags & 1u) != 0u)
        {
            delete(cString, 16ul);
        }
        return cString;
    }

    /// <summary>
    /// Forwards straight to Allocate with no size test, unlike AllocateBlock, so a zero-byte
    /// request reaches Allocate unchanged instead of turning into null.
    /// </summary>
    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return Allocate(_Bytes);
    }

    /// <summary>
    /// Chooses the allocator by size. Requests of 4096 bytes or more go to AllocateLargeBlock,
    /// requests from 1 to 4095 go to Allocate, and a zero request returns null without allocating.
    /// For example, 4096 takes the large path and 4095 the ordinary one.
    /// </summary>
    internal static unsafe void* AllocateBlock(ulong _Bytes)
    {
        if (_Bytes >= 4096ul)
        {
            return AllocateLargeBlock(_Bytes);
        }

        if (_Bytes != 0ul)
        {
            return Allocate(_Bytes);
        }

        return null;
    }

    internal static long MaxLongValue()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Returns the pointer whose target is smaller, compared as unsigned 64-bit values. On a tie
    /// the test *_Right &gt;= *_Left holds, so _Left is returned. For example, values 3 and 5 give
    /// the pointer to 3, and values 7 and 7 give _Left.
    /// </summary>
    internal static unsafe ulong* SelectLesser(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }

        return result;
    }

    /// <summary>
    /// Placement helper. The size is not read, and the given address comes back unchanged so the
    /// caller can construct into memory it already owns.
    /// </summary>
    internal static unsafe void* PlaceAt(ulong _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void ReleaseContainerBase(std._Container_base0* container)
    {
    }

    /// <summary>
    /// Registers CleanupThemeDlgStatic to run at process exit through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterThemeDlgStaticCleanup()
    {
        _atexit_m((delegate*<void>)(&CleanupThemeDlgStatic));
    }

    internal static void CleanupThemeDlgStatic()
    {
    }

    internal static unsafe void ReleaseThemeDlg(IGuiThemeDlg* dialog)
    {
    }

    /// <summary>
    /// Forwards the activation event to HandleThemeDlgActivation with the native dialog pointer.
    /// Neither sender nor e is read.
    /// </summary>
    internal static unsafe void OnThemeDlgActivated(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg* dialog, object sender, System.EventArgs e)
    {
        HandleThemeDlgActivation(dialog);
    }

    /// <summary>
    /// Forwards the deactivation event to HandleThemeDlgDeactivation. The event arguments are
    /// ignored, as in the activation handler.
    /// </summary>
    internal static unsafe void OnThemeDlgDeactivated(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg* dialog, object sender, System.EventArgs e)
    {
        HandleThemeDlgDeactivation(dialog);
    }

    /// <summary>
    /// On close, HandleThemeDlgDeactivation runs before HandleThemeDlgActivation on the same dialog
    /// pointer, so the second handler sees whatever state the first one left. Reordering the calls
    /// changes what each handler observes.
    /// </summary>
    internal static unsafe void OnThemeDlgClosed(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg* dialog, object sender, System.EventArgs e)
    {
        HandleThemeDlgDeactivation(dialog);
        HandleThemeDlgActivation(dialog);
    }

    /// <summary>
    /// Reads the first 8 bytes of the handle as a raw native interface pointer. No GCHandle is
    /// involved, so this read neither keeps anything alive nor releases anything; the pointer's
    /// lifetime is managed elsewhere.
    /// </summary>
    internal static unsafe IGuiFileSaveV2* ReadFileSaveTarget(FileSaveHandle* handle)
    {
        return (IGuiFileSaveV2*)(*(long*)handle);
    }

    /// <summary>
    /// Performs the same read as ReadFileSaveTarget and returns the identical pointer for the same
    /// handle.
    /// </summary>
    internal static unsafe IGuiFileSaveV2* ReadFileSaveTargetFallback(FileSaveHandle* handle)
    {
        return (IGuiFileSaveV2*)(*(long*)handle);
    }

    /// <summary>
    /// Raw pointer read of the layout service interface from the slot's first 8 bytes, with the
    /// same lifetime rules as ReadFileSaveTarget.
    /// </summary>
    internal static unsafe ISetLayoutService* ReadLayoutServiceTarget(LayoutServiceHandle* handle)
    {
        return (ISetLayoutService*)(*(long*)handle);
    }

    internal static unsafe ISetLayoutService* ReadLayoutServiceTargetFallback(LayoutServiceHandle* handle)
    {
        return (ISetLayoutService*)(*(long*)handle);
    }

    /// <summary>
    /// Recovers the managed list stored by StoreColorMaterialsList. The slot's integer is converted
    /// back into the GCHandle it came from, and the handle's Target is cast to the list type.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.ObjectModel.ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.ColorMaterials> ReadColorMaterialsList(ColorMaterialsHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        // The cast throws InvalidCastException if a different object type was stored in this slot,
        // and yields null if the handle's target is null.
        return (System.Collections.ObjectModel.ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.ColorMaterials> ) gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.ObjectModel.ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.ColorMaterials> ReadColorMaterialsListFallback(ColorMaterialsHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (System.Collections.ObjectModel.ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.ColorMaterials> ) gcHandle.Target;
    }

    /// <summary>
    /// Releases the list's GCHandle so the list can be collected once nothing else refers to it.
    /// Call it once for each Store.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeColorMaterialsHandle(ColorMaterialsHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        // Free must come before the slot is cleared, because after zeroing the handle's integer is
        // lost and the handle could never be released.
        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Allocates a new normal GCHandle for t and writes its integer form into the slot, overwriting
    /// whatever was there. A handle already in the slot is not released here, so free it first or
    /// the old list stays reachable. Returns the same handle pointer.
    /// </summary>
    internal static unsafe ColorMaterialsHandle* StoreColorMaterialsList(ColorMaterialsHandle* handle, System.Collections.ObjectModel.ObservableCollection<Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.ColorMaterials> t)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(t));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Same conversion as ReadColorMaterialsList, applied to the theme data object that
    /// StoreThemeData put into the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.Data ReadThemeData(ThemeDataHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.Data ) gcHandle.Target;
    }

    /// <summary>
    /// Identical to ReadThemeData and gives the same object for the same slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.Data ReadThemeDataFallback(ThemeDataHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.Data ) gcHandle.Target;
    }

    /// <summary>
    /// Releases the theme data's GCHandle and zeroes the slot. Converting a zeroed slot back to a
    /// GCHandle throws InvalidOperationException, so a later read fails instead of reaching a
    /// released handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeThemeDataHandle(ThemeDataHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Like StoreColorMaterialsList, this allocates a fresh GCHandle rather than reusing the slot's
    /// existing one, so each call needs its own FreeThemeDataHandle.
    /// </summary>
    internal static unsafe ThemeDataHandle* StoreThemeData(ThemeDataHandle* handle, Syrevex.Shared.UI.WPF.GuiDlgWidgets.ColorThemeDlg.Data t)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(t));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Returns the hosted control from the slot's GCHandle. After CreateEmptyFastHostHandle and
    /// before any StoreFastHost it returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.UIElements.FastWindowsFormsHost ReadFastHost(FastHostHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.UIElements.FastWindowsFormsHost ) gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.UIElements.FastWindowsFormsHost ReadFastHostFallback(FastHostHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.UIElements.FastWindowsFormsHost ) gcHandle.Target;
    }

    /// <summary>
    /// Unlike StoreThemeData, this reuses the GCHandle already in the slot and only replaces its
    /// Target, so the slot must first be set up by CreateEmptyFastHostHandle. The handle stays the
    /// same however often Target is reassigned, so a single FreeFastHost still releases it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe FastHostHandle* StoreFastHost(FastHostHandle* handle, Syrevex.Shared.UI.WPF.UIElements.FastWindowsFormsHost t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        // Retargeting drops the handle's hold on the previous host object. Only the new t is kept
        // reachable through this slot.
        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Ends the life of the handle created by CreateEmptyFastHostHandle. The slot is zeroed so no
    /// reader can convert the released handle again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeFastHost(FastHostHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates the handle that StoreFastHost later retargets. It pairs with exactly one
    /// FreeFastHost.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe FastHostHandle* CreateEmptyFastHostHandle(FastHostHandle* handle)
    {
        System.IntPtr pointer;

        // GCHandle.Alloc accepts null and returns a valid handle with no target, which is what
        // lets Store methods assign Target later without allocating.
        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Reads the layout service object from the slot's GCHandle. This returns null while the handle
    /// created by CreateEmptyGfxLayoutHandle has not yet been given a target.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Services.DefaultGfxLayoutService ReadGfxLayoutService(GfxLayoutHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Services.DefaultGfxLayoutService ) gcHandle.Target;
    }

    /// <summary>
    /// Uses the same reuse-the-handle pattern as StoreFastHost, so it requires a slot already
    /// filled by CreateEmptyGfxLayoutHandle. The handle's identity never changes.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GfxLayoutHandle* StoreGfxLayoutService(GfxLayoutHandle* handle, Syrevex.Shared.Interop.Services.DefaultGfxLayoutService t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Releases the layout service handle and zeroes the slot. Call it once, after the last read or
    /// store on this slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGfxLayoutHandle(GfxLayoutHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates an empty-target handle for the layout service slot. StoreGfxLayoutService fills it
    /// and FreeGfxLayoutHandle releases it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe GfxLayoutHandle* CreateEmptyGfxLayoutHandle(GfxLayoutHandle* handle)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Computes the address of element _Pos by reading the array base from the vector's first 8
    /// bytes and adding _Pos times a 24-byte stride. For example, _Pos 3 lands 72 bytes past the
    /// base. The index is not checked, so the caller must keep _Pos below the element count.
    /// </summary>
    internal static unsafe std.Element* GetElementAt(std.ElementVector* vector, ulong _Pos)
    {
        return (std.Element*)((long)(_Pos * 24ul) + *(long*)vector);
    }

    /// <summary>
    /// Reinterprets the iterator's address as the address of its first pointer-sized field. Nothing
    /// is read or copied.
    /// </summary>
    internal static unsafe std.Element** CastToElementPointers(std.IteratorBase* iterator)
    {
        return (std.Element**)iterator;
    }

    /// <summary>
    /// Returns the color theme delegate proxy held by the slot's GCHandle, or null if the handle
    /// has no target yet.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg.delegate_proxy_type ReadColorThemeProxy(ColorThemeProxyHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg.delegate_proxy_type ) gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg.delegate_proxy_type ReadColorThemeProxyFallback(ColorThemeProxyHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg.delegate_proxy_type ) gcHandle.Target;
    }

    /// <summary>
    /// Retargets the existing handle to the new proxy, so the slot must come from
    /// CreateEmptyColorThemeProxy first.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ColorThemeProxyHandle* StoreColorThemeProxy(ColorThemeProxyHandle* handle, Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg.delegate_proxy_type t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Releases the proxy's GCHandle so the delegate object can be collected, then zeroes the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeColorThemeProxy(ColorThemeProxyHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates the empty-target handle that StoreColorThemeProxy later fills. It pairs with one
    /// FreeColorThemeProxy.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ColorThemeProxyHandle* CreateEmptyColorThemeProxy(ColorThemeProxyHandle* handle)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    internal static unsafe std.IteratorRef* CastIteratorBaseToRef(std.IteratorBase* iterator)
    {
        return (std.IteratorRef*)iterator;
    }

    internal static unsafe std.IteratorRef* CastToIteratorRef(std.IteratorHandle* iterator)
    {
        return (std.IteratorRef*)iterator;
    }

    internal static unsafe std.IteratorValue* IdentityPointer(std.IteratorValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Passes the holder's address, viewed as a StorageBuffer, to InitializeStorage together with
    /// size. The dummy argument is not read, and holder is returned so calls can be chained.
    /// </summary>
    internal static unsafe BufferHolder* InitializeBuffer(BufferHolder* holder, int size, int dummy)
    {
        InitializeStorage((StorageBuffer*)holder, size);

        return holder;
    }

    internal static unsafe std._Facet_base** IdentityFacetPointer(std._Facet_base** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the first facet pointer from the source array into the range's first 8 bytes. The tag
    /// argument only selects this overload and carries no data.
    /// </summary>
    internal static unsafe std.FacetRangeB* AssignFacetFromArgs(std.FacetRangeB* range, std._Zero_then_variadic_args_t tag, std._Facet_base** source)
    {
        *(long*)range = *(long*)source;

        return range;
    }

    /// <summary>
    /// Stores _Ptr into the range's first 8 bytes. No reference count or ownership change happens
    /// here.
    /// </summary>
    internal static unsafe std.FacetRangeC* AssignFacetPointer(std.FacetRangeC* range, std._Facet_base* _Ptr)
    {
        *(long*)range = (long)_Ptr;

        return range;
    }

    internal static unsafe std.FacetHandle* AssignFacetPointerAlt(std.FacetHandle* facet, std._Facet_base* _Ptr)
    {
        *(long*)facet = (long)_Ptr;

        return facet;
    }

    /// <summary>
    /// These casts relabel the same address. In every case the facet pointer sits in the first 8
    /// bytes of the range or handle.
    /// </summary>
    internal static unsafe std.FacetRange* CastFacetRangeBToRange(std.FacetRangeB* range)
    {
        return (std.FacetRange*)range;
    }

    internal static unsafe std.FacetRange* CastFacetRangeCToRange(std.FacetRangeC* range)
    {
        return (std.FacetRange*)range;
    }

    internal static unsafe std._Facet_base** GetFacetArrayB(std.FacetRangeB* range)
    {
        return (std._Facet_base**)range;
    }

    internal static unsafe std._Facet_base** GetFacetArrayC(std.FacetRangeC* range)
    {
        return (std._Facet_base**)range;
    }

    /// <summary>
    /// Reads the stored facet pointer and leaves the slot as it is, unlike TakeFacetPointer.
    /// </summary>
    internal static unsafe std._Facet_base* ReadFacetPointer(std.FacetHandle* facet)
    {
        return (std._Facet_base*) (*(long*)facet);
    }

    internal static unsafe std._Facet_base** GetFacetArrayFromB(std.FacetRangeB* range)
    {
        return (std._Facet_base**)range;
    }

    internal static unsafe std._Facet_base** GetFacetArrayFromC(std.FacetRangeC* range)
    {
        return (std._Facet_base**)range;
    }

    /// <summary>
    /// Moves the pointer out of the handle. It reads the stored value, writes 0 to the slot and
    /// returns the old value, so the caller now answers for that facet, and a second call returns
    /// null.
    /// </summary>
    internal static unsafe std._Facet_base* TakeFacetPointer(std.FacetHandle* facet)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)facet));

        *(long*)facet = 0L;

        return (std._Facet_base*) pointer;
    }

    internal static unsafe std.BufferAllocator* IdentityIterator(std.BufferAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns allocator unchanged. The _Al argument is not read.
    /// </summary>
    internal static unsafe std.BufferAllocator* IdentityWithAllocator(std.BufferAllocator* allocator, std.BufferAllocator* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Delegates to memmove, so the source and destination ranges may overlap. _Count is a byte
    /// count; for example, 5 copies five bytes, and the return value is _First1.
    /// </summary>
    internal static unsafe sbyte* CopyBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        return memmove(_First1, _First2, _Count);
    }

    internal static unsafe std.BitReference* IdentityBitRef(std.BitReference* _Val)
    {
        return _Val;
    }

    internal static unsafe void ReleaseIteratorBase(std._Iterator_base0* iterator, void* unused)
    {
    }

    /// <summary>
    /// Records only the character pointer in the first 8 bytes. The container argument is accepted
    /// but not stored.
    /// </summary>
    internal static unsafe std.StringPointerA* AssignStringPointer(std.StringPointerA* pointer, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(long*)pointer = (long)_Parg;

        return pointer;
    }

    internal static unsafe std.StringPointerB* AssignStringPointerAlt(std.StringPointerB* pointer, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(long*)pointer = (long)_Parg;

        return pointer;
    }

    internal static unsafe sbyte* IdentityCharPointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Reads back the character pointer written by AssignStringPointer without changing the slot.
    /// </summary>
    internal static unsafe sbyte* ReadStringPointer(std.StringPointerA* pointer)
    {
        return (sbyte*) (*(long*)pointer);
    }

    internal static unsafe sbyte* ReadStringPointerAlt(std.StringPointerB* pointer)
    {
        return (sbyte*) (*(long*)pointer);
    }

    /// <summary>
    /// Writes one byte with fputc and reports success as a boolean marshalled as a single byte.
    /// fputc returns -1 on failure, which becomes false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PutCharacter(sbyte _Byte, _iobuf* _File)
    {
        int written;

        if (fputc(_Byte, _File) == -1)
        {
            written = 0;
        }
        else
        {
            written = 1;
        }

        return written != 0;
    }

    /// <summary>
    /// The byte goes through an unsigned cast before ungetc, so a stored -1 is pushed back as 255
    /// instead of as the -1 that ungetc treats as end of file and refuses. A -1 result from ungetc
    /// becomes false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool UngetCharacter(sbyte* _Byte, _iobuf* _File)
    {
        int restored;

        if (ungetc(unchecked((byte) (*_Byte)), _File) == -1)
        {
            restored = 0;
        }
        else
        {
            restored = 1;
        }

        return restored != 0;
    }

    /// <summary>
    /// Maps the end-of-file marker -1 to 0 and passes every other value through. For example, 65
    /// stays 65 and -1 becomes 0.
    /// </summary>
    internal static unsafe int ToCharacterValue(int* _Meta)
    {
        int meta = *_Meta;

        int result;

        if (meta == -1)
        {
            result = 0;
        }
        else
        {
            result = meta;
        }

        return result;
    }

    /// <summary>
    /// Reports the largest unsigned 64-bit value whatever the allocator, so this limit on its own
    /// never rejects a size.
    /// </summary>
    internal static unsafe ulong MaxSizeOfBuffer(std.BufferAllocator* allocator)
    {
        return ulong.MaxValue;
    }

    internal static unsafe std.BufferAllocator* CastToBufferAllocator(std.BufferHandleA* buffer)
    {
        return (std.BufferAllocator*)buffer;
    }

    internal static unsafe std.BufferAllocator* CastToBufferAllocator(std.BufferHandleB* buffer)
    {
        return (std.BufferAllocator*)buffer;
    }

    /// <summary>
    /// Returns long.MaxValue widened to unsigned, about half of what MaxSizeOfBuffer reports. A
    /// size check against this limit therefore stops at 9223372036854775807.
    /// </summary>
    internal static unsafe ulong MaxAddressableSize(std.BufferLimits* limits)
    {
        return long.MaxValue;
    }

    internal static unsafe std.BitReference* CastToBitRef(std.BufferHandleA* buffer)
    {
        return (std.BitReference*)buffer;
    }

    internal static unsafe std.BitReference* CastToBitRefAlt(std.BufferHandleB* buffer)
    {
        return (std.BitReference*)buffer;
    }

    /// <summary>
    /// Unsigned comparison that returns _Left when *_Left &gt;= *_Right, so on a tie _Left wins.
    /// The argument order here is the opposite of SelectLesser.
    /// </summary>
    internal static unsafe ulong* SelectGreater(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Left >= *_Right)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }

        return result;
    }

    internal static ulong IdentitySize(ulong _Count)
    {
        return _Count;
    }

    /// <summary>
    /// Applies the same size split as AllocateBlock and leaves the allocator argument unused. A
    /// count of 4096 or more goes to AllocateLargeBlock, 1 to 4095 goes to Allocate, and 0 returns
    /// null. Counts are bytes, which equal characters for sbyte.
    /// </summary>
    internal static unsafe sbyte* AllocateCharBuffer(std.BufferAllocator* allocator, ulong _Count)
    {
        void* block;

        if (_Count >= 4096ul)
        {
            block = AllocateLargeBlock(_Count);
        }
        else if (_Count != 0ul)
        {
            block = Allocate(_Count);
        }
        else
        {
            block = null;
        }

        return (sbyte*) block;
    }

    internal static unsafe sbyte* IdentityCharPtr(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe sbyte** IdentityCharPtrPtr(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer value stored at source into _Ptr. The allocator is not consulted.
    /// </summary>
    internal static unsafe void AssignCharPtr(std.BufferAllocator* allocator, sbyte** _Ptr, sbyte** source)
    {
        *(long*)_Ptr = *(long*)source;
    }

    internal static unsafe void ReleaseBufferHandle(std.BufferHandleB* buffer)
    {
    }

    internal static unsafe std.BufferAllocator* CastToBufferAllocatorAlt(std.BufferHandleA* buffer)
    {
        return (std.BufferAllocator*)buffer;
    }

    internal static unsafe std.BufferAllocator* CastToBufferAllocatorAlt(std.BufferHandleB* buffer)
    {
        return (std.BufferAllocator*)buffer;
    }

    internal static unsafe void ReleaseCharPtrArray(std.BufferAllocator* allocator, sbyte** _Ptr)
    {
    }

    internal static unsafe sbyte** IdentityCharPtrArray(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe std.BufferAllocator* IdentityBufferHandle(std.BufferAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe std.BitReference.BitBlock* IdentityBitBlock(std.BitReference.BitBlock* block)
    {
        return block;
    }

    internal static unsafe void ReleaseBitBlock(std.BitReference.BitBlock* block)
    {
    }

    internal static unsafe void ReleaseBitRef(std.BitReference* reference)
    {
    }

    internal static unsafe void ReleaseBufferGroup(std.BufferHandleA* buffer)
    {
    }

    internal static unsafe void ReleaseBufferGroupAlt(std.BufferHandleB* buffer)
    {
    }

    internal static unsafe std.BitReference* CastToBitRefB(std.BufferHandleA* buffer)
    {
        return (std.BitReference*)buffer;
    }

    internal static unsafe std.BitReference* CastToBitRefC(std.BufferHandleB* buffer)
    {
        return (std.BitReference*)buffer;
    }

    internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Reads one byte with fgetc. On -1 it returns false and leaves *_Byte untouched; otherwise it
    /// stores the value truncated to a signed byte, so 200 is stored as -56.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReadCharacter(sbyte* _Byte, _iobuf* _File)
    {
        int character = fgetc(_File);

        if (character == -1)
        {
            return false;
        }

        *_Byte = unchecked((sbyte) character);

        return true;
    }

    /// <summary>
    /// Keeps only the low 8 bits as a signed byte. For example, 65 stays 65, 200 becomes -56 and -1
    /// stays -1.
    /// </summary>
    internal static unsafe sbyte ToSignedChar(int* _Meta)
    {
        return unchecked((sbyte) (*_Meta));
    }

    /// <summary>
    /// Reinterprets the byte as unsigned before widening, so -56 reads as 200. No real character
    /// value can then collide with the -1 end-of-file marker.
    /// </summary>
    internal static unsafe int ReadUnsignedChar(sbyte* _Ch)
    {
        return unchecked((byte) (*_Ch));
    }

    /// <summary>
    /// -1 is the value that the fputc, ungetc and fgetc checks above compare against.
    /// </summary>
    internal static int EndOfFileValue()
    {
        return -1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqualValues(int* _Left, int* _Right)
    {
        return *_Left == *_Right;
    }

    internal static void CleanupConstraintsStatic()
    {
    }

    internal static unsafe void RegisterConstraintsStaticCleanup()
    {
        // Registers CleanupConstraintsStatic to run at process exit through _atexit_m, as
        // RegisterThemeDlgStaticCleanup does for the theme dialog.
        _atexit_m((delegate*<void>)(&CleanupConstraintsStatic));
    }

    internal static unsafe void ReleaseConstraints(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiConstraints* constraints)
    {
    }

    /// <summary>
    /// Writes the flag into the first byte of the constraints structure. The parameter is
    /// marshalled as one byte, which matches the single byte written.
    /// </summary>
    internal static unsafe void SetConstraintsEnabled(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiConstraints* constraints, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool onOff)
    {
        *(bool*)constraints = onOff;
    }

    /// <summary>
    /// Squares directly when the exponent is 2, so PowerOf(1.5, 2) gives 2.25 with one
    /// multiplication. Any other exponent goes through Math.Pow; for example, PowerOf(2, 10) gives
    /// 1024.
    /// </summary>
    internal static double PowerOf(double _Xx, int _Yx)
    {
        if (_Yx == 2)
        {
            return _Xx * _Xx;
        }

        return System.Math.Pow(_Xx, _Yx);
    }

    /// <summary>
    /// Negates only values below zero, so -2.5 becomes 2.5. The value -0.0 passes the &gt;= 0 test
    /// and is returned as is, while NaN fails it and comes back negated, still NaN.
    /// </summary>
    internal static double AbsoluteValue(double value)
    {
        double result;

        if (value >= 0d)
        {
            result = value;
        }
        else
        {
            result = -value;
        }

        return result;
    }

    internal static unsafe void ShowDialogMessage(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg* dialog, sbyte* name)
    {
    }

    internal static unsafe void ShowDialogValue(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg* dialog, sbyte* name, double value)
    {
    }

    internal static unsafe void ShowDialogText(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg* dialog, sbyte* name, sbyte* text)
    {
    }

    internal static unsafe void ShowDialogString(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg* dialog, sbyte* name, GeoString* text)
    {
    }

    internal static unsafe void ShowDialogFormatted(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg* dialog, sbyte* name, int count, void* @params)
    {
    }

    internal static unsafe void ShowDialogBytes(Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg* dialog, sbyte* name, byte* data, uint length)
    {
    }

    internal static unsafe void ReleaseDialogFactory(IGuiDlgFactory* factory)
    {
    }

    internal static unsafe void RegisterGuiDialogStaticCleanup()
    {
        // Registers CleanupGuiDialogStatic with _atexit_m, following the same registration pattern
        // as the theme and constraints cleanups.
        _atexit_m((delegate*<void>)(&CleanupGuiDialogStatic));
    }

    internal static void CleanupGuiDialogStatic()
    {
    }

    internal static void InitGuiDialogStatics()
    {
    }

    internal static unsafe void ReleaseNativeBlock40S(NativeBlock40S* state)
    {
    }

    internal static unsafe void ReleaseGuiDialog(GuiDialog* dialog)
    {
    }

    /// <summary>
    /// Converts the slot back into a GCHandle and casts its Target to Window. A slot made by
    /// CreateEmptyWindowHandle gives null until StoreWindowHandle sets a window.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Windows.Window ReadWindowHandle(WindowHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (System.Windows.Window) gcHandle.Target;
    }

    /// <summary>
    /// Retargets the slot's existing handle to the window, so CreateEmptyWindowHandle must run
    /// first on this slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe WindowHandle* StoreWindowHandle(WindowHandle* handle, System.Windows.Window t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Releases the window's GCHandle and zeroes the slot. After this the window is no longer kept
    /// reachable through the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeWindowHandle(WindowHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates an empty-target handle for a window slot. It pairs with one FreeWindowHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe WindowHandle* CreateEmptyWindowHandle(WindowHandle* handle)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// The Target is cast to the docked tile interface, which throws InvalidCastException if the
    /// stored object does not implement it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.Framework.IDockedTile ReadDockedTileHandle(DockedTileHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.Framework.IDockedTile) gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.Framework.IDockedTile ReadDockedTileHandleFallback(DockedTileHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.Framework.IDockedTile) gcHandle.Target;
    }

    /// <summary>
    /// Replaces the Target of the handle made by CreateEmptyDockedTileHandle, keeping the same
    /// handle for FreeDockedTileHandle to release.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe DockedTileHandle* StoreDockedTile(DockedTileHandle* handle, Syrevex.Shared.UI.WPF.Framework.IDockedTile t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Releases the docked tile handle and zeroes the slot. Call it once per slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDockedTileHandle(DockedTileHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates the empty-target handle that StoreDockedTile later fills.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe DockedTileHandle* CreateEmptyDockedTileHandle(DockedTileHandle* handle)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Returns the content control held by the slot's GCHandle, cast to ContentControl.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Windows.Controls.ContentControl ReadContentControlHandle(ContentHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (System.Windows.Controls.ContentControl) gcHandle.Target;
    }

    /// <summary>
    /// Copy-constructs a slot. It reads the source GCHandle from r and gives this slot its own
    /// handle to the same control, leaving r unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ContentHandle* CopyContentHandle(ContentHandle* handle, ContentHandle* r)
    {
        System.IntPtr sourcePointer = ((System.IntPtr) (*(long*)r));

        System.IntPtr pointer;

        System.Runtime.InteropServices.GCHandle sourceHandle;

        sourceHandle = ((System.Runtime.InteropServices.GCHandle) sourcePointer);

        // Allocating a second handle, rather than copying r's integer, gives each slot its own
        // handle to release. Both handles keep the control alive, and each must be freed
        // separately.
        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Always allocates a new handle for t, like StoreThemeData, instead of reusing one already in
    /// the slot.
    /// </summary>
    internal static unsafe ContentHandle* StoreContentControl(ContentHandle* handle, System.Windows.Controls.ContentControl t)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(t));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Returns the dialog delegate proxy held by the slot, or null if its handle has no target yet.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg.delegate_proxy_type ReadDlgProxyHandle(DlgProxyHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg.delegate_proxy_type ) gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg.delegate_proxy_type ReadDlgProxyHandleFallback(DlgProxyHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg.delegate_proxy_type ) gcHandle.Target;
    }

    /// <summary>
    /// Retargets the existing proxy handle, so the slot must come from CreateEmptyDlgProxyHandle
    /// first.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DlgProxyHandle* StoreDlgProxy(DlgProxyHandle* handle, Syrevex.Shared.Interop.Services.WpfGui.WpfGuiDlg.delegate_proxy_type t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Releases the proxy's GCHandle and zeroes the slot so no reader converts the released handle
    /// again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeDlgProxyHandle(DlgProxyHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates the empty-target handle that StoreDlgProxy later fills. It pairs with one
    /// FreeDlgProxyHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DlgProxyHandle* CreateEmptyDlgProxyHandle(DlgProxyHandle* handle)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    internal static unsafe void ReleaseDialogActionCallback(OnDialogActionGuiCallback* callback)
    {
    }

    internal static unsafe void RegisterMaterialDialogStaticCleanup()
    {
        // Registers CleanupMaterialDialogStatic with _atexit_m, like the other static cleanup
        // registrations here.
        _atexit_m((delegate*<void>)(&CleanupMaterialDialogStatic));
    }

    internal static void CleanupMaterialDialogStatic()
    {
    }

    internal static void InitMaterialDialogStatics()
    {
    }

    internal static unsafe void ReleaseNativeBlock40T(NativeBlock40T* state)
    {
    }

    internal static unsafe void ReleaseMaterialDialog(IEditMaterialDialog* dialog)
    {
    }

    /// <summary>
    /// Raw pointer read of the scene interface from the slot's first 8 bytes. No GCHandle is
    /// involved, and the pointer's lifetime is managed elsewhere.
    /// </summary>
    internal static unsafe ISGfxScene* ReadGfxSceneHandle(GfxSceneHandle* handle)
    {
        return (ISGfxScene*)(*(long*)handle);
    }

    internal static unsafe ISGfxScene* ReadGfxSceneHandleFallback(GfxSceneHandle* handle)
    {
        return (ISGfxScene*)(*(long*)handle);
    }

    /// <summary>
    /// Raw pointer read of the material scene interface, following the same rules as
    /// ReadGfxSceneHandle.
    /// </summary>
    internal static unsafe IGfxMaterialScene* ReadMaterialSceneHandle(MaterialSceneHandle* handle)
    {
        return (IGfxMaterialScene*)(*(long*)handle);
    }

    internal static unsafe IGfxMaterialScene* ReadMaterialSceneHandleFallback(MaterialSceneHandle* handle)
    {
        return (IGfxMaterialScene*)(*(long*)handle);
    }

    /// <summary>
    /// Raw pointer read of the node action interface from the slot's first 8 bytes.
    /// </summary>
    internal static unsafe IGeoNodeAction* ReadNodeActionHandle(NodeActionHandle* handle)
    {
        return (IGeoNodeAction*)(*(long*)handle);
    }

    /// <summary>
    /// Returns the light dialog adaptor held by the slot's GCHandle, cast to the adaptor type.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.UI.WPF.GuiDlgWidgets.MaterialLightDialogAdaptor ReadLightDialogHandle(LightDialogHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.UI.WPF.GuiDlgWidgets.MaterialLightDialogAdaptor) gcHandle.Target;
    }

    /// <summary>
    /// Only replaces the Target of the handle already in the slot, such as one written by
    /// AllocateLightDialogHandle. The slot must therefore hold a live handle first.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe LightDialogHandle* StoreLightDialog(LightDialogHandle* handle, Syrevex.Shared.UI.WPF.GuiDlgWidgets.MaterialLightDialogAdaptor t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }

    /// <summary>
    /// Releases the adaptor's GCHandle and zeroes the slot. This ends what
    /// AllocateLightDialogHandle started.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeLightDialogHandle(LightDialogHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Free();

        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates the handle that StoreLightDialog later retargets. Calling it again on a filled slot
    /// overwrites the handle's integer without releasing the earlier handle.
    /// </summary>
    internal static unsafe LightDialogHandle* AllocateLightDialogHandle(LightDialogHandle* handle, Syrevex.Shared.UI.WPF.GuiDlgWidgets.MaterialLightDialogAdaptor t)
    {
        System.IntPtr pointer;

        pointer = ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(t));

        *(long*)handle = (long)pointer.ToPointer();

        return handle;
    }

    /// <summary>
    /// Returns the embedded dialog held by the slot's GCHandle, cast to its dialog type.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Embedded.WpfExtDialog ReadExtDialogHandle(ExtDialogHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Embedded.WpfExtDialog) gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Syrevex.Shared.Interop.Embedded.WpfExtDialog ReadExtDialogHandleFallback(ExtDialogHandle* handle)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        return (Syrevex.Shared.Interop.Embedded.WpfExtDialog) gcHandle.Target;
    }

    /// <summary>
    /// Replaces only the Target of the handle already in the slot, so the slot must hold a live
    /// GCHandle before this is called.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ExtDialogHandle* StoreExtDialog(ExtDialogHandle* handle, Syrevex.Shared.Interop.Embedded.WpfExtDialog t)
    {
        System.IntPtr pointer = ((System.IntPtr) (*(long*)handle));

        System.Runtime.InteropServices.GCHandle gcHandle;

        gcHandle = ((System.Runtime.InteropServices.GCHandle) pointer);

        gcHandle.Target = t;

        return handle;
    }
}
