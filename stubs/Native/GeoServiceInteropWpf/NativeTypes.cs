// Stand-in declarations for the native half of GeoServiceInteropWpf (021's Module1), which is not in this project:
// the C++ standard library, C++/CLI runtime, Win32 and the host application's native classes as opaque structs
// (sizes are placeholders), so that Module1's C++/CLI-style code compiles. Nothing in the project runs Module1:
// its callers are the missing native host. Declarations only, no behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The MSVC runtime's struct of this name holds a character pointer and a bool, 16 bytes in a
/// 64-bit build; this stub has no fields and 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct __std_exception_data { }
/// <summary>
/// The Windows struct holds two pointers, to the exception record and to the context record, so 16
/// bytes in a 64-bit build, unlike the fieldless 8 bytes here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ContainerBlockA { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ContainerBlockD { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ElementLink { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct EventLoopInitializer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct FileIndex { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct FileJoin { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoColor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoErrorSeverity
{
    internal enum Value {  }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoFileName { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoFontInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoGuiID { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct geoServiceInteropWPFInternalComponentCustomizer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStaticBaseComponent { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStaticBaseComponentFact { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStringHash { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoTestHolderBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GraphicsKeyHandler_IdleHandler { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HashQueue { }
/// <summary>
/// The Windows headers declare this handle struct with a single int field of 4 bytes; here it has
/// no fields and 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IAppReset { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IClipboardService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ICmd { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IdleEventProcessorContainer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDocumentWindowsService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDotNetErrorService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IExitService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoAsynchronousEventService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoComponentFactory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoDataReceiver { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoHardProbePlugin { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoImage { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoInitializer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoLicenseGate { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoListener { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoPlugin { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoSelectionList { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoSelectionListService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoSubject { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTest { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTextBitmapper { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTextPixmapper { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGfxEventData
{
    internal enum Modified {  }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGfxForeignViewMgrHelper { }
namespace IGfxMouseData
{
    internal enum MouseButton {  }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiThemeMgr { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ILicenseManagerProvider { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ILicenseState { }
namespace ILogReplayer
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ILogEventHandler { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IRibbonSelectTab { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IShutdownListener { }
namespace IView
{
    internal enum IViewFlag {  }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IWindowCapture { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IWpfGuiBlockService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IWpfSensitivityService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct KeyOrder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct LanguageSupport { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct LicenseState { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NodeView { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NodeWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NodeXref { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NodeZone { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OutputEntry { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OutputExtent { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OutputOrder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OutputQueue { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OutputWriter { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord01 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord02 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord03 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord04 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord05 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord06 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord07 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord08 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord09 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord10 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord11 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord12 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord13 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord14 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord15 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord18 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord19 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackedRecord20 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackEntry { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackKey { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackNode { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackOrder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackPair { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackQueue { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct SelectionPack { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct SelectionHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PackMember { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct QueueZone { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GfxEventDataRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RecordAnchor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RecordLink { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RecordMark { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RecordNode { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RecordOrder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RecordPair { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RibbonLogReplayer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct rt { }
namespace std
{
    /// <summary>
    /// MSVC's version of this base is empty and takes one byte in C++, against the 8 bytes given
    /// here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Container_base12 { }
    /// <summary>
    /// MSVC's version holds two pointers, the container proxy and the next iterator, 16 bytes in a
    /// 64-bit build; this stub keeps 8 bytes and no fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Iterator_base12 { }
    /// <summary>
    /// MSVC's exception_ptr holds two pointers, 16 bytes in a 64-bit build, twice the size given
    /// here, which has no fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct gt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct StringContainer { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct StringValue
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct _Bxty { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct CharAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct op { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ot { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct PairStorage { }
}
/// <summary>
/// The Win32 RECT holds four LONG fields (left, top, right and bottom) for 16 bytes, where this
/// stub gives 8 bytes and no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TextBitmapper { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ThemeMgr { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueCell { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValuePair { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueSlot { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueSpan { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueTag { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ValueToken { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WindowCapture { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfAppMainInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfClipboardService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfExitService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfGuiBlockService
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct delegate_proxy_type { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfSensitivityService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfShutdownListener { }
