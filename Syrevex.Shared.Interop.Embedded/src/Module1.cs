/*
 * Static glue for a mixed managed and native module. It declares native entry points from Win32,
 * the C runtime and a native component library, plus small helpers that read native structures by
 * raw pointer arithmetic. Many structure types keep a GCHandle in their first 8 bytes, and
 * matching Alloc, Set, Get and Free helpers convert that slot to and from a managed object: a slot
 * must hold a handle before it is set or read, and is freed once. Per-feature Register...Exit
 * methods add callbacks through _atexit_m. A group of methods near the end drives module load and
 * unload: LoadLanguageSupport counts each load in LoadedDomainCount, OnDomainUnload and
 * AbortModuleLoad undo it, and whichever brings the count to zero tears down the default domain.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Serialization;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Embedded;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

internal partial class Module1
{
    /// <summary>
    /// Acts as a one-shot gate for OnDomainUnload, which swaps in 1 with Interlocked.Exchange so
    /// only the caller that sees the old value 0 runs the unload work; ResetShutdownStarted puts it
    /// back to 0 so the gate can open again.
    /// </summary>
    [FixedAddressValueType]
    internal static int ShutdownStarted;

    /// <summary>
    /// Stage markers like this one and ShutdownStage, ExitStage and UnloadStage are returned to
    /// Progress._NoProgress by their matching Reset methods.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress StartupStage;

    [FixedAddressValueType]
    internal static Progress ShutdownStage;

    /// <summary>
    /// OnDomainUnload does nothing at all while this count is zero; ResetExitCallbackCount sets it
    /// back to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitCallbackCount;

    [FixedAddressValueType]
    internal static bool CanExit;

    [FixedAddressValueType]
    internal static Progress ExitStage;

    [FixedAddressValueType]
    internal static Progress UnloadStage;

    /// <summary>
    /// End of the app-domain exit list; _initatexit_app_domain sets it equal to
    /// __onexitbegin_app_domain, which marks the list as empty.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw value of the thread-state handle; GetThreadState wraps a non-null value as a GCHandle,
    /// and SetThreadState zeroes it before storing new state.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* ThreadStateHandle;

    /// <summary>
    /// Nesting depth for EnterThreadScope and ExitThreadScope; the thread state is created when the
    /// first scope opens and cleared when the depth drops back to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// Capacity in slots of the app-domain exit list: _initatexit_app_domain sets it to 32, because
    /// the 256-byte block it allocates holds 32 entries of 8 bytes each.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list, stored as an EncodePointer result, so it has to go
    /// through DecodePointer before the address can be used.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// DecodePointer reverses EncodePointer; a value encoded by EncodePointer in this process
    /// decodes back to the original address.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Used by _initatexit_m and _initatexit_app_domain to store the start of each exit list in
    /// encoded form.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Native entry points marked Unmanaged and PreserveSig are called directly, with their return
    /// values handed back as the native side produces them and no HRESULT-to-exception translation.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeMemory(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* AllocateRawMemory(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void RgiAssertHandlerCB(sbyte* p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseCString(GeoCString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoCString* AssignCString(GeoCString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int getInterface(GeoCString* p0, void** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void QueryClassInterface(sbyte* p0, GeoClassInfo.ClassTypeSpec p1, void** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void InitClassFactory(GeoDefaultClassFactory* p0, GeoItemFactory* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoDefaultClassFactory* CreateDefaultClassFactory();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* AllocateMemory(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseShared(GeoShared* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeSizedMemory(void* p0, ulong p1);

    /// <summary>
    /// Sized delete; InitializeEventLoop passes the same 56 bytes it allocated, so the two sizes
    /// must stay in step.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseString(GeoString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* TranslateString(GeoString* p0, sbyte* p1);

    /// <summary>
    /// USER32, KERNEL32 and C runtime imports are declared with SetLastError, so
    /// Marshal.GetLastWin32Error reports the error code left by each such call.
    /// </summary>
    [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern short GetAsyncKeyState(int p0);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetWindowLongA(HWND__* p0, int p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int IsWindow(HWND__* p0);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetWindowLongA(HWND__* p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoCString* ConcatCString(GeoCString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* ResizeString(GeoString* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* AssignString(GeoString* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* TranslateStringWithAdaptors(GeoString* p0, sbyte* p1, GeoStringAdaptor* p2, GeoStringAdaptor* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* ConcatString(GeoString* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* ReleaseStringRef(GeoString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* CreateEmptyString();

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// __ExceptionPtrDestroy and __ExceptionPtrCopy back DestroyExceptionPtr and AssignExceptionPtr
    /// further down.
    /// </summary>
    [DllImport("MSVCP140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("MSVCP140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* TranslateStringWithAdaptor(GeoString* p0, sbyte* p1, GeoStringAdaptor* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* noTrStatW(GeoString* p0, char* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool StringsEqual(GeoString* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int rgiRealloc(void** p0, int p1, int p2, int p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int expand_(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int rgiMalloc(void** p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int rgiFree(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int g_EntryPoint(int* p0, IGeoComponent** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool RgiAssertHandlerGetBreakEnabled();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void RgiAssertHandlerSetBreakEnabled([MarshalAs(UnmanagedType.U1)] bool p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoCString* AppendCString(GeoCString* p0, GeoCString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* noTr(GeoString* p0, sbyte p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* noTr(GeoString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoCString* ConcatCString(GeoCString* p0, GeoCString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* AppendString(GeoString* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool CStringEquals(GeoCString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint nextApproxPowerOf2Prime(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoCString* AssignCStringWithLength(GeoCString* p0, sbyte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool IsStringEmpty(GeoString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoCString* AppendCString(GeoCString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseFontInfo(GeoFontInfo* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoFontInfo* LoadFontInfo(GeoFontInfo* p0, GeoCString* p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool IsCStringValid(GeoCString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool IsStringValid(GeoString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int HashString(GeoStringHash* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoFileName* SetFileNameFromString(GeoFileName* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* GetFileNameString(GeoFileName* p0, GeoString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CompareStringsN(GeoString* p0, GeoString* p1, int p2);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int tolower(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* ConcatPath(GeoString* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoFileName* AppendFileName(GeoFileName* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* GetFileNameExtension(GeoFileName* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseFileName(GeoFileName* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoFileName* CreateFileNameFromBytes(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoFileName* AssignFileName(GeoFileName* p0, GeoFileName* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* AssignStringFromBytes(GeoString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern GeoString* JoinStrings(GeoString* p0, GeoString* p1, GeoString* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool StringStartsWith(GeoString* p0, GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetRect(GeoRect* p0, double p1, double p2, double p3, double p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* GetStringBytes(GeoString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    /// <summary>
    /// Called only from RunExitCallbacks, and only when InitializedNativeFromCCTOR is set.
    /// </summary>
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// A value of zero means the scale has not been computed yet. ComputeScaleAndOffset is given one chance to fill
    /// it in, and if it is still zero the caller gets 1.0, so the result is never zero.
    /// </summary>
    internal unsafe static double GetScaleOrOne()
    {
        if (Module1.CachedScale == 0.0)
        {
            Module1.ComputeScaleAndOffset();
            if (Module1.CachedScale == 0.0)
            {
                // The 1.0 fallback is not written into CachedScale, so every later call that finds
                // the cache still at zero calls ComputeScaleAndOffset again.
                return 1.0;
            }
        }
        // A cached value such as 1.25 is returned directly with no call to ComputeScaleAndOffset.
        return Module1.CachedScale;
    }

    /// <summary>
    /// Follows the same rule as GetScaleOrOne: one call to ComputeScaleAndOffset when the value is zero, then a
    /// fallback of 1.0.
    /// </summary>
    internal unsafe static double GetOffsetOrOne()
    {
        if (Module1.CachedOffset == 0.0)
        {
            Module1.ComputeScaleAndOffset();
            if (Module1.CachedOffset == 0.0)
            {
                // As with the scale, the fallback is not cached, so a zero CachedOffset triggers
                // ComputeScaleAndOffset on every call until it becomes non-zero.
                return 1.0;
            }
        }
        return Module1.CachedOffset;
    }

    internal unsafe static void DestroyAsyncEventService(IGeoAsynchronousEventService* a)
    {
    }

    internal unsafe static void RegisterDataEventExit()
    {
        // Passes the address of the static OnDataEventExit to _atexit_m so it joins the exit list;
        // the other Register...Exit methods in this class follow the same one-line pattern for
        // their own callbacks.
        Module1._atexit_m(&Module1.OnDataEventExit);
    }

    internal static void OnDataEventExit()
    {
    }

    internal static void DataEventInitialize()
    {
    }

    internal unsafe static void DestroyDataEventRecord(PackedRecord05* a)
    {
    }

    [SecuritySafeCritical]
    internal unsafe static ManagedDataEventService GetDataEventService(ValueCell* a)
    {
        // The first 8 bytes of the cell hold a GCHandle as a 64-bit integer; it is rebuilt and its
        // target cast back, so a target of another type throws InvalidCastException and a zeroed
        // slot makes the GCHandle conversion throw InvalidOperationException.
        return (ManagedDataEventService)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDataEventServiceHandle(ValueCell* a)
    {
        // Frees the handle and then zeroes the slot, so a later Get or Free on the same cell fails
        // on the zero value instead of reusing a released handle.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    internal unsafe static ValueCell* SetDataEventServiceHandle(ValueCell* a, ManagedDataEventService t)
    {
        // GCHandle.Alloc creates a normal handle that keeps t reachable until it is freed;
        // whatever the slot held before is overwritten without being freed, so any earlier handle
        // must be released with FreeDataEventServiceHandle first.
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)value;
        return a;
    }

    internal unsafe static uint GetIdValue(GeoID* a)
    {
        // Reads the first 4 bytes as a signed int and reinterprets them as unsigned, so a stored
        // -1 comes back as 4294967295.
        return (uint)(*(int*)a);
    }

    [SpecialName]
    internal unsafe static GeoID* AssignId(GeoID* a, GeoID* other)
    {
        // Copies through CopyId and returns the target so assignments can be chained.
        Module1.CopyId(a, other);
        return a;
    }

    internal unsafe static sbyte* GetCStringPointer(GeoCString* a)
    {
        // The first 8 bytes of a GeoCString hold the address of its character data;
        // GetCStringBytes reads the same slot.
        return (sbyte*)(*(long*)a);
    }

    internal unsafe static void DestroyItemFactory(GeoItemFactory* a)
    {
    }

    internal unsafe static void DestroyId(GeoID* a)
    {
    }

    internal unsafe static void ReleaseUnknown(IGeoUnknown* a)
    {
        // Release goes through the GeoShared view of the object, so IGeoUnknown pointers passed
        // here must point at a GeoShared-compatible layout.
        Module1.ReleaseShared((GeoShared*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNearFloatMax(double t)
    {
        // Both bounds are inclusive: 3.4E+38 returns true, while 3.5E+38 and 3.0E+38 return false.
        return t >= 3.399E+38 && t <= 3.401E+38;
    }

    internal unsafe static void RegisterDocumentWindowsExit()
    {
        Module1._atexit_m(&Module1.OnDocumentWindowsExit);
    }

    internal static void OnDocumentWindowsExit()
    {
    }

    internal static void DocumentWindowsInitialize()
    {
    }

    internal unsafe static void DestroyDocumentWindowsRecord(PackedRecord06* a)
    {
    }

    internal unsafe static void DestroyDocumentWindowsService(IDocumentWindowsService* a)
    {
    }

    [SecuritySafeCritical]
    internal unsafe static IDocumentWindows GetDocumentWindows(ValueTag* a)
    {
        // Same GCHandle slot layout as GetDataEventService; the target must be an IDocumentWindows
        // or the cast throws.
        return (IDocumentWindows)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDocumentWindowsHandle(ValueTag* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    internal unsafe static ValueTag* SetDocumentWindowsHandle(ValueTag* a, IDocumentWindows t)
    {
        // Allocates a fresh handle and overwrites the slot, so a handle already stored there must
        // be freed with FreeDocumentWindowsHandle beforehand.
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)value;
        return a;
    }

    internal unsafe static void RegisterErrorServiceExit()
    {
        Module1._atexit_m(&Module1.OnErrorServiceExit);
    }

    internal static void OnErrorServiceExit()
    {
    }

    internal static void ErrorServiceInitialize()
    {
    }

    internal unsafe static void DestroyErrorServiceRecord(PackedRecord07* a)
    {
    }

    internal unsafe static void DestroyDotNetErrorService(IDotNetErrorService* a)
    {
    }

    internal unsafe static void RegisterShutdownListenerExit()
    {
        Module1._atexit_m(&Module1.OnShutdownListenerExit);
    }

    internal static void OnShutdownListenerExit()
    {
    }

    internal static void ShutdownListenerInitialize()
    {
    }

    internal unsafe static void DestroyShutdownListenerRecord(PackedRecord18* a)
    {
    }

    internal unsafe static void DestroyShutdownListener(IShutdownListener* a)
    {
    }

    internal unsafe static void DestroyInitializer(IGeoInitializer* a)
    {
    }

    /// <summary>
    /// Allocates a 56-byte block and constructs it in place. The flag is set only after
    /// construction completes, so the finally block frees the block only when InitIdleEventProcessorContainer throws. The size
    /// passed to delete must stay equal to the allocated size.
    /// </summary>
    internal unsafe static void InitializeEventLoop(EventLoopInitializer* a)
    {
        IdleEventProcessorContainer* ptr = (IdleEventProcessorContainer*)Module1.AllocateMemory(56UL);
        bool constructed = false;
        try
        {
            // A null block skips construction but still sets constructed, so nothing is freed and
            // the method returns without a container.
            if (ptr != null)
            {
                Module1.InitIdleEventProcessorContainer(ptr, 1);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // Runs only while an exception from InitIdleEventProcessorContainer is
                // propagating; the block is released and the exception continues to the caller.
                Module1.delete(ptr, 56UL);
            }
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueSlot* SetIdleEventProcessor(ValueSlot* a, IdleEventProcessor t)
    {
        // Retargets the handle already in the slot instead of allocating one, so
        // AllocIdleEventProcessorHandle must run first; on a zeroed slot the GCHandle conversion
        // throws.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeIdleEventProcessorHandle(ValueSlot* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ValueSlot* AllocIdleEventProcessorHandle(ValueSlot* a)
    {
        // Allocates a handle with no target; the expected order is Alloc, then
        // SetIdleEventProcessor, then reads, then FreeIdleEventProcessorHandle.
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value;
        return a;
    }

    internal unsafe static void RegisterGraphicsKeyExit()
    {
        Module1._atexit_m(&Module1.OnGraphicsKeyExit);
    }

    internal static void OnGraphicsKeyExit()
    {
    }

    internal static void GraphicsKeyInitialize()
    {
    }

    internal unsafe static void DestroyGraphicsKeyRecord(PackedRecord19* a)
    {
    }

    internal unsafe static void LogIdleHandlerValue(GraphicsKeyHandler_IdleHandler* a, sbyte* A_0, int A_1)
    {
    }

    internal unsafe static void LogIdleHandlerValue(GraphicsKeyHandler_IdleHandler* a, sbyte* A_0, double A_1)
    {
    }

    internal unsafe static void LogIdleHandlerValue(GraphicsKeyHandler_IdleHandler* a, sbyte* A_0, sbyte* A_1)
    {
    }

    internal unsafe static void LogIdleHandlerValue(GraphicsKeyHandler_IdleHandler* a, sbyte* A_0, GeoString* A_1)
    {
    }

    internal unsafe static void LogIdleHandlerValue(GraphicsKeyHandler_IdleHandler* a, sbyte* __unnamed000, int __unnamed001, void* @params)
    {
    }

    internal unsafe static void LogIdleHandlerValue(GraphicsKeyHandler_IdleHandler* a, sbyte* A_0, byte* A_1, uint A_2)
    {
    }

    internal unsafe static void DestroyDataReceiver(IGeoDataReceiver* a)
    {
    }

    internal unsafe static IGfxForeignViewMgrHelper* GetForeignViewMgrHelper(ElementLink* a)
    {
        // The element's first 8 bytes are read as a raw native pointer, not a GCHandle, so no
        // managed object is involved.
        return (IGfxForeignViewMgrHelper*)(*(long*)a);
    }

    [SecuritySafeCritical]
    internal unsafe static GraphicsKeyHandler GetGraphicsKeyHandler(ValueBox* a)
    {
        return (GraphicsKeyHandler)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecuritySafeCritical]
    internal unsafe static GraphicsKeyHandler GetGraphicsKeyHandlerCopy(ValueBox* a)
    {
        // Identical to GetGraphicsKeyHandler: both return the same handle target, not a separate
        // copy of the handler.
        return (GraphicsKeyHandler)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeGraphicsKeyHandlerHandle(ValueBox* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    internal unsafe static ValueBox* SetGraphicsKeyHandler(ValueBox* a, GraphicsKeyHandler t)
    {
        // Allocates a new handle over the slot; an existing handle in it must be freed with
        // FreeGraphicsKeyHandlerHandle first.
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)a = (long)value;
        return a;
    }

    internal unsafe static sbyte* GetCStringBytes(GeoCString* a)
    {
        return (sbyte*)(*(long*)a);
    }

    internal unsafe static void RegisterLicenseExit()
    {
        Module1._atexit_m(&Module1.OnLicenseExit);
    }

    internal static void OnLicenseExit()
    {
    }

    internal static void LicenseInitialize()
    {
    }

    internal unsafe static void DestroyLicenseRecord(PackedRecord08* a)
    {
    }

    internal unsafe static void DestroyLicenseState(ILicenseState* a)
    {
    }

    internal unsafe static void DestroyLicenseManagerProvider(ILicenseManagerProvider* a)
    {
    }

    internal unsafe static void DestroyStringAdaptor(GeoStringAdaptor* a)
    {
        // The adaptor is released through its GeoString view, so ReleaseString does the actual
        // cleanup.
        Module1.ReleaseString((GeoString*)a);
    }

    internal unsafe static int GetLicenseDaysRemaining(LicenseState* a)
    {
        // The license validator is looked up through Svc on each call; the LicenseState pointer is
        // not read.
        TimeSpan timeRemaining = Svc<ILicenseValidator>.Value.TimeRemaining;
        // TimeSpan.Days truncates toward zero and the +1 counts a partly used day: 2 days 5 hours
        // gives 3, 3 hours gives 1, and 12 hours overdue also has Days 0, so it gives 1 too.
        return timeRemaining.Days + 1;
    }

    internal unsafe static IAppReset* GetAppReset(FileIndex* a)
    {
        // Reads the stored pointer from the first 8 bytes; GetAppResetCopy reads the same slot and
        // returns the same pointer.
        return (IAppReset*)(*(long*)a);
    }

    internal unsafe static IAppReset* GetAppResetCopy(FileIndex* a)
    {
        return (IAppReset*)(*(long*)a);
    }

    internal unsafe static IGeoLicenseGate* GetLicenseGate(FileJoin* a)
    {
        // The license gate pointer lives in the first 8 bytes; GetLicenseGateCopy returns the same
        // value.
        return (IGeoLicenseGate*)(*(long*)a);
    }

    internal unsafe static IGeoLicenseGate* GetLicenseGateCopy(FileJoin* a)
    {
        return (IGeoLicenseGate*)(*(long*)a);
    }

    internal unsafe static void DestroyClcBinary(IGeoClcBinary* a)
    {
    }

    internal unsafe static GeoStringAdaptor* AppendIntToAdaptor(GeoStringAdaptor* a, int x)
    {
        // The integer is passed to ResizeString on the adaptor's string view, and the adaptor is
        // returned for chaining.
        Module1.ResizeString((GeoString*)a, x);
        return a;
    }

    internal unsafe static GeoStringAdaptor* AppendStringToAdaptor(GeoStringAdaptor* a, GeoString* x)
    {
        // Replaces the adaptor's string contents through AssignString and returns the adaptor.
        Module1.AssignString((GeoString*)a, x);
        return a;
    }

    internal unsafe static void* PlacementNew(ulong _Size, void* _Where)
    {
        // Allocates nothing and ignores _Size; the caller's storage at _Where is returned as the
        // object's address.
        return _Where;
    }

    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* a)
    {
        Module1.__ExceptionPtrDestroy(a);
    }

    [SpecialName]
    internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* a, std.exception_ptr* _Rhs)
    {
        // Copies through the runtime's exception-pointer copy and returns the target for chaining.
        Module1.__ExceptionPtrCopy(a, _Rhs);
        return a;
    }

    internal static long GetMaxStreamSize()
    {
        // Reports long.MaxValue, 9223372036854775807, as the largest stream size.
        return long.MaxValue;
    }

    internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal unsafe static void DestroyContainerBase(std._Container_base0* a)
    {
    }

    [SpecialName]
    internal unsafe static std._Container_base12* AssignContainerBase(std._Container_base12* a, std._Container_base12* other)
    {
        *(long*)a = 0L;
        return a;
    }

    internal unsafe static void AdoptIteratorParent(std._Iterator_base12* a, std._Container_base12* _Parent)
    {
        // A null parent leaves the iterator untouched; otherwise the parent's first 8 bytes are
        // copied into the iterator's first 8 bytes.
        if (_Parent != null)
        {
            *(long*)a = *(long*)_Parent;
        }
    }

    internal static ulong GetAllocationCount(ulong _Count)
    {
        return _Count;
    }

    internal unsafe static void* AllocateBytes(ulong _Bytes)
    {
        // Goes straight to AllocateMemory with no size split, unlike AllocateChars and
        // AllocateBlock.
        return Module1.AllocateMemory(_Bytes);
    }

    [SpecialName]
    internal unsafe static GeoColor* AssignColor(GeoColor* a, GeoColor* other)
    {
        // Delegates to CopyColor and returns the target for chaining.
        Module1.CopyColor(a, other);
        return a;
    }

    internal unsafe static void RegisterContainerExit()
    {
        Module1._atexit_m(&Module1.OnContainerExit);
    }

    internal static void OnContainerExit()
    {
    }

    internal unsafe static void DestroyStringContainer(std.StringContainer* a)
    {
    }

    internal unsafe static void DestroyContainerBlock(ContainerBlockD* a)
    {
    }

    internal unsafe static void DestroyStringValue(std.StringValue* a)
    {
    }

    internal unsafe static void DestroyStringBuffer(std.StringValue._Bxty* a)
    {
    }

    internal unsafe static std.CharAllocator* CopyAllocator(std.CharAllocator* a, std.CharAllocator* _Al)
    {
        // Returns the target unchanged; _Al is not read and nothing is copied.
        return a;
    }

    internal unsafe static std.StringValue* GetStringValue(std.StringContainer* a)
    {
        // The string value sits at the container's own address, so the pointer is reinterpreted
        // without any offset; the const and allocator variants below do the same.
        return (std.StringValue*)a;
    }

    internal unsafe static std.StringValue* GetStringValueConst(std.StringContainer* a)
    {
        return (std.StringValue*)a;
    }

    internal unsafe static std.CharAllocator* GetAllocator(std.StringContainer* a)
    {
        return (std.CharAllocator*)a;
    }

    internal unsafe static std.CharAllocator* GetAllocatorConst(std.StringContainer* a)
    {
        return (std.CharAllocator*)a;
    }

    internal unsafe static void TidyStringContainer(std.StringContainer* a)
    {
    }

    internal unsafe static ulong GetMaxSize(std.gt* a)
    {
        // long.MaxValue widened to ulong, 9223372036854775807, not ulong.MaxValue as
        // GetAllocatorMaxSize returns.
        return long.MaxValue;
    }

    internal unsafe static ulong* MaxOf(ulong* _Left, ulong* _Right)
    {
        // On a tie the left pointer wins: 5 and 5 returns _Left, 3 and 7 returns _Right.
        if (*_Left >= *_Right)
        {
            return _Left;
        }
        return _Right;
    }

    /// <summary>
    /// Counts of 4096 or more go through AllocateLargeBlock, and smaller non-zero counts go through
    /// AllocateMemory. A count of zero allocates nothing and returns null, so callers must not
    /// dereference the result for empty requests.
    /// </summary>
    internal unsafe static sbyte* AllocateChars(std.CharAllocator* a, ulong _Count)
    {
        // The allocator pointer is not read; only _Count chooses the path, e.g. 4096 goes to
        // AllocateLargeBlock and 4095 to AllocateMemory.
        void* result;
        if (_Count >= 4096UL)
        {
            result = Module1.AllocateLargeBlock(_Count);
        }
        else if (_Count != 0UL)
        {
            result = Module1.AllocateMemory(_Count);
        }
        else
        {
            result = null;
        }
        return (sbyte*)result;
    }

    internal unsafe static std.StringValue* GetBlockValue(ContainerBlockD* a)
    {
        return (std.StringValue*)a;
    }

    internal unsafe static std.StringValue* GetBlockValueConst(ContainerBlockD* a)
    {
        return (std.StringValue*)a;
    }

    internal unsafe static std.CharAllocator* GetBlockAllocator(ContainerBlockD* a)
    {
        return (std.CharAllocator*)a;
    }

    internal unsafe static std.CharAllocator* GetBlockAllocatorConst(ContainerBlockD* a)
    {
        return (std.CharAllocator*)a;
    }

    internal unsafe static ulong GetAllocatorMaxSize(std.CharAllocator* allocator)
    {
        // Reports ulong.MaxValue, 18446744073709551615, regardless of the allocator passed.
        return ulong.MaxValue;
    }

    internal unsafe static ulong* MinOf(ulong* _Left, ulong* _Right)
    {
        // On a tie the left pointer is returned: 5 and 5 gives _Left, 3 and 7 gives _Left, 9 and 2
        // gives _Right.
        if (*_Right >= *_Left)
        {
            return _Left;
        }
        return _Right;
    }

    internal unsafe static sbyte* IdentityChars(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static sbyte** IdentityCharPointer(sbyte** _Val)
    {
        return _Val;
    }

    internal unsafe static void DestroyCharPointer(std.CharAllocator* __unnamed000, sbyte** _Ptr)
    {
    }

    internal unsafe static void ConstructCharPointer(std.CharAllocator* __unnamed000, sbyte** _Ptr, sbyte** a)
    {
        *(long*)_Ptr = *(long*)a;
    }

    /// <summary>
    /// Uses the same size split as AllocateChars: 4096 bytes and up go to AllocateLargeBlock, 1 to 4095 go to
    /// AllocateMemory, and 0 returns null.
    /// </summary>
    internal unsafe static void* AllocateBlock(ulong _Bytes)
    {
        if (_Bytes >= 4096UL)
        {
            return Module1.AllocateLargeBlock(_Bytes);
        }
        if (_Bytes != 0UL)
        {
            return Module1.AllocateMemory(_Bytes);
        }
        return null;
    }

    internal unsafe static std.StringValue._Bxty* IdentityBuffer(std.StringValue._Bxty* a)
    {
        return a;
    }

    internal unsafe static std.CharAllocator* IdentityAllocator(std.CharAllocator* _Arg)
    {
        return _Arg;
    }

    internal unsafe static sbyte** ForwardCharPointer(sbyte** _Arg)
    {
        return _Arg;
    }

    internal unsafe static IGeoHardProbePlugin* GetHardProbePlugin(NodeWrapper* a)
    {
        // Reads the plugin pointer stored in the wrapper's first 8 bytes.
        return (IGeoHardProbePlugin*)(*(long*)a);
    }

    internal unsafe static ICmd* GetCmd(NodeXref* a)
    {
        return (ICmd*)(*(long*)a);
    }

    internal unsafe static NodeZone* InitNodeZone(NodeZone* a, int size, int dummy)
    {
        // The zone is initialised as an OutputEntry of the given size; dummy is not read.
        Module1.InitOutputEntry((OutputEntry*)a, size);
        return a;
    }

    internal unsafe static IGeoPlugin** GetPluginAt(NodeView* a, int index)
    {
        // Indexing is delegated to GetOutputEntryPluginAt on the OutputEntry view of the node.
        return Module1.GetOutputEntryPluginAt((OutputEntry*)a, index);
    }

    internal unsafe static IGeoPlugin** IdentityPlugin(IGeoPlugin** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void RegisterCustomizerExit()
    {
        Module1._atexit_m(&Module1.OnCustomizerExit);
    }

    internal static void OnCustomizerExit()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanUnloadCustomizer(geoServiceInteropWPFInternalComponentCustomizer* a)
    {
        // Unload is never refused; CanCloseCustomizer below likewise returns true every time.
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanCloseCustomizer(geoServiceInteropWPFInternalComponentCustomizer* a)
    {
        return true;
    }

    internal static void CustomizerInitialize()
    {
    }

    internal unsafe static void CreateClassFactory()
    {
        // Stores the newly created default factory in g_classFact through the IGeoClassFactory
        // view; a later call replaces the stored pointer.
        Module1.g_classFact = (IGeoClassFactory*)Module1.CreateDefaultClassFactory();
    }

    internal unsafe static void DestroyCustomizer(geoServiceInteropWPFInternalComponentCustomizer* a)
    {
    }

    internal unsafe static void DestroyComponentCustomizer(IGeoComponentCustomizer* a)
    {
    }

    internal unsafe static void DestroyComponentFactory(GeoStaticBaseComponentFact* a)
    {
    }

    internal unsafe static void DestroyComponentFactoryInterface(IGeoComponentFactory* a)
    {
    }

    internal unsafe static IGeoClcBinary* GetComponentClcBinary(GeoStaticBaseComponent* a)
    {
        // The component pointer is not read; every component gets the value from GetClcBinary.
        return Module1.GetClcBinary();
    }

    internal unsafe static sbyte* GetComponentName(GeoStaticBaseComponent* a)
    {
        // Returns the shared g_cmpName pointer, the same for every component.
        return Module1.g_cmpName;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsComponentEnabled(GeoStaticBaseComponent* a)
    {
        return true;
    }

    internal unsafe static void ComponentStartup(GeoStaticBaseComponent* a)
    {
    }

    internal unsafe static void ComponentShutdown(GeoStaticBaseComponent* a)
    {
    }

    internal unsafe static sbyte* GetComponentInfo(GeoStaticBaseComponent* a)
    {
        // No component info string is provided; callers get null.
        return null;
    }

    internal unsafe static void SetComponentAssertBreak(GeoStaticBaseComponent* a, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        // Writes the process-wide assert-handler break flag, so the setting is not tied to the
        // component passed in; GetComponentAssertBreak reads the same flag.
        Module1.RgiAssertHandlerSetBreakEnabled(value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetComponentAssertBreak(GeoStaticBaseComponent* a)
    {
        return Module1.RgiAssertHandlerGetBreakEnabled();
    }

    internal unsafe static void DestroyComponent(GeoStaticBaseComponent* a)
    {
    }

    internal unsafe static int EntryPoint(int* ver, IGeoComponent** ppComponent)
    {
        // Forwards the version pointer and output slot unchanged to g_EntryPoint and returns its
        // status code as is.
        return Module1.g_EntryPoint(ver, ppComponent);
    }

    internal unsafe static void RegisterComponentExit()
    {
        Module1._atexit_m(&Module1.OnComponentExit);
    }

    internal static void OnComponentExit()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBjuSet()
    {
        return Module1.bju;
    }

    internal unsafe static void DestroyCompInternal(IGeoCompInternal* a)
    {
    }

    internal unsafe static void DestroyComponentInterface(IGeoComponent* a)
    {
    }

    internal unsafe static GeoErrorSeverity* SetErrorSeverity(GeoErrorSeverity* a, GeoErrorSeverity.Value v)
    {
        *(int*)a = (int)v;
        return a;
    }

    internal unsafe static IGeoTest* GetTestHolder(GeoTestHolderBase* a)
    {
        // The test pointer lives in the holder's first 8 bytes.
        return (IGeoTest*)(*(long*)a);
    }

    internal unsafe static HashQueue* InitHashQueue(HashQueue* a, int size, int dummy)
    {
        // Initialised as a KeyOrder of the given size; dummy is not read.
        Module1.InitKeyOrder((KeyOrder*)a, size);
        return a;
    }

    internal unsafe static GeoCString* GetGuiIdAsCString(GeoGuiID* a)
    {
        // The GUI id is reinterpreted as a GeoCString at the same address.
        return (GeoCString*)a;
    }

    internal unsafe static object DeserializeLogValue(RibbonLogReplayer* a, string typeStr, string valStr)
    {
        // The exact text NULL stands for a null value and short-circuits before any type lookup.
        if (valStr == "NULL")
        {
            return null;
        }
        // If typeStr does not resolve, Type.GetType returns null and the XmlSerializer constructor
        // then throws ArgumentNullException.
        Type type = Type.GetType(typeStr);
        StringReader textReader = new StringReader(valStr);
        XmlReaderSettings settings = new XmlReaderSettings();
        // Prohibit makes any DOCTYPE in the text raise XmlException, and the null resolver stops
        // the reader from fetching external resources.
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
        {
            return new XmlSerializer(type).Deserialize(xmlReader);
        }
    }

    internal unsafe static IGuiControl FindRibbonControl(RibbonLogReplayer* a, string controlName)
    {
        RibbonLoggingVisitorData ribbonLoggingVisitorData = new RibbonLoggingVisitorData();
        ribbonLoggingVisitorData.controlName = controlName;
        IGuiTreeHelper guiTreeHelper = Svc<IGuiTreeHelper>.Value;
        // Replaces the Visitor on the shared IGuiTreeHelper, so a visitor set there earlier by
        // other code is overwritten.
        guiTreeHelper.Visitor = new RibbonControlFinder();
        guiTreeHelper.Visit(ribbonLoggingVisitorData);
        // The finder writes the match into the data object; if nothing matches, control keeps
        // whatever value the new RibbonLoggingVisitorData started with.
        return ribbonLoggingVisitorData.control;
    }

    internal unsafe static GeoCString* GetPairAt(std.op* a, ulong _Pos)
    {
        // Entries are 16 bytes apart from the base pointer held in the first 8 bytes, so position
        // 3 lands at base plus 48.
        return (GeoCString*)((long)(_Pos * 16UL) + *(long*)a);
    }

    internal unsafe static GeoCString** GetCStringArrayBegin(std.ot* a)
    {
        // The array begins at the object's own address; GetPairStorage and GetPairStorageConst
        // reinterpret the address the same way.
        return (GeoCString**)a;
    }

    internal unsafe static std.PairStorage* GetPairStorage(std.ot* a)
    {
        return (std.PairStorage*)a;
    }

    internal unsafe static std.PairStorage* GetPairStorageConst(ContainerBlockA* a)
    {
        return (std.PairStorage*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CStringEquals(GeoCString* a, GeoCString* other)
    {
        // Reads the other string's character pointer from its first 8 bytes and reuses the
        // byte-string overload of CStringEquals.
        sbyte* otherChars = (sbyte*)(*(long*)other);
        return Module1.CStringEquals(a, otherChars);
    }

    internal unsafe static void DestroyRibbonLogReplayer(RibbonLogReplayer* a)
    {
    }

    internal unsafe static void DestroyLogEventHandler(ILogReplayer.ILogEventHandler* a)
    {
    }

    internal unsafe static void RegisterRibbonExit()
    {
        Module1._atexit_m(&Module1.OnRibbonExit);
    }

    internal static void OnRibbonExit()
    {
    }

    internal static void RibbonInitialize()
    {
    }

    internal unsafe static void DestroyRibbonRecord(PackedRecord09* a)
    {
    }

    internal unsafe static void DestroyRibbonSelectTab(IRibbonSelectTab* a)
    {
    }

    internal unsafe static void DestroyListener(IGeoListener* a)
    {
    }

    internal unsafe static void DestroyOutputExtent(OutputExtent* a)
    {
        // Release goes through the OutputWriter view, as it does for DestroyOutputOrder and
        // DestroyOutputQueue.
        Module1.ReleaseOutputWriter((OutputWriter*)a);
    }

    internal unsafe static void DestroyOutputOrder(OutputOrder* a)
    {
        Module1.ReleaseOutputWriter((OutputWriter*)a);
    }

    internal unsafe static void DestroySubject(IGeoSubject* a)
    {
    }

    internal unsafe static void RegisterSelectionExit()
    {
        Module1._atexit_m(&Module1.OnSelectionExit);
    }

    internal static void OnSelectionExit()
    {
    }

    internal static void SelectionInitialize()
    {
    }

    internal unsafe static void DestroySelectionRecord(PackedRecord01* a)
    {
    }

    internal unsafe static void DestroySelectionPack(SelectionPack* a)
    {
        // Release goes through the PackPair view, as DestroyPackMember and DestroyPackPair do.
        Module1.ReleasePackPair((PackPair*)a);
    }

    internal unsafe static void DestroySelectionHolder(SelectionHolder* a)
    {
    }

    internal unsafe static void ReleaseSelectionListService(IGeoSelectionListService* a)
    {
    }

    internal unsafe static IGeoSubject* GetSubject(PackKey* a)
    {
        // Reads the subject pointer stored in the key's first 8 bytes.
        return (IGeoSubject*)(*(long*)a);
    }

    [SecuritySafeCritical]
    internal unsafe static SelectionList GetSelectionList(ValuePair* a)
    {
        // The list is the target of the GCHandle in the slot; a zeroed slot throws and a target of
        // another type fails the cast.
        return (SelectionList)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValuePair* SetSelectionList(ValuePair* a, SelectionList t)
    {
        // Retargets the existing handle, so AllocSelectionListHandle must have filled the slot
        // first.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeSelectionListHandle(ValuePair* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ValuePair* AllocSelectionListHandle(ValuePair* a)
    {
        // Starts the slot with an empty handle; SetSelectionList fills it, and
        // FreeSelectionListHandle releases it and zeroes the slot.
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value;
        return a;
    }

    internal unsafe static void DestroyPackMember(PackMember* a)
    {
        Module1.ReleasePackPair((PackPair*)a);
    }

    internal unsafe static void DestroyOutputQueue(OutputQueue* a)
    {
        Module1.ReleaseOutputWriter((OutputWriter*)a);
    }

    internal unsafe static GeoString* GetStringAt(OutputOrder* a, int index)
    {
        // Indexing goes through the OutputWriter view of the order.
        return Module1.GetOutputWriterStringAt((OutputWriter*)a, index);
    }

    internal unsafe static IGeoListener** GetListenerAt(PackEntry* a, int index)
    {
        // Indexing goes through the PackOrder view of the entry.
        return Module1.GetPackOrderListenerAt((PackOrder*)a, index);
    }

    internal unsafe static void DestroyPackPair(PackPair* a)
    {
        Module1.ReleasePackPair(a);
    }

    internal unsafe static void DestroyPackQueue(PackQueue* a)
    {
    }

    [SpecialName]
    internal unsafe static OutputQueue* AssignOutputQueue(OutputQueue* a, OutputQueue* other)
    {
        // A limit of -1 is passed on to InitOutputWriter in place of a maximum count.
        Module1.InitOutputWriter((OutputWriter*)a, (OutputWriter*)other, -1);
        return a;
    }

    internal unsafe static PackNode* InitPackNode(PackNode* a, int size, int dummy)
    {
        // Initialised as a PackOrder of the given size; dummy is not read.
        Module1.InitPackOrder((PackOrder*)a, size);
        return a;
    }

    internal unsafe static OutputQueue* InitOutputQueue(OutputQueue* a, OutputWriter* other, int maxn, int dummy)
    {
        // Copies from another writer with maxn as the limit; dummy is not read.
        Module1.InitOutputWriter((OutputWriter*)a, other, maxn);
        return a;
    }

    internal unsafe static OutputQueue* InitOutputQueue(OutputQueue* a, int size, int dummy)
    {
        // Sized initialisation through the OutputWriter view; dummy is not read.
        Module1.InitOutputWriter((OutputWriter*)a, size);
        return a;
    }

    internal unsafe static void ClearSelectionList(IGeoSelectionList** t)
    {
        *(long*)t = 0L;
    }

    internal unsafe static GeoString* IdentityString(GeoString* _Arg)
    {
        return _Arg;
    }

    internal unsafe static IGeoListener** IdentityListener(IGeoListener** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void RegisterTextBitmapperExit()
    {
        Module1._atexit_m(&Module1.OnTextBitmapperExit);
    }

    internal static void OnTextBitmapperExit()
    {
    }

    internal unsafe static void RegisterTextPixmapperExit()
    {
        Module1._atexit_m(&Module1.OnTextPixmapperExit);
    }

    internal static void OnTextPixmapperExit()
    {
    }

    internal static void TextBitmapperInitialize()
    {
    }

    internal unsafe static void DestroyTextBitmapperRecord(PackedRecord10* a)
    {
    }

    internal static void TextPixmapperInitialize()
    {
    }

    internal unsafe static void DestroyTextPixmapperRecord(PackedRecord11* a)
    {
    }

    internal unsafe static void DestroyTextBitmapper(IGeoTextBitmapper* a)
    {
    }

    internal unsafe static void RenderBitmapFromBytes(TextBitmapper* a, byte* arr, int sz, IGeoBitmap* bitmap)
    {
        Bitmap decoded = null;
        UnmanagedMemoryStream unmanagedMemoryStream = null;
        try
        {
            // The stream reads the sz bytes at arr in place without copying them, so the buffer
            // must stay valid until the stream is disposed in the finally block.
            unmanagedMemoryStream = new UnmanagedMemoryStream(arr, sz);
            // The Bitmap constructor throws ArgumentException when the bytes are not a valid
            // image; the finally block still disposes the stream.
            decoded = new Bitmap(unmanagedMemoryStream);
            // Only 32-bit ARGB and 24-bit RGB images are copied; any other pixel format leaves the
            // target bitmap untouched and returns normally.
            if (decoded.PixelFormat == PixelFormat.Format32bppArgb)
            {
                Module1.CopyArgb32Bitmap(decoded, bitmap);
            }
            else if (decoded.PixelFormat == PixelFormat.Format24bppRgb)
            {
                Module1.CopyRgb24Bitmap(decoded, bitmap);
            }
        }
        finally
        {
            if (decoded != null)
            {
                // The decoded bitmap is disposed before its stream because GDI+ may read from the
                // stream for as long as the Bitmap is alive.
                decoded.Dispose();
            }
            if (unmanagedMemoryStream != null)
            {
                unmanagedMemoryStream.Dispose();
            }
        }
    }

    internal unsafe static void DestroyTextPixmapper(IGeoTextPixmapper* a)
    {
    }

    internal unsafe static void RegisterThemeExit()
    {
        Module1._atexit_m(&Module1.OnThemeExit);
    }

    internal static void OnThemeExit()
    {
    }

    internal unsafe static void LogThemeValue(ThemeMgr* a, sbyte* A_0)
    {
    }

    internal unsafe static void LogThemeValue(ThemeMgr* a, sbyte* A_0, int A_1)
    {
    }

    internal unsafe static void LogThemeValue(ThemeMgr* a, sbyte* A_0, double A_1)
    {
    }

    internal unsafe static void LogThemeValue(ThemeMgr* a, sbyte* A_0, GeoString* A_1)
    {
    }

    internal unsafe static void LogThemeValue(ThemeMgr* a, sbyte* __unnamed000, int __unnamed001, void* @params)
    {
    }

    internal unsafe static void LogThemeValue(ThemeMgr* a, sbyte* A_0, byte* A_1, uint A_2)
    {
    }

    internal static void ThemeInitialize()
    {
    }

    internal unsafe static void DestroyThemeRecord(PackedRecord12* a)
    {
    }

    internal unsafe static void DestroyThemeMgr(IGuiThemeMgr* a)
    {
    }

    internal unsafe static void DestroyQueueZone(QueueZone* a)
    {
        // Release goes through the RecordNode view, as it does for DestroyRecordAnchor and
        // DestroyRecordLink.
        Module1.ReleaseRecordNode((RecordNode*)a);
    }

    internal unsafe static void DestroyRecordAnchor(RecordAnchor* a)
    {
        Module1.ReleaseRecordNode((RecordNode*)a);
    }

    internal unsafe static IGfxEventData* GetGfxEventData(GfxEventDataRef* a)
    {
        // Reads the event-data pointer stored in the reference's first 8 bytes.
        return (IGfxEventData*)(*(long*)a);
    }

    internal unsafe static void DestroyRecordLink(RecordLink* a)
    {
        Module1.ReleaseRecordNode((RecordNode*)a);
    }

    internal unsafe static RecordMark* GetRecordMarkAt(RecordAnchor* a, int index)
    {
        // Indexing goes through the RecordNode view of the anchor.
        return Module1.GetRecordNodeMarkAt((RecordNode*)a, index);
    }

    internal unsafe static void DestroyRecordOrder(RecordOrder* a)
    {
        Module1.ReleaseRecordOrder(a);
    }

    internal unsafe static void DestroyRecordPair(RecordPair* a)
    {
        Module1.ReleaseRecordPair(a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasModifiedFlag(int var, IGfxEventData.Modified bit)
    {
        // True when any bit of the mask is set in var: var 6 with mask 4 gives true, var 6 with
        // mask 1 gives false.
        return (var & (int)bit) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasMouseButtonFlag(int var, IGfxMouseData.MouseButton bit)
    {
        // Same mask test for mouse buttons; a mask of several buttons is true if any one of them
        // is set in var.
        return (var & (int)bit) != 0;
    }

    internal unsafe static RecordLink* InitRecordLink(RecordLink* a, int size, int dummy)
    {
        // Initialised as a RecordNode of the given size; dummy is not read.
        Module1.InitRecordNode((RecordNode*)a, size);
        return a;
    }

    internal unsafe static int GetKey(rt* a, int* key)
    {
        // Returns the key's value; the first argument is not read.
        return *key;
    }

    internal unsafe static RecordMark* IdentityRecordMark(RecordMark* _Arg)
    {
        return _Arg;
    }

    internal unsafe static GeoStringAdaptor* AppendBytesToAdaptor(GeoStringAdaptor* a, sbyte* x)
    {
        // Assigns the byte string to the adaptor's string view and returns the adaptor for
        // chaining.
        Module1.AssignStringFromBytes((GeoString*)a, x);
        return a;
    }

    internal unsafe static GeoString* GetAdaptorString(GeoStringAdaptor* a)
    {
        return (GeoString*)a;
    }

    internal unsafe static void RegisterWindowCaptureExit()
    {
        Module1._atexit_m(&Module1.OnWindowCaptureExit);
    }

    internal static void OnWindowCaptureExit()
    {
    }

    internal static void WindowCaptureInitialize()
    {
    }

    internal unsafe static void DestroyWindowCaptureRecord(PackedRecord20* a)
    {
    }

    internal static Bitmap ToBitmap(BitmapSource src)
    {
        int width = src.PixelWidth;
        int height = src.PixelHeight;
        Bitmap bitmap = new Bitmap(width, height);
        // The row buffer is width times 4 bytes, so the source is read as 4 bytes per pixel; a
        // width of 3 gives a 12-byte stride.
        int stride = width * 4;
        byte[] row = new byte[stride];
        for (int i = 0; i < height; i++)
        {
            // Copies one row at a time into the same buffer, which keeps memory at one row
            // regardless of height.
            Int32Rect sourceRect = new Int32Rect(0, i, width, 1);
            src.CopyPixels(sourceRect, row, stride, 0);
            // Starting at byte 2 of each 4-byte pixel, bytes 2, 1 and 0 become red, green and
            // blue; for width 3 the index visits 2, 6 and 10.
            int index = 2;
            for (int j = 0; j < width; j++)
            {
                // The three-argument FromArgb sets alpha to 255, so every pixel comes out opaque
                // whatever the fourth byte held.
                Color color = Color.FromArgb(row[index], row[index - 1], row[index - 2]);
                bitmap.SetPixel(j, i, color);
                index += 4;
            }
        }
        return bitmap;
    }

    internal unsafe static void DestroyWindowCapture(IWindowCapture* a)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CopyImageToClipboard(WindowCapture* a, IGeoImage* image)
    {
        // A null image returns false before the clipboard is touched, so any existing clipboard
        // content is kept.
        if (image == null)
        {
            return false;
        }
        Bitmap bitmap = Module1.GeoImageToBitmap(image);
        // Windows Forms clipboard calls need an STA thread and throw ThreadStateException on an
        // MTA thread.
        global::System.Windows.Forms.Clipboard.Clear();
        // Passing true keeps the bitmap on the clipboard after this process exits.
        global::System.Windows.Forms.Clipboard.SetDataObject(bitmap, true);
        return true;
    }

    internal unsafe static void RegisterAppMainInfoExit()
    {
        Module1._atexit_m(&Module1.OnAppMainInfoExit);
    }

    internal static void OnAppMainInfoExit()
    {
    }

    internal static void AppMainInfoInitialize()
    {
    }

    internal unsafe static void DestroyAppMainInfoRecord(PackedRecord02* a)
    {
    }

    internal unsafe static void* GetMainWindowHandle(WpfAppMainInfo* a)
    {
        // WindowInteropHelper.Handle is IntPtr.Zero while the main window has no native window
        // yet, so the result can be null.
        IntPtr handle = new WindowInteropHelper(Svc<ILayoutService>.Value.MainWindow).Handle;
        return handle.ToPointer();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetMainWindowRect(WpfAppMainInfo* a, GeoRect* rect)
    {
        Window mainWindow = Svc<ILayoutService>.Value.MainWindow;
        double actualHeight = mainWindow.ActualHeight;
        double actualWidth = mainWindow.ActualWidth;
        global::System.Windows.Point point = new global::System.Windows.Point(0.0, 0.0);
        // PointToScreen maps the window's top-left corner to screen coordinates and throws
        // InvalidOperationException if the window is not connected to a PresentationSource.
        point = mainWindow.PointToScreen(point);
        // The casts truncate: an origin of 100.7, 50.2 with an 800 by 600 window yields the
        // rectangle 100, 50, 900, 650.
        int x = (int)point.X;
        int y = (int)point.Y;
        double left = x;
        double top = y;
        double right = x + actualWidth;
        double bottom = y + actualHeight;
        Module1.SetRect(rect, left, top, right, bottom);
        return true;
    }

    internal unsafe static void RegisterClipboardExit()
    {
        Module1._atexit_m(&Module1.OnClipboardExit);
    }

    internal static void OnClipboardExit()
    {
    }

    internal static void ClipboardInitialize()
    {
    }

    internal unsafe static void DestroyClipboardRecord(PackedRecord13* a)
    {
    }

    internal unsafe static void DestroyClipboardService(IClipboardService* a)
    {
    }

    internal unsafe static void SetClipboardImage(WpfClipboardService* a, IGeoImage* geoImage)
    {
        // The native image is converted to a WPF bitmap first, and that bitmap replaces the
        // clipboard content.
        global::System.Windows.Clipboard.SetImage(ConvertImage.ToWpfBitMapImage(geoImage));
    }

    internal unsafe static void RegisterExitServiceExit()
    {
        Module1._atexit_m(&Module1.OnExitServiceExit);
    }

    internal static void OnExitServiceExit()
    {
    }

    internal static void ExitServiceInitialize()
    {
    }

    internal unsafe static void DestroyExitServiceRecord(PackedRecord03* a)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ExitApplication(WpfExitService* a, [MarshalAs(UnmanagedType.U1)] bool goingToRestart)
    {
        // Application.Shutdown must be called on the application's dispatcher thread; the
        // goingToRestart argument is not read and the method returns true.
        Application.Current.Shutdown();
        Window mainWindow = Application.Current.MainWindow;
        mainWindow.Height.ToString();
        mainWindow.Width.ToString();
        IntPtr handle = new WindowInteropHelper(mainWindow).Handle;
        handle.ToPointer();
        return true;
    }

    internal unsafe static void DestroyWpfExitService(WpfExitService* a)
    {
    }

    internal unsafe static void DestroyExitService(IExitService* a)
    {
    }

    internal unsafe static void RegisterGuiBlockExit()
    {
        Module1._atexit_m(&Module1.OnGuiBlockExit);
    }

    internal static void OnGuiBlockExit()
    {
    }

    internal static void GuiBlockInitialize()
    {
    }

    internal unsafe static void DestroyGuiBlockRecord(PackedRecord14* a)
    {
    }

    internal unsafe static void DestroyGuiBlockService(IWpfGuiBlockService* a)
    {
    }

    internal unsafe static void BlockMouseButton(WpfGuiBlockService* a, object sender, MouseButtonEventArgs args)
    {
        // Marking the event handled stops it reaching later routed-event handlers unless they were
        // registered to receive handled events too.
        args.Handled = true;
    }

    internal unsafe static void BlockKeyExceptEscape(WpfGuiBlockService* a, object sender, KeyEventArgs args)
    {
        // Escape is let through unhandled; every other key is marked handled.
        if (args.Key != Key.Escape)
        {
            args.Handled = true;
        }
    }

    [SecuritySafeCritical]
    internal unsafe static KeyEventHandler GetKeyEventHandler(ValueSpan* a)
    {
        // Same GCHandle slot pattern as the other handlers; AllocKeyEventHandlerHandle must have
        // run before SetKeyEventHandler or this read.
        return (KeyEventHandler)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueSpan* SetKeyEventHandler(ValueSpan* a, KeyEventHandler t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeKeyEventHandlerHandle(ValueSpan* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ValueSpan* AllocKeyEventHandlerHandle(ValueSpan* a)
    {
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value;
        return a;
    }

    [SecuritySafeCritical]
    internal unsafe static MouseButtonEventHandler GetMouseButtonHandler(ValueToken* a)
    {
        // The mouse handler is the target of the GCHandle in the slot; a zeroed slot throws on
        // conversion.
        return (MouseButtonEventHandler)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueToken* SetMouseButtonHandler(ValueToken* a, MouseButtonEventHandler t)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeMouseButtonHandlerHandle(ValueToken* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ValueToken* AllocMouseButtonHandlerHandle(ValueToken* a)
    {
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value;
        return a;
    }

    [SecuritySafeCritical]
    internal unsafe static WpfGuiBlockService.delegate_proxy_type GetGuiBlockProxy(ValueHolder* a)
    {
        // GetGuiBlockProxyCopy returns the same target; neither method clones the delegate.
        return (WpfGuiBlockService.delegate_proxy_type)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecuritySafeCritical]
    internal unsafe static WpfGuiBlockService.delegate_proxy_type GetGuiBlockProxyCopy(ValueHolder* a)
    {
        return (WpfGuiBlockService.delegate_proxy_type)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueHolder* SetGuiBlockProxy(ValueHolder* a, WpfGuiBlockService.delegate_proxy_type t)
    {
        // Retargets the existing handle, so AllocGuiBlockProxyHandle must have filled the slot
        // first.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeGuiBlockProxyHandle(ValueHolder* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueHolder* AllocGuiBlockProxyHandle(ValueHolder* a)
    {
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value;
        return a;
    }

    internal unsafe static void RegisterSensitivityExit()
    {
        Module1._atexit_m(&Module1.OnSensitivityExit);
    }

    internal static void OnSensitivityExit()
    {
    }

    internal static void SensitivityInitialize()
    {
    }

    internal unsafe static void DestroySensitivityRecord(PackedRecord15* a)
    {
    }

    internal unsafe static void DestroySensitivityService(IWpfSensitivityService* a)
    {
    }

    internal unsafe static void InvalidateRequerySuggested(WpfSensitivityService* a)
    {
        // Raises CommandManager.RequerySuggested so WPF command sources re-query CanExecute; the
        // service pointer is not read.
        CommandManager.InvalidateRequerySuggested();
    }

    internal unsafe static void RegisterShutdownExit()
    {
        Module1._atexit_m(&Module1.OnShutdownExit);
    }

    internal static void OnShutdownExit()
    {
    }

    internal static void ShutdownInitialize()
    {
    }

    internal unsafe static void DestroyShutdownRecord(PackedRecord04* a)
    {
    }

    internal unsafe static void ShutdownApplication(WpfShutdownListener* a)
    {
        // Requests shutdown of the current WPF application; the listener pointer is not read.
        Application.Current.Shutdown();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasViewFlag(uint var, IView.IViewFlag bit)
    {
        // Unsigned mask test: var 5 with flag 4 gives true, var 5 with flag 2 gives false.
        return (var & (uint)bit) != 0u;
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        // These throw helpers never return normally; each wraps its arguments in a module-load
        // exception.
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        // Handlers added here are called by ModuleUninitializer; RegisterUnloadEvents uses it for
        // OnDomainUnload.
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // True only for values above 1: 2 or 3 give true, 0 and 1 give false.
        return Module1.__scrt_native_dllmain_reason > 1U;
    }

    [SecuritySafeCritical]
    internal unsafe static int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // Initialization is needed either when HasPerProcess holds and InitializedPerProcess is clear,
        // or when HasNative holds, InitializedNative is clear and native startup is still uninitialized.
        return Module1.HasPerProcess() && !Module1.InitializedPerProcess || (Module1.HasNative() && !Module1.InitializedNative && Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetShutdownFlag()
    {
        // Reports ShutdownFlag unchanged; nothing here sets it.
        return Module1.ShutdownFlag;
    }

    internal static void ResetExitCallbackCount()
    {
        Module1.ExitCallbackCount = 0;
    }

    internal static void ResetShutdownStarted()
    {
        Module1.ShutdownStarted = 0;
    }

    internal static void ResetCanExit()
    {
        Module1.CanExit = false;
    }

    internal static void ResetExitStage()
    {
        Module1.ExitStage = Progress._NoProgress;
    }

    internal static void ResetStartupStage()
    {
        Module1.StartupStage = Progress._NoProgress;
    }

    internal static void ResetUnloadStage()
    {
        Module1.UnloadStage = Progress._NoProgress;
    }

    internal static void ResetShutdownStage()
    {
        Module1.ShutdownStage = Progress._NoProgress;
    }

    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* a)
    {
        // The stage message is stored before InitializeDefaultDomainCore runs so that a failure in InitializeDefaultDomainCore reports this stage.
        Module1.SetLanguageSupportMessage((ValueRef*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.InitializeDefaultDomainCore();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void RegisterUnloadEvents(LanguageSupport* a)
    {
        // The stage message is stored before registering, so a failure during registration is
        // reported with this text by LoadLanguageSupport.
        Module1.SetLanguageSupportMessage((ValueRef*)a, "The C++ module failed to load during registration for the unload events.\n");
        Module1.RegisterUnloadHandler(new EventHandler(Module1.OnDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        // Runs the app-domain exit callbacks; OnDomainUnload and AbortModuleLoad call it before
        // the last-load check.
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Runs the registered exit callbacks, then clears the flags in order. _cexit and the reset to
    /// uninitialized happen only when InitializedNativeFromCCTOR was set, and that flag is cleared afterwards, so a second call
    /// does not run _cexit again.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int RunExitCallbacks(void* cookie)
    {
        Module1._exit_callback();
        Module1.InitializedPerProcess = false;
        if (Module1.InitializedNativeFromCCTOR)
        {
            Module1._cexit();
            Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            Module1.InitializedNativeFromCCTOR = false;
        }
        // InitializedNative is cleared on every call, even when _cexit was skipped; the cookie
        // argument is not read.
        Module1.InitializedNative = false;
        return 0;
    }

    [PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SecurityCritical]
    internal static void OnDomainUnload(object sender, EventArgs e)
    {
        // With no exit callbacks counted, the unload event is ignored and LoadedDomainCount is
        // left as it is.
        if (Module1.ExitCallbackCount != 0)
        {
            // Exchange returns the previous value, so only the first unload after ShutdownStarted
            // was reset proceeds; later calls return at once.
            if (Interlocked.Exchange(ref Module1.ShutdownStarted, 1) == 0)
            {
                // The counter is decremented before the app-domain callbacks run. Only the caller
                // that brings it to zero goes on to run UninitializeDefaultDomain, so the process-wide teardown happens
                // once, after the last load is undone.
                bool lastLoad = Interlocked.Decrement(ref Module1.LoadedDomainCount) == 0;
                Module1.RunAppExitCallback();
                if (lastLoad)
                {
                    Module1.UninitializeDefaultDomain();
                }
            }
        }
    }

    [SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void AbortModuleLoad(LanguageSupport* a, Exception innerException)
    {
        try
        {
            // Rolls back the increment LoadLanguageSupport made, and tears down the default domain
            // only if this was the last load.
            bool lastLoad = Interlocked.Decrement(ref Module1.LoadedDomainCount) == 0;
            Module1.RunAppExitCallback();
            if (lastLoad)
            {
                Module1.UninitializeDefaultDomain();
            }
        }
        catch (Exception ex)
        {
            // A second failure during rollback is wrapped together with the original one, so the
            // caller sees both exceptions instead of losing the first.
            Module1.ThrowNestedModuleLoadException(innerException, ex);
        }
    }

    [SecurityCritical]
    internal unsafe static LanguageSupport* CreateLanguageSupportHandle(LanguageSupport* a)
    {
        // Gives the support object an empty message handle that SetLanguageSupportMessage can
        // retarget.
        Module1.CreateMessageHandle((ValueRef*)a);
        return a;
    }

    [SecurityCritical]
    internal unsafe static void ReleaseLanguageSupportHandle(LanguageSupport* a)
    {
        // Frees the message handle and zeroes the slot, so GetLanguageSupportMessage must not be
        // called afterwards.
        Module1.ReleaseMessageHandle((ValueRef*)a);
    }

    /// <summary>
    /// Counts this load, runs InitializeLanguageSupport, and on any failure rolls back and rethrows as a module load
    /// error carrying the current stage message.
    /// </summary>
    [SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void LoadLanguageSupport(LanguageSupport* a)
    {
        // Records whether the load was counted, so the catch block rolls back only an increment
        // that really happened.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Module1.SetLanguageSupportMessage((ValueRef*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // A finally block under PrepareConstrainedRegions is not interrupted by a thread
                // abort, so the increment and counted = true happen together.
                Interlocked.Increment(ref Module1.LoadedDomainCount);
                counted = true;
            }
            Module1.InitializeLanguageSupport(a);
        }
        catch (Exception ex)
        {
            // A failure before the increment skips AbortModuleLoad, which keeps LoadedDomainCount
            // from being decremented for a load that was never counted.
            if (counted)
            {
                Module1.AbortModuleLoad(a, ex);
            }
            // Uses whichever stage message was stored last in the slot, then always throws,
            // wrapping the original exception.
            Module1.ThrowModuleLoadExceptionWithInner(Module1.GetLanguageSupportMessage((ValueRef*)a), ex);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static string GetLanguageSupportMessage(ValueRef* a)
    {
        // The stage message is the string target of the handle in the slot; CreateMessageHandle
        // must have run first.
        return (string)((GCHandle)new IntPtr(*(long*)a)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueRef* SetLanguageSupportMessage(ValueRef* a, string t)
    {
        // Retargets the existing message handle instead of allocating a new one, so repeated stage
        // updates do not leak handles.
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void ReleaseMessageHandle(ValueRef* a)
    {
        IntPtr value = new IntPtr(*(long*)a);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ValueRef* CreateMessageHandle(ValueRef* a)
    {
        // Starts the slot with an empty handle; the stage text is filled in later by
        // SetLanguageSupportMessage.
        IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)a = (long)value;
        return a;
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SecurityCritical]
    internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // Callers pass a non-negative count; it is sign-extended and reinterpreted as ulong, so 5
        // stays 5.
        Module1.__ehvec_dtor(ptr, size, (ulong)((long)count), destructor);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueType GetThreadState()
    {
        // A null stored value means no thread state, and null is returned; otherwise the value is
        // wrapped as a GCHandle and returned boxed.
        if (Module1.ThreadStateHandle != null)
        {
            IntPtr value = new IntPtr(Module1.ThreadStateHandle);
            return GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void SetThreadState(object value)
    {
        // The stored value is zeroed first, then StoreThreadState records the new object.
        Module1.ThreadStateHandle = IntPtr.Zero.ToPointer();
        Module1.StoreThreadState(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasThreadState()
    {
        // Thread state counts as present whenever GetThreadLockObject returns a non-null object.
        return Module1.GetThreadLockObject() != null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterThreadScope()
    {
        // The first scope creates a fresh lock object and resets the depth to 0 before the
        // increment, so the outermost scope starts at depth 1.
        if (!Module1.HasThreadState())
        {
            Module1.SetThreadState(new object());
            Module1.LockDepth = 0;
        }
        Module1.LockDepth++;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitThreadScope()
    {
        // Scopes must be balanced: two enters and two exits go 2, 1, 0, and the thread state is
        // cleared on the second exit.
        Module1.LockDepth--;
        if (Module1.LockDepth == 0)
        {
            Module1.ClearThreadState();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterThreadLock()
    {
        // Enters the monitor of the shared lock object; ExitThreadLock must be called by the same
        // thread or Monitor.Exit throws SynchronizationLockException.
        Monitor.Enter(Module1.GetThreadLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitThreadLock()
    {
        Monitor.Exit(Module1.GetThreadLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterThreadLock()
    {
        // Returns false without locking when there is no thread state; TryExitThreadLock mirrors
        // this for the exit side.
        bool result = false;
        if (Module1.HasThreadState())
        {
            Module1.EnterThreadLock();
            result = true;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitThreadLock()
    {
        bool result = false;
        if (Module1.HasThreadState())
        {
            Module1.ExitThreadLock();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeThreadState()
    {
        // Opens a thread scope and reports whether state now exists; each successful call pairs
        // with one ReleaseThreadState.
        Module1.EnterThreadScope();
        return Module1.HasThreadState();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseThreadState()
    {
        Module1.ExitThreadScope();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (Module1.InitializeThreadState())
        {
            // 256 bytes hold 32 entries of 8 bytes, matching __exit_list_size; begin equal to end
            // marks the list as empty.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            Module1.__onexitbegin_m = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
            Module1.__onexitend_m = Module1.__onexitbegin_m;
            Module1.__exit_list_size = 32UL;
            // Returns 1 only when thread state was set up; otherwise 0 is returned and the
            // exit-list fields are left untouched.
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (Module1.InitializeThreadState())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = 32UL;
        }
        // Unlike _initatexit_m, this returns 1 even when thread state was not set up, leaving the
        // app-domain list fields unchanged.
        return 1;
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        // Callers pass a non-negative count, which is widened to ulong before the native
        // construction loop runs.
        Module1.__ehvec_ctor(ptr, size, (ulong)((long)count), constructor, destructor);
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // The module is found through the ThisModule type, so handles resolve against the module
        // that contains that type.
        return typeof(ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The pointer's numeric value is truncated to an int and used as a metadata token in this
        // module; GetFunctionPointer then yields that method's entry point.
        RuntimeMethodHandle methodHandle = Module1.GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken);
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
