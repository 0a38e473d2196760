// Stand-in declarations for the native half of WpfGui (023's Module1), which is not in this project: the C++
// standard library, C runtime and the host application's native GUI classes as opaque structs (sizes are
// placeholders), and the managed proxies the native event-handler classes keep in GCHandle slots (delegate_proxy_type)
// as empty classes, so that Module1's C++/CLI-style code compiles. Nothing in the project runs Module1: its callers
// are the missing native host. Declarations only, no behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// msvcrt.dll's FILE, struct _iobuf, carries a buffer pointer, a count, flags and a file
/// descriptor. This stub has none of those fields and a fixed 8-byte size, so a pointer to it can
/// only be handed to the msvcrt.dll imports, never read from C#.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct BufferHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CanvasMenuHandler { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CanvasMenuHandlerStartupTask { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CheckBoxCellHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TextualAnnotationInfoHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MeasureFeaturesAnnotationInfoHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CompareFeaturesAnnotationInfoHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ClickedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct AnnotationFontInfoHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CmdHandler { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DeviationAnnotationInfoHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ColorMaterialsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ColorThemeProxyHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ContentHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DataGridHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DataStoreHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DlgProxyHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DockedTileHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct EditMaterialHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ExtDialogHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct FastHostHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct FileSaveHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeList { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CallbackObjectInternalHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeListBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoBaseRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoBounds { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoBoundsRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoBufferRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoColor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoCString { }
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
internal unsafe struct GeoID { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoItemFactory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoShared { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStaticBaseComponent { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStaticBaseComponentFact { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStdPath { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoStringAdaptor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoTestHolderBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoThickness { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoVector { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GfxLayoutHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GfxSceneHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GuiDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GuiTableHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct guiWPFInternalComponentCustomizer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct SubjectHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DropdownListHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HighlightHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeArray { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PointerArray { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PointerArrayBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeArrayBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ICallbackObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ICallbackObjectInternal { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ICmd { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ICmdHandler { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDlgErrorSuppressor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UnitServiceHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IEditMaterialDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IFilterType { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoClassFactory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoClcBinary { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoCompareFeaturesAnnotationRenderer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoCompInternal { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoComponent { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoComponentCustomizer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoComponentFactory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoDataReceiver { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoDeviationAnnotationRenderer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoInitializer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoLifetimeListener { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoListener { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoMeasureFeaturesAnnotationRenderer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoNodeAction { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoQualDataStoreWriter { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoStartupTask { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoSubject { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTableCellListener { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTableV2 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTest { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTextualAnnotationRenderer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTile { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoTileV2 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoXAMLImageRenderer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGfxMaterialScene { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiColorDlg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiCursor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiCustomCursor { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiDlgFactory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiFileOpen { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiFileSave { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiFileSaveV2 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiFontDlg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiItem { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiLicenseTimerDlg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiMouseThemeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiNameMap { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiOpenDirectory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiOptionsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiOptionsDlgBuilder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiOptionsDlgV2 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiSimpleDlgSetCursorPos { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiTableService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiThemeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiTile { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiTileDisplayer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiTrendAnalysisDlg { }
namespace ILogReplayer
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ILogEventHandler { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ISetLayoutService { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ISGfxScene { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IShutdownListener { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ItemRenamedHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IUnitServiceV2 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HardProbeInfoHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TestListBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TestList { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ExcelExportServiceHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TablePanelHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct LayoutServiceHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct LicenseTimerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct LightDialogHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ListCellHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DragDropHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MaterialSceneHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DragMoveHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DragLeaveHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct DragEnterHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ContextMenuHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CollapsedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ExpandedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MouseActionsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MousePressedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MouseReleasedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MouseThemeDataHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MouseThemeDlgHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MovedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock101 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock107 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock108 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock111 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock24E { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock24F { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40B { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40C { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40D { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40E { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40F { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40G { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40H { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40I { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40J { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40K { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40L { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40M { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40N { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40O { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40P { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40Q { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40S { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40T { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40U { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40V { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40W { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock40X { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48A { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48B { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48C { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48D { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48E { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48F { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock48G { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock55 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock58 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock59 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock61 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock67 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock68 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock72 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock73 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock77 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock85 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock8B { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock91 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock92 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock93 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeBlock95 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NodeActionHandle { }
namespace nu
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct Item { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ItemArray { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ItemArrayBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct KeyTraits { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OnDialogActionGuiCallback { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OnItemHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OpenChangedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OptionItemsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OptionsDataHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OptionsMapHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OptionsV2Handle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct FilterTypeListBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ReceiverHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PressedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct BitmapSourceWrapperBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ReleasedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GuiItemListBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct SelectionChangedHandlerHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct SimpleDlgProxyHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct StackPanelHandle { }
namespace std
{
    /// <summary>
    /// In the MSVC standard library, _Container_base0 has no data members; it is the container base
    /// used when iterator debugging is off. This stub reserves 8 bytes instead.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Container_base0 { }
    /// <summary>
    /// MSVC's _Container_base12 holds one pointer to its container proxy, 8 bytes on 64-bit, which
    /// this stub's size matches. The stub has no such field to read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Container_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Facet_base { }
    /// <summary>
    /// In the MSVC standard library, _Iterator_base0 is empty, the iterator base used when iterator
    /// debugging is off. This stub gives it 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Iterator_base0 { }
    /// <summary>
    /// MSVC's _Iterator_base12 holds two pointers, the container proxy and the next iterator in the
    /// proxy's chain, so it is 16 bytes on 64-bit. This stub is 8 bytes and has neither field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Iterator_base12 { }
    /// <summary>
    /// In the MSVC standard library, _Zero_then_variadic_args_t is an empty tag type that only
    /// picks a constructor overload. This stub gives it 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Zero_then_variadic_args_t { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WideString { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WideStringPairA { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WideStringPairB { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WideStringVal
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct _Bxty { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WideCharAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct BitReference
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct BitBlock { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct BufferAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct BufferHandleA { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct BufferHandleB { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct BufferLimits { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct Element { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ElementVector { }
    /// <summary>
    /// MSVC's std::exception_ptr holds two pointers, 16 bytes on 64-bit. This stub is 8 bytes with
    /// no fields, so copying it by value in C# moves half as much as the C++ type holds; copying
    /// and freeing go through __ExceptionPtrCopy and __ExceptionPtrDestroy in Module1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FacetHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FacetRange { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FacetRangeB { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FacetRangeC { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct IteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct IteratorHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct IteratorRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct IteratorValue { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct StringPointerA { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct StringPointerB { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct StorageBuffer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct StringRange { }
namespace Syrevex
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ITimerListener { }
    namespace Shared
    {
        namespace Interop
        {
            namespace Services
            {
                namespace WpfGui
                {
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfCollapsedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfContextMenuRequestedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfCursorManager
                    {
                        [StructLayout(LayoutKind.Sequential, Size = 8)]
                        internal unsafe struct Initializer { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfDragDropHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfDragEnterHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfDragLeaveHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfDragMoveHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfExpandedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfFileOpenDlg { }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfFileSaveDlg { }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfGuiBase
                    {
                        [StructLayout(LayoutKind.Sequential, Size = 8)]
                        internal unsafe struct BitmapSourceWrapper { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfGuiColorThemeDlg
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfGuiConstraints { }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfGuiDlg
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMouseButtonClickedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMouseButtonPressedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMouseButtonReleasedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMouseMovedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMousePressedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMouseReleasedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfMouseThemeDlg
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfOnItemHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfOpenChangedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct WpfSelectionChangedHandler
                    {
                        internal sealed class delegate_proxy_type { }
                    }
                    [StructLayout(LayoutKind.Sequential, Size = 8)]
                    internal unsafe struct XAMLImageRenderer { }
                }
            }
        }
    }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TableServiceStartupTask { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TableV2Handle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ThemeDataHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TileDisplayer { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TileV2Handle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WindowHandle { }
namespace WpfGuiEditMaterialDlg
{
    internal sealed class delegate_proxy_type { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfGuiOptionsDlg
{
    internal sealed class delegate_proxy_type { }
}
namespace WpfGuiSimpleDlg
{
    internal sealed class delegate_proxy_type { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfGuiTable
{
    internal sealed class delegate_proxy_type { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfGuiTile { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfGuiTileFactory { }
namespace WpfHighlightedHandler
{
    internal sealed class delegate_proxy_type { }
}
namespace WpfItemRenamedHandler
{
    internal sealed class delegate_proxy_type { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfOptionsProxyHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct WpfTableProxyHandle { }
