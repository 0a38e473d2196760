// Stand-in declarations for the native half of WpfGui (023's Module1), which is not in this project: the C++
// standard library, C runtime and the host application's native GUI classes as opaque structs (sizes are
// placeholders), so that Module1's C++/CLI-style code compiles. Nothing in the project runs Module1: its callers
// are the missing native host. Declarations only, no behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static global::IGeoClassFactory* g_classFact;
    internal static sbyte* g_cmpName;
    internal static double messageFontDigitWidth;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* Allocate(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* AllocateLargeBlock(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void FreeCString(global::GeoCString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void FreeFontInfo(global::GeoFontInfo* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void HandleThemeDlgActivation(global::Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void HandleThemeDlgDeactivation(global::Syrevex.Shared.Interop.Services.WpfGui.WpfGuiColorThemeDlg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitializeStorage(global::StorageBuffer* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool RgiAssertHandlerGetBreakEnabled();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void RgiAssertHandlerSetBreakEnabled(bool p0);

    /// <summary>
    /// In the MSVC C++ runtime, __ExceptionPtrCopy copy-constructs the exception_ptr at the second
    /// argument into the uninitialized one at the first, adding a reference to the stored
    /// exception. Here it is a bodiless extern that names no library to bind to.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __ExceptionPtrCopy(global::std.exception_ptr* p0, global::std.exception_ptr* p1);

    /// <summary>
    /// In the MSVC runtime, __ExceptionPtrDestroy runs the exception_ptr destructor and drops its
    /// reference to the stored exception. Like the copy above, this declaration has no body and no
    /// library named.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __ExceptionPtrDestroy(global::std.exception_ptr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void delete(void* p0, ulong p1);

    [DllImport("msvcrt.dll")]
    internal static extern int fgetc(global::_iobuf* p0);

    /// <summary>
    /// The C runtime declares fputc's character parameter as int and returns the written character
    /// as int. This import passes the character as sbyte instead.
    /// </summary>
    [DllImport("msvcrt.dll")]
    internal static extern int fputc(sbyte p0, global::_iobuf* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int g_EntryPoint(int* p0, global::IGeoComponent** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyGeoId(global::GeoID* p0, global::GeoID* p1);

    [DllImport("msvcrt.dll")]
    internal static extern sbyte* memmove(sbyte* p0, sbyte* p1, ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ConstructCanvasMenuHandler(global::CanvasMenuHandler* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyNativeList(global::NativeListBase* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitNativeList(global::NativeListBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyNativeArray(global::NativeArrayBase* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitPointerArray(global::PointerArrayBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitNativeArray(global::NativeArrayBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::GeoString* NativeArrayStringAt(global::NativeArrayBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::IGeoClcBinary* GetModuleClcBinary();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitTestList(global::TestListBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool CStringEqualsChars(global::GeoCString* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyGeoColor(global::GeoColor* p0, global::GeoColor* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyListStorage(global::NativeBlock95* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyBuffer(global::NativeBlock93* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitItemArray(global::ItemArrayBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::IFilterType** FilterTypeListItemAt(global::FilterTypeListBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool oaa(global::Syrevex.Shared.Interop.Services.WpfGui.WpfGuiBase* p0, bool p1, bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyBitmapSourceWrapperBase(global::BitmapSourceWrapperBase* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyGuiItemList(global::GuiItemListBase* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyNativeBlock92(global::NativeBlock92* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyNativeBlock91(global::NativeBlock91* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void HandleMouseThemeDlgEvent(global::Syrevex.Shared.Interop.Services.WpfGui.WpfMouseThemeDlg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyGeoBaseRef(global::GeoBaseRef* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ResizeGeoBaseRef(global::GeoBaseRef* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::GeoString* GeoBaseRefStringAt(global::GeoBaseRef* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyGeoBoundsRef(global::GeoBoundsRef* p0, global::GeoBoundsRef* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::IGeoClassFactory* CreateDefaultClassFactory();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseString(global::GeoString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseFileName(global::GeoFileName* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseShared(global::GeoShared* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AssignGeoString(global::GeoString* p0, double p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AssignGeoString(global::GeoString* p0, global::GeoString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AssignGeoString(global::GeoString* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::nu.Item* ItemArrayAt(global::ItemArrayBase* p0, int p1);

    /// <summary>
    /// The C runtime declares ungetc's character parameter as int, so EOF can be passed. This
    /// import passes it as byte, which cannot hold EOF.
    /// </summary>
    [DllImport("msvcrt.dll")]
    internal static extern int ungetc(byte p0, global::_iobuf* p1);

}
