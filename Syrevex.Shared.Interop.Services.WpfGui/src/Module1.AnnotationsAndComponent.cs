/*
 * Connects the native host to managed WPF objects for a GUI component. Most of it is groups of
 * helpers that keep a managed object in a native 64-bit slot through a GCHandle. Alloc fills the
 * slot, either empty or with an object, and Set swaps the handle's target. Get and Peek read the
 * target, and Free releases the handle and zeroes the slot, so each slot needs Alloc before any
 * Get or Set, and Free after the last use. Other helpers reinterpret native pointers and forward
 * them to module routines such as DestroyNativeList, DestroyNativeArray and AssignGeoString, or
 * queue static cleanups through _atexit_m. A WPF group turns a mouse position or an edit box into
 * the integer Tag of a tree-list row and maps mouse buttons to bit codes.
 */
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

internal partial class Module1
{
  internal static unsafe void RegisterDeviationRendererStaticCleanup()
  {
    // Queues the cleanup to run at process exit through the module's atexit list; entries run in
    // reverse order of registration.
    Module1._atexit_m((delegate*<void>) &Module1.CleanupDeviationRendererStatic);
  }

  internal static void CleanupDeviationRendererStatic()
  {
  }

  internal static void InitDeviationRendererStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40G(NativeBlock40G* a)
  {
  }

  internal static unsafe void ReleaseDeviationAnnotationRenderer(IGeoDeviationAnnotationRenderer* a)
  {
  }

  internal static unsafe void RegisterCompareFeaturesRendererStaticCleanup()
  {
    // Passes the address of a static method as an unmanaged function pointer, so the cleanup
    // method must stay static, parameterless and void to fit delegate*<void>.
    Module1._atexit_m((delegate*<void>) &Module1.CleanupCompareFeaturesRendererStatic);
  }

  internal static void CleanupCompareFeaturesRendererStatic()
  {
  }

  internal static void InitCompareFeaturesRendererStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40F(NativeBlock40F* a)
  {
  }

  internal static unsafe void ReleaseCompareFeaturesAnnotationRenderer(IGeoCompareFeaturesAnnotationRenderer* a)
  {
  }

  internal static unsafe void RegisterMeasureFeaturesRendererStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupMeasureFeaturesRendererStatic);
  }

  internal static void CleanupMeasureFeaturesRendererStatic()
  {
  }

  internal static void InitMeasureFeaturesRendererStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40J(NativeBlock40J* a)
  {
  }

  internal static unsafe void ReleaseMeasureFeaturesAnnotationRenderer(IGeoMeasureFeaturesAnnotationRenderer* a)
  {
  }

  internal static unsafe void RegisterTextualRendererStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupTextualRendererStatic);
  }

  internal static void CleanupTextualRendererStatic()
  {
  }

  internal static void InitTextualRendererStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40L(NativeBlock40L* a)
  {
  }

  internal static unsafe void ReleaseTextualAnnotationRenderer(IGeoTextualAnnotationRenderer* a)
  {
  }

  [SecuritySafeCritical]
  internal static unsafe ITextualAnnotationInfo GetTextualAnnotationInfo(TextualAnnotationInfoHandle* a)
  {
    // The native slot holds a 64-bit GCHandle value; the slot must have been filled by
    // AllocTextualAnnotationInfo and not yet freed, or FromIntPtr throws.
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // The cast throws InvalidCastException when the handle holds an object that is not an
    // ITextualAnnotationInfo; a handle whose target is still null casts to null without error.
    return (ITextualAnnotationInfo) GCHandle.FromIntPtr(target).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe TextualAnnotationInfoHandle* SetTextualAnnotationInfo(TextualAnnotationInfoHandle* a, ITextualAnnotationInfo t)
  {
    // A zero slot makes GCHandle.FromIntPtr throw InvalidOperationException, so Set works only on
    // a slot that Alloc has filled and Free has not yet cleared.
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // GCHandle is a struct, but setting Target on the copy changes the shared handle table entry,
    // so the native slot sees the new object without rewriting the slot.
    GCHandle handle = GCHandle.FromIntPtr(target);
    handle.Target = t;
    // Returns the same slot pointer, so the call can be used as the value of an assignment in the
    // native style.
    return a;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeTextualAnnotationInfo(TextualAnnotationInfoHandle* a)
  {
    // A second Free on the same slot reads the zero written by the first and throws in FromIntPtr
    // instead of freeing another handle.
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // After Free the slot is zeroed so a later Get on it fails at once instead of reaching a
    // recycled handle.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe TextualAnnotationInfoHandle* AllocTextualAnnotationInfo(TextualAnnotationInfoHandle* a)
  {
    // Allocates an empty normal handle; Get returns null until Set stores an object, and the
    // handle keeps that object alive for the garbage collector until Free.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    // The slot is overwritten without reading its old value, so a handle already stored there is
    // not released here; each Alloc needs its own matching Free.
    return a;
  }

  [SecuritySafeCritical]
  internal static unsafe IMeasureFeaturesAnnotationInfo GetMeasureFeaturesAnnotationInfo(MeasureFeaturesAnnotationInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Same read as the textual helper: rebuild the handle from the 64-bit slot and cast its
    // target, which is null if nothing was set after Alloc.
    return (IMeasureFeaturesAnnotationInfo) GCHandle.FromIntPtr(target).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe MeasureFeaturesAnnotationInfoHandle* SetMeasureFeaturesAnnotationInfo(MeasureFeaturesAnnotationInfoHandle* a, IMeasureFeaturesAnnotationInfo t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    // Changes only the handle's target; the slot value written by
    // AllocMeasureFeaturesAnnotationInfo stays the same, so native copies of that value remain
    // valid.
    handle.Target = t;
    return a;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeMeasureFeaturesAnnotationInfo(MeasureFeaturesAnnotationInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Free has to come after the last Get or Set on this slot, since both rebuild the handle from
    // the slot value that is cleared next.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe MeasureFeaturesAnnotationInfoHandle* AllocMeasureFeaturesAnnotationInfo(MeasureFeaturesAnnotationInfoHandle* a)
  {
    // Starts with no target; SetMeasureFeaturesAnnotationInfo supplies the object afterwards, and
    // until then Get returns null.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  [SecuritySafeCritical]
  internal static unsafe ICompareFeaturesAnnotationInfo GetCompareFeaturesAnnotationInfo(CompareFeaturesAnnotationInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Throws InvalidCastException if the target does not implement ICompareFeaturesAnnotationInfo;
    // returns null for an empty handle.
    return (ICompareFeaturesAnnotationInfo) GCHandle.FromIntPtr(target).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe CompareFeaturesAnnotationInfoHandle* SetCompareFeaturesAnnotationInfo(CompareFeaturesAnnotationInfoHandle* a, ICompareFeaturesAnnotationInfo t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    // The previous target is no longer held by this handle after the assignment, so the garbage
    // collector can reclaim it once nothing else references it.
    handle.Target = t;
    return a;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeCompareFeaturesAnnotationInfo(CompareFeaturesAnnotationInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // After this the slot reads zero, which marks it as released for any code that checks the
    // slot.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe CompareFeaturesAnnotationInfoHandle* AllocCompareFeaturesAnnotationInfo(CompareFeaturesAnnotationInfoHandle* a)
  {
    // Empty allocation; a later SetCompareFeaturesAnnotationInfo stores the object.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  [SecuritySafeCritical]
  internal static unsafe IAnnotationFontInfo GetAnnotationFontInfo(AnnotationFontInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Reads the font info through the handle in the slot; the result is null when no Set has run
    // since Alloc.
    return (IAnnotationFontInfo) GCHandle.FromIntPtr(target).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe AnnotationFontInfoHandle* SetAnnotationFontInfo(AnnotationFontInfoHandle* a, IAnnotationFontInfo t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    // Replaces the font info seen by every holder of this slot value, because they all share one
    // handle table entry.
    handle.Target = t;
    return a;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeAnnotationFontInfo(AnnotationFontInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Releases the handle and clears the slot in that order; the slot value is still needed to
    // find the handle to free.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe AnnotationFontInfoHandle* AllocAnnotationFontInfo(AnnotationFontInfoHandle* a)
  {
    // Empty handle; the font info object arrives later through SetAnnotationFontInfo.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  [SecuritySafeCritical]
  internal static unsafe IDeviationAnnotationInfo GetDeviationAnnotationInfo(DeviationAnnotationInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Cast of the stored target to IDeviationAnnotationInfo; null passes through when the handle
    // has no target.
    return (IDeviationAnnotationInfo) GCHandle.FromIntPtr(target).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe DeviationAnnotationInfoHandle* SetDeviationAnnotationInfo(DeviationAnnotationInfoHandle* a, IDeviationAnnotationInfo t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    // Same in-place swap of the target as the other Set helpers; the slot pointer a is returned
    // unchanged.
    handle.Target = t;
    return a;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeDeviationAnnotationInfo(DeviationAnnotationInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Frees the deviation handle and zeroes the slot so a later Get fails at once.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe DeviationAnnotationInfoHandle* AllocDeviationAnnotationInfo(DeviationAnnotationInfoHandle* a)
  {
    // Empty handle stored in the slot; SetDeviationAnnotationInfo fills it.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  internal static unsafe uint GetIdValue(GeoID* a)
  {
    // Reads the first four bytes of the id as its numeric value.
    return *(uint*) a;
  }

  [SpecialName]
  internal static unsafe GeoID* AssignId(GeoID* a, GeoID* other)
  {
    // Copies the id's contents through CopyGeoId rather than sharing the pointer, then returns a
    // so the call behaves like an assignment expression.
    Module1.CopyGeoId(a, other);
    return a;
  }

  internal static unsafe sbyte* GetCStringText(GeoCString* a)
  {
    // The C string object starts with a pointer to its characters; the text is returned without
    // copying, so it is valid only while the object lives.
    return (sbyte*) *(long*) a;
  }

  internal static unsafe void ReleaseUnknown(IGeoUnknown* a)
  {
    // Reinterprets the interface pointer as a GeoShared at the same address and releases it
    // through ReleaseShared.
    Module1.ReleaseShared((GeoShared*) a);
  }

  internal static unsafe void ReleaseItemFactory(GeoItemFactory* a)
  {
  }

  internal static unsafe void ReleaseId(GeoID* a)
  {
  }

  internal static unsafe void ReleaseStdPath(GeoStdPath* a)
  {
    // The standard path is reinterpreted as a GeoFileName at the same address and released through
    // ReleaseFileName.
    Module1.ReleaseFileName((GeoFileName*) a);
  }

  internal static unsafe void ReleaseCallbackObject(ICallbackObject* a)
  {
  }

  internal static unsafe void ReleaseCallbackObjectInternal(ICallbackObjectInternal* a)
  {
  }

  internal static unsafe void ReleaseCanvasMenuHandlerStartupTask(CanvasMenuHandlerStartupTask* a)
  {
  }

  internal static unsafe void DisposeCanvasMenuHandlerStartupTask(CanvasMenuHandlerStartupTask* a)
  {
  }

  internal static unsafe void RegisterCanvasMenuHandlerStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupCanvasMenuHandlerStatic);
  }

  internal static void CleanupCanvasMenuHandlerStatic()
  {
  }

  internal static void InitCanvasMenuHandlerStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40D(NativeBlock40D* a)
  {
  }

  internal static unsafe void ReleaseNativeBlock72(NativeBlock72* a)
  {
    // NativeBlock72, NativeBlock55 and NativeList all release through DestroyNativeList by
    // reinterpreting their pointer as NativeListBase.
    Module1.DestroyNativeList((NativeListBase*) a);
  }

  internal static unsafe void ReleaseNativeBlock55(NativeBlock55* a)
  {
    Module1.DestroyNativeList((NativeListBase*) a);
  }

  internal static unsafe void RegisterCanvasMenuStartupTaskStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupCanvasMenuStartupTaskStatic);
  }

  internal static void CleanupCanvasMenuStartupTaskStatic()
  {
  }

  internal static void InitCanvasMenuStartupTaskStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40E(NativeBlock40E* a)
  {
  }

  internal static unsafe void CreateCanvasMenuHandler(CanvasMenuHandlerStartupTask* a)
  {
    // Allocates 128 bytes for the handler and runs its constructor; the size must match the size
    // passed to delete below.
    CanvasMenuHandler* menuHandlerPtr = (CanvasMenuHandler*) Module1.Allocate(128UL);
    // Set only after construction finishes, so the finally block frees the memory only when the
    // constructor threw.
    bool flag = false;
    try
    {
      // A null allocation skips construction but still counts as success, so nothing is freed.
      if (menuHandlerPtr != null)
        Module1.ConstructCanvasMenuHandler(menuHandlerPtr, 1);
      flag = true;
    }
    finally
    {
      // On an exception the raw block is freed before the exception continues upward, so no memory
      // leaks from a failed construction.
      if (!flag)
        Module1.delete(menuHandlerPtr, 128UL);
    }
  }

  internal static unsafe void ReleaseNativeList(NativeList* a)
  {
    Module1.DestroyNativeList((NativeListBase*) a);
  }

  internal static unsafe ICallbackObject* GetCallbackObject(NativeBlock111* a)
  {
    // Reads the interface pointer stored in the first eight bytes of the block; nothing else about
    // the block is touched.
    return (ICallbackObject*) *(long*) a;
  }

  internal static unsafe ICallbackObject* PeekCallbackObject(NativeBlock111* a)
  {
    // Same read as GetCallbackObject; both return the raw stored pointer.
    return (ICallbackObject*) *(long*) a;
  }

  internal static unsafe ICallbackObjectInternal* GetCallbackObjectInternal(CallbackObjectInternalHandle* a)
  {
    // Returns the internal callback interface pointer held in the handle's first eight bytes.
    return (ICallbackObjectInternal*) *(long*) a;
  }

  internal static unsafe void ReleaseNativeBlock40B(NativeBlock40B* a)
  {
  }

  internal static unsafe void ReleaseNativeBlock40C(NativeBlock40C* a)
  {
  }

  internal static unsafe void FinishCanvasMenuHandlerStartupTask(CanvasMenuHandlerStartupTask* a)
  {
  }

  internal static unsafe void ReleaseStartupTask(IGeoStartupTask* a)
  {
  }

  internal static unsafe void ReleaseNativeBlock8B(NativeBlock8B* a)
  {
  }

  internal static unsafe NativeList* ConstructNativeList(NativeList* a, int size, int dummy)
  {
    // Initializes the list with the requested size through InitNativeList and returns a, so
    // construction can be used as an expression.
    Module1.InitNativeList((NativeListBase*) a, size);
    return a;
  }

  internal static unsafe void SwapInts(int* a, int* b)
  {
    // Uses a temporary so the swap stays correct even when both pointers refer to the same int.
    int num = *b;
    *b = *a;
    *a = num;
  }

  internal static unsafe void SwapCStringPointers(GeoCString** _Left, GeoCString** _Right)
  {
    // Swaps the two stored pointers as raw 64-bit values; the strings themselves are not moved.
    GeoCString* geoCStringPtr = (GeoCString*) *(long*) _Left;
    *(long*) _Left = *(long*) _Right;
    *(long*) _Right = (long) geoCStringPtr;
  }

  internal static unsafe GeoCString** PassCStringPointer(GeoCString** _Arg)
  {
    return _Arg;
  }

  internal static unsafe int* PassIntPointer(int* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void SwapIntValues(int* _Left, int* _Right)
  {
    // Same three-step swap as SwapInts, with the temporary taken from the left value first.
    int num = *_Left;
    *_Left = *_Right;
    *_Right = num;
  }

  internal static unsafe void ReleaseVector(GeoVector* a)
  {
  }

  internal static unsafe void ConstructCmdHandler(CmdHandler* a, GeoString* menuName, ICmd* cmd, GeoCString* refName, GeoCString* sensitivityName, GeoFileName* img)
  {
  }

  internal static unsafe void RegisterCmdHandlerStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupCmdHandlerStatic);
  }

  internal static void CleanupCmdHandlerStatic()
  {
  }

  internal static void InitCmdHandlerStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock48A(NativeBlock48A* a)
  {
  }

  internal static unsafe void ReleaseCmdHandlerInterface(ICmdHandler* a)
  {
  }

  internal static unsafe void ReleaseListener(IGeoListener* a)
  {
  }

  internal static unsafe IGeoSubject* GetSubject(SubjectHandle* a)
  {
    // Reads the stored subject pointer from the handle's first eight bytes; PeekSubject below
    // performs the identical read.
    return (IGeoSubject*) *(long*) a;
  }

  internal static unsafe IGeoSubject* PeekSubject(SubjectHandle* a)
  {
    return (IGeoSubject*) *(long*) a;
  }

  [SecuritySafeCritical]
  internal static unsafe DropdownList GetDropdownList(DropdownListHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Throws InvalidCastException if the handle's target is not a DropdownList.
    return (DropdownList) GCHandle.FromIntPtr(target).Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeDropdownList(DropdownListHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Clearing the slot after Free lets a zero value mark a released dropdown slot.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  internal static unsafe DropdownListHandle* AllocDropdownList(DropdownListHandle* a, DropdownList t)
  {
    // Unlike the other Alloc helpers, this stores the given list at once, so Get returns it
    // directly without a Set.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(t);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  internal static unsafe void ReleaseStringAdaptor(GeoStringAdaptor* a)
  {
    // The adaptor is reinterpreted as the GeoString at its own address and released through
    // ReleaseString.
    Module1.ReleaseString((GeoString*) a);
  }

  internal static unsafe void ReleaseNativeBlock73(NativeBlock73* a)
  {
    // NativeBlock73, NativeBlock59 and NativeArray all release through DestroyNativeArray with the
    // pointer reinterpreted as NativeArrayBase.
    Module1.DestroyNativeArray((NativeArrayBase*) a);
  }

  internal static unsafe void ReleaseNativeBlock59(NativeBlock59* a)
  {
    Module1.DestroyNativeArray((NativeArrayBase*) a);
  }

  internal static unsafe void ReleaseNativeArray(NativeArray* a)
  {
    Module1.DestroyNativeArray((NativeArrayBase*) a);
  }

  internal static unsafe NativeArray* ConstructNativeArray(NativeArray* a, int size, int dummy)
  {
    // Initializes the array with the requested size through InitNativeArray and returns a.
    Module1.InitNativeArray((NativeArrayBase*) a, size);
    return a;
  }

  internal static unsafe PointerArray* ConstructPointerArray(PointerArray* a, int size, int dummy)
  {
    // Initializes the pointer array with the requested size through InitPointerArray and returns
    // a.
    Module1.InitPointerArray((PointerArrayBase*) a, size);
    return a;
  }

  internal static unsafe GeoString** PassStringPointer(GeoString** _Arg)
  {
    return _Arg;
  }

  internal static unsafe GeoString* AsString(GeoStringAdaptor* a)
  {
    // Gives the adaptor's address as a GeoString pointer; no conversion or copy takes place.
    return (GeoString*) a;
  }

  internal static unsafe IUnitServiceV2* GetUnitService(UnitServiceHandle* a)
  {
    // Returns the unit service interface pointer stored in the handle's first eight bytes.
    return (IUnitServiceV2*) *(long*) a;
  }

  internal static unsafe GeoStringAdaptor* AssignString(GeoStringAdaptor* a, double x)
  {
    // The double, GeoString* and int overloads all forward to AssignGeoString with the adaptor
    // seen as a GeoString and return a for chaining.
    Module1.AssignGeoString((GeoString*) a, x);
    return a;
  }

  internal static unsafe GeoStringAdaptor* AssignString(GeoStringAdaptor* a, GeoString* x)
  {
    Module1.AssignGeoString((GeoString*) a, x);
    return a;
  }

  internal static unsafe void RegisterHardProbeStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupHardProbeStatic);
  }

  internal static void CleanupHardProbeStatic()
  {
  }

  internal static void InitHardProbeStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40I(NativeBlock40I* a)
  {
  }

  [SecuritySafeCritical]
  internal static unsafe HardProbeInfo GetHardProbeInfo(HardProbeInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Get and Peek perform the same read; neither changes the handle or the slot.
    return (HardProbeInfo) GCHandle.FromIntPtr(target).Target;
  }

  [SecuritySafeCritical]
  internal static unsafe HardProbeInfo PeekHardProbeInfo(HardProbeInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    return (HardProbeInfo) GCHandle.FromIntPtr(target).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe HardProbeInfoHandle* SetHardProbeInfo(HardProbeInfoHandle* a, HardProbeInfo t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    // Once the target is replaced, the earlier HardProbeInfo can be collected if nothing else
    // references it.
    handle.Target = t;
    return a;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeHardProbeInfo(HardProbeInfoHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Releases the hard-probe handle and zeroes the slot so the slot marks the object as gone.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe HardProbeInfoHandle* AllocHardProbeInfo(HardProbeInfoHandle* a)
  {
    // Empty handle; SetHardProbeInfo supplies the HardProbeInfo object later.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  [SecuritySafeCritical]
  internal static unsafe StackPanel GetStackPanel(StackPanelHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Casts the handle's target to StackPanel; an empty handle gives null.
    return (StackPanel) GCHandle.FromIntPtr(target).Target;
  }

  [SecuritySafeCritical]
  internal static unsafe StackPanel PeekStackPanel(StackPanelHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Same read as GetStackPanel.
    return (StackPanel) GCHandle.FromIntPtr(target).Target;
  }

  internal static unsafe GeoStringAdaptor* AssignString(GeoStringAdaptor* a, int x)
  {
    // Integer overload of the string assignment; AssignGeoString does the conversion of x.
    Module1.AssignGeoString((GeoString*) a, x);
    return a;
  }

  internal static unsafe GeoString* GetStringAt(NativeBlock59* a, int index)
  {
    // Fetches the string at index through NativeArrayStringAt, with the block reinterpreted as
    // NativeArrayBase; index handling is left to that routine.
    return Module1.NativeArrayStringAt((NativeArrayBase*) a, index);
  }

  internal static unsafe GeoString* PassString(GeoString* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void RegisterComponentCustomizerStaticCleanup()
  {
    // Queues the component customizer's static cleanup on the module's atexit list.
    Module1._atexit_m((delegate*<void>) &Module1.CleanupComponentCustomizerStatic);
  }

  internal static void CleanupComponentCustomizerStatic()
  {
  }

  /// <summary>
  /// The U1 marshal attribute passes the result to native code as a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCustomizerActive(guiWPFInternalComponentCustomizer* a)
  {
    // Always reports the customizer as active, whatever the argument.
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsCustomizerReady(guiWPFInternalComponentCustomizer* a)
  {
    // Like IsCustomizerActive, this returns true for any argument, including null.
    return true;
  }

  internal static void InitComponentCustomizerStatics()
  {
  }

  internal static unsafe void InitClassFactory()
  {
    // Stores the created factory in the module-wide g_classFact, cast to the IGeoClassFactory
    // interface.
    Module1.g_classFact = (IGeoClassFactory*) Module1.CreateDefaultClassFactory();
  }

  internal static unsafe void ReleaseInternalComponentCustomizer(guiWPFInternalComponentCustomizer* a)
  {
  }

  internal static unsafe void ReleaseComponentCustomizer(IGeoComponentCustomizer* a)
  {
  }

  internal static unsafe void ReleaseStaticComponentFactory(GeoStaticBaseComponentFact* a)
  {
  }

  internal static unsafe void ReleaseComponentFactory(IGeoComponentFactory* a)
  {
  }

  internal static unsafe IGeoClcBinary* GetClcBinary(GeoStaticBaseComponent* a)
  {
    // Ignores a and returns the module's CLC binary, so every component passed in reports the same
    // one.
    return Module1.GetModuleClcBinary();
  }

  internal static unsafe sbyte* GetComponentName(GeoStaticBaseComponent* a)
  {
    // Returns the module-wide name pointer g_cmpName for any a.
    return Module1.g_cmpName;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SupportsComponent(GeoStaticBaseComponent* a)
  {
    // Reports support for any component pointer.
    return true;
  }

  internal static unsafe void OnComponentLoad(GeoStaticBaseComponent* a)
  {
  }

  internal static unsafe void OnComponentUnload(GeoStaticBaseComponent* a)
  {
  }

  internal static unsafe sbyte* GetComponentAlias(GeoStaticBaseComponent* a)
  {
    // Always returns a null alias.
    return null;
  }

  internal static unsafe void SetAssertBreakEnabled(GeoStaticBaseComponent* a, [MarshalAs(UnmanagedType.U1)] bool value)
  {
    // Forwards the flag to RgiAssertHandlerSetBreakEnabled; the component pointer is ignored, so
    // the setting is not kept per component.
    Module1.RgiAssertHandlerSetBreakEnabled(value);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GetAssertBreakEnabled(GeoStaticBaseComponent* a)
  {
    // Reads back the same assert-handler flag that SetAssertBreakEnabled writes, again without
    // using a.
    return Module1.RgiAssertHandlerGetBreakEnabled();
  }

  internal static unsafe void OnComponentTerminate(GeoStaticBaseComponent* a)
  {
  }

  internal static unsafe int EntryPoint(int* ver, IGeoComponent** ppComponent)
  {
    // Forwards through the module-wide g_EntryPoint function pointer, passing ver and ppComponent
    // unchanged and returning its status as is.
    return Module1.g_EntryPoint(ver, ppComponent);
  }

  internal static unsafe void ReleaseComponentInternal(IGeoCompInternal* a)
  {
  }

  internal static unsafe void ReleaseComponent(IGeoComponent* a)
  {
  }

  internal static unsafe GeoErrorSeverity* AssignSeverity(GeoErrorSeverity* a, GeoErrorSeverity.Value v)
  {
    *(int*) a = (int) v;
    // Stores the enum's integer value in the first four bytes of the severity object and returns
    // a.
    return a;
  }

  internal static unsafe IGeoTest* GetTest(GeoTestHolderBase* a)
  {
    // Returns the test interface pointer held in the holder's first eight bytes.
    return (IGeoTest*) *(long*) a;
  }

  internal static unsafe TestList* ConstructTestList(TestList* a, int size, int dummy)
  {
    // Initializes the test list with the requested size through InitTestList and returns a.
    Module1.InitTestList((TestListBase*) a, size);
    return a;
  }

  internal static unsafe void ReleaseClcBinary(IGeoClcBinary* a)
  {
  }

  internal static unsafe void ReleaseTableServiceStartupTask(TableServiceStartupTask* a)
  {
  }

  internal static unsafe void DisposeTableServiceStartupTask(TableServiceStartupTask* a)
  {
  }

  internal static unsafe void RegisterTableServiceStartupTaskStaticCleanup()
  {
    Module1._atexit_m((delegate*<void>) &Module1.CleanupTableServiceStartupTaskStatic);
  }

  internal static void CleanupTableServiceStartupTaskStatic()
  {
  }

  internal static unsafe void RegisterTableServiceStaticCleanup()
  {
    // The table service and its startup task each add their own atexit entry, so both cleanup
    // methods are queued independently.
    Module1._atexit_m((delegate*<void>) &Module1.CleanupTableServiceStatic);
  }

  internal static void CleanupTableServiceStatic()
  {
  }

  internal static void InitTableServiceStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock48B(NativeBlock48B* a)
  {
  }

  internal static unsafe void ReleaseTableService(IGuiTableService* a)
  {
  }

  internal static unsafe void ReleaseShutdownListener(IShutdownListener* a)
  {
  }

  internal static void InitExcelExportStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40K(NativeBlock40K* a)
  {
  }

  [SecuritySafeCritical]
  internal static unsafe ExcelExportSvcManaged GetExcelExportService(ExcelExportServiceHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Casts the stored target to ExcelExportSvcManaged; the handle was filled with the service at
    // allocation time.
    return (ExcelExportSvcManaged) GCHandle.FromIntPtr(target).Target;
  }

  [SecuritySafeCritical]
  internal static unsafe ExcelExportSvcManaged PeekExcelExportService(ExcelExportServiceHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    return (ExcelExportSvcManaged) GCHandle.FromIntPtr(target).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe ExcelExportServiceHandle* SetExcelExportService(ExcelExportServiceHandle* a, ExcelExportSvcManaged t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    handle.Target = t;
    // Replaces the export service held by the handle; the slot value stays the same.
    return a;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeExcelExportService(ExcelExportServiceHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Frees the export service handle and zeroes the slot; the service becomes collectable if
    // nothing else holds it.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  internal static unsafe ExcelExportServiceHandle* AllocExcelExportService(ExcelExportServiceHandle* a, ExcelExportSvcManaged t)
  {
    // Stores the export service object at allocation time; the handle keeps it reachable until
    // FreeExcelExportService runs.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(t);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  [SecuritySafeCritical]
  internal static unsafe TablePanel GetTablePanel(TablePanelHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Casts the target to TablePanel; null until SetTablePanel stores one.
    return (TablePanel) GCHandle.FromIntPtr(target).Target;
  }

  [SecuritySafeCritical]
  internal static unsafe TablePanel PeekTablePanel(TablePanelHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    return (TablePanel) GCHandle.FromIntPtr(target).Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe TablePanelHandle* SetTablePanel(TablePanelHandle* a, TablePanel t)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    GCHandle handle = GCHandle.FromIntPtr(target);
    // Replaces the table panel target in place for every holder of this slot value.
    handle.Target = t;
    return a;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeTablePanel(TablePanelHandle* a)
  {
    System.IntPtr target = new System.IntPtr(*(long*) a);
    // Frees the table panel handle, then clears the slot.
    GCHandle.FromIntPtr(target).Free();
    *(long*) a = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe TablePanelHandle* AllocTablePanel(TablePanelHandle* a)
  {
    // Empty handle; SetTablePanel supplies the panel.
    IntPtr ptr = (System.IntPtr) GCHandle.Alloc(null);
    *(long*) a = (long) (void*) ptr;
    return a;
  }

  internal static unsafe void FinishTableServiceStartupTask(TableServiceStartupTask* a)
  {
  }

  internal static unsafe void RegisterTileDisplayerStaticCleanup()
  {
    // Queues the tile displayer's static cleanup on the module's atexit list.
    Module1._atexit_m((delegate*<void>) &Module1.CleanupTileDisplayerStatic);
  }

  internal static void CleanupTileDisplayerStatic()
  {
  }

  internal static void InitTileDisplayerStatics()
  {
  }

  internal static unsafe void ReleaseNativeBlock40M(NativeBlock40M* a)
  {
  }

  internal static unsafe void ReleaseTileDisplayerInterface(IGuiTileDisplayer* a)
  {
  }

  internal static unsafe void ConstructTileDisplayer(TileDisplayer* a, [MarshalAs(UnmanagedType.U1)] bool defaults)
  {
  }

  internal static int GetHoveredRowTag(object obj)
  {
    // The hit test uses coordinates relative to listView, because Mouse.GetPosition is given
    // listView as its reference element.
    GDListView listView = obj as GDListView;
    // Walks up from the element under the mouse to the nearest TreeListViewItem; a null obj or
    // non-GDListView gives -1 because the hit test is skipped.
    DependencyObject parent = listView == null ? null : listView.InputHitTest(Mouse.GetPosition(listView)) as DependencyObject;
    if (parent != null)
    {
      // The loop stops either at a TreeListViewItem or when the visual tree runs out; in the
      // latter case parent ends null and GetRowTag returns -1.
      for (; !(parent is TreeListViewItem); parent = VisualTreeHelper.GetParent(parent))
      {
        // For null the type test in the loop condition is false, so the body runs and must stop
        // here; otherwise GetParent(null) would be called next and throw ArgumentNullException.
        if (parent == null)
          break;
      }
    }
    // Returns the row's Tag, or -1 when no row lies under the cursor, for example when the mouse
    // is over a column header or empty space.
    return Module1.GetRowTag(parent);
  }

  internal static int GetEditBoxRowTag(EditBox box)
  {
    // Starts at the edit box itself, so a box placed directly in a row cell resolves to that row;
    // a null box gives -1.
    DependencyObject parent = box;
    // For a box that lies outside any row, the walk climbs past the root and ends null, giving -1.
    if (box != null)
    {
      for (; !(parent is TreeListViewItem); parent = VisualTreeHelper.GetParent(parent))
      {
        if (parent == null)
          break;
      }
    }
    return Module1.GetRowTag(parent);
  }

  /// <summary>
  /// Maps a TreeListViewItem to the integer Tag of its TreeListViewRowData header; anything else,
  /// including null or a header of another type, yields -1.
  /// </summary>
  internal static int GetRowTag(object obj)
  {
    TreeListViewRowData rowData;
    // Example: an item whose Header is row data with Tag 7 yields 7, while an item whose Header is
    // a plain string yields -1.
    if (obj is TreeListViewItem treeListViewItem)
      rowData = treeListViewItem.Header as TreeListViewRowData;
    else
      rowData = null;
    int num;
    if (rowData == null)
      num = -1;
    else
      num = (int) rowData.Tag;
    return num;
  }

  /// <summary>
  /// Codes are bit values (1, 2, 4) so callers can OR them into a button mask; XButton1, XButton2
  /// and any other button give -1, which sets all bits if combined, so check for it first.
  /// </summary>
  internal static int GetMouseButtonCode(MouseButtonEventArgs e)
  {
    // Example: a Left press followed by a Middle press gives codes that OR to 1 | 4 = 5; each code
    // depends only on ChangedButton, not on which buttons are still held.
    switch (e.ChangedButton)
    {
      case MouseButton.Left:
        return 1;
      case MouseButton.Right:
        return 2;
      case MouseButton.Middle:
        return 4;
      default:
        return -1;
    }
  }

  internal static int GetRowTagAtCursor(object obj)
  {
    // Same walk as GetHoveredRowTag, but the position comes from MouseUtilities.GetMousePosition
    // rather than Mouse.GetPosition, so the two can disagree during capture or drag.
    DependencyObject parent = !(obj is GDListView gdListView) ? null : gdListView.InputHitTest(MouseUtilities.GetMousePosition(gdListView)) as DependencyObject;
    // Once a hit element is found, the walk is the same as in GetHoveredRowTag, so the two methods
    // return the same tag whenever their two position sources agree.
    if (parent != null)
    {
      for (; !(parent is TreeListViewItem); parent = VisualTreeHelper.GetParent(parent))
      {
        if (parent == null)
          break;
      }
    }
    return Module1.GetRowTag(parent);
  }

  internal static unsafe sbyte* GetCStringChars(GeoCString* a)
  {
    // Same read as GetCStringText: the character pointer from the first eight bytes, returned
    // without copying.
    return (sbyte*) *(long*) a;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CStringEquals(GeoCString* a, GeoCString* A_0)
  {
    // Compares a against the character pointer held in the first eight bytes of A_0.
    return Module1.CStringEqualsChars(a, (sbyte*) *(long*) A_0);
  }

  internal static unsafe GeoCString* AsCString(GeoGuiID* a)
  {
    // Reinterprets the GUI id as a C string at the same address; no conversion or copy takes
    // place.
    return (GeoCString*) a;
  }
}
