// Stand-in declarations for the native half of GeoServiceInteropWpf (021's Module1), which is not in this project:
// the C++ standard library, C++/CLI runtime, Win32 and the host application's native classes as opaque structs
// (sizes are placeholders), so that Module1's C++/CLI-style code compiles. Nothing in the project runs Module1:
// its callers are the missing native host. Declarations only, no behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static double CachedScale;
    internal static double CachedOffset;
    internal static global::IGeoClassFactory* g_classFact;
    internal static sbyte* g_cmpName;
    internal static bool bju;
    internal static uint __scrt_native_dllmain_reason;
    internal static bool InitializedPerProcess;
    internal static bool InitializedNative;
    internal static global::__scrt_native_startup_state __scrt_current_native_startup_state;
    internal static bool ShutdownFlag;
    internal static bool InitializedNativeFromCCTOR;
    internal static int LoadedDomainCount;
    internal static delegate*<void>* __onexitbegin_m;
    internal static ulong __exit_list_size;
    internal static delegate*<void>* __onexitend_m;

    /// <summary>
    /// Each extern method in this stub has no body and no native binding behind it. The C++/CLI
    /// declarations it imitates instead point at native code compiled into the mixed-mode image, so
    /// a call here has no code to reach.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _atexit_m(delegate*<void> p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ComputeScaleAndOffset();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyId(global::GeoID* p0, global::GeoID* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitIdleEventProcessorContainer(global::IdleEventProcessorContainer* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyColor(global::GeoColor* p0, global::GeoColor* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* AllocateLargeBlock(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitOutputEntry(global::OutputEntry* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::IGeoPlugin** GetOutputEntryPluginAt(global::OutputEntry* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::IGeoClcBinary* GetClcBinary();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitKeyOrder(global::KeyOrder* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseOutputWriter(global::OutputWriter* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitOutputWriter(global::OutputWriter* p0, global::OutputWriter* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitOutputWriter(global::OutputWriter* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitPackOrder(global::PackOrder* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleasePackPair(global::PackPair* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyArgb32Bitmap(global::System.Drawing.Bitmap p0, global::IGeoBitmap* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyRgb24Bitmap(global::System.Drawing.Bitmap p0, global::IGeoBitmap* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseRecordNode(global::RecordNode* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseRecordOrder(global::RecordOrder* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseRecordPair(global::RecordPair* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitRecordNode(global::RecordNode* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::RecordMark* GetRecordNodeMarkAt(global::RecordNode* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::System.Drawing.Bitmap GeoImageToBitmap(global::IGeoImage* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool HasPerProcess();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool HasNative();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitializeDefaultDomainCore();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitializeLanguageSupport(global::LanguageSupport* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void UninitializeDefaultDomain();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void StoreThreadState(object p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int GetThreadLockObject();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ClearThreadState();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::GeoString* GetOutputWriterStringAt(global::OutputWriter* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::IGeoListener** GetPackOrderListenerAt(global::PackOrder* p0, int p1);

}
