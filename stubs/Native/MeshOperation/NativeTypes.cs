// Stand-in declarations for the native half of Syrevex.MeshOperation (part 005), which is not in this project:
// the C++ standard library, ATL/COM, Win32 and the mesh library's own native types as opaque structs (sizes are
// placeholders), so that Module1's C++/CLI-style code compiles. Nothing in the project runs Module1: its callers
// are the missing native image. Declarations only, no behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _ATL_MODULE70 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _ATL_OBJMAP_ENTRY30 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _ATL_REGMAP_ENTRY { }
namespace _ATL_SAFE_ALLOCA_IMPL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct CAtlSafeAllocBufferManager { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _bstr_t
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct Data_t { }
}
/// <summary>
/// Declared as 8 bytes with no fields, while a Windows GUID is 16 bytes: a 32-bit value, two 16-bit
/// values and eight single bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _IDispEvent { }
/// <summary>
/// Given no fields and 8 bytes here. The Windows CRITICAL_SECTION that the kernel32
/// critical-section functions initialise and use is 24 bytes in a 32-bit process and 40 in a 64-bit
/// one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _RTL_CRITICAL_SECTION { }
/// <summary>
/// The Win32 structure holds a DWORD length, a security-descriptor pointer and a BOOL inherit flag,
/// which is 12 bytes in a 32-bit process and 24 in a 64-bit one. This stub has no fields and is 8
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _SECURITY_ATTRIBUTES { }
/// <summary>
/// The COM support class _variant_t derives from VARIANT and adds no data, so it has VARIANT's
/// size: 16 bytes in 32-bit code and 24 in 64-bit code. Here it is an empty 8-byte struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct _variant_t { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeMatrix4x4 { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct abd { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct abe { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ace { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct acf { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct acj { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HashNodePtrLary { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HashNodeLary { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct aco { }
namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct CAtlException { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CAtlBaseModule { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CAtlModule { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CAtlReleaseManagedClassFactories { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CAtlTransactionManager { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComAutoDeleteCriticalSection { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComBSTR { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComCriticalSection { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComModule { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComSafeDeleteCriticalSection { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComTypeInfoHolder
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct stringdispid { }
}
/// <summary>
/// ATL's CComVariant also derives from VARIANT without adding data, so it is 16 or 24 bytes
/// depending on bitness, not the 8 empty bytes declared here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComVariant { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CExpansionVector { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CRegKey { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CRegObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CRegParser
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct CParseBuffer { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoGridPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoID { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoMatrix { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoShared { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoVector { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct HKEY__ { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ho { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct hq { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RealPArrayFactoryHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IAlignPtSet { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDetectSphereTargets { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoMesh { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoMeshBuilder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoScan { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IRealPArrayFactory { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IRegistrarBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ITargetAligner { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoScanHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct SphereTargetDetectorHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoMeshHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct GeoMeshBuilderHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct AlignPtSetHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct TargetAlignerHolder { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct jj { }
namespace Microsoft
{
    namespace VisualC
    {
    }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UnitVec3d { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct LaryItem { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct Vec3d { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MatrixLaryHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PointerLaryHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct EntMeshIdLary
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct iterator { }
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ItemLary { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct MatrixLary { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrEdge { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrFace { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrIndex { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrLoop { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrPatch { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrPath { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct OrPos { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct PointerLary { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct Point3d { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct Vec3f { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UnitVec3f { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct Vec2f { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct Vec2d { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UnitVec2d { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UnitVec2f { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UvPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct UvwPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RFArrayStruct { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RFEntMeshID { }
namespace rfGeomMath
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct GeomQuery { }
}
namespace rfHash
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct abf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct HashTable { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct HashTableBase { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct HashNode { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct HashTraits { }
}
internal enum RFHASH_REBUILD_CONTROL {  }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct RFTMatrix { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct sk { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct so { }
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Container_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Iterator_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Iterator_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct aap { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct aaq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct aar { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct less { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct abc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct UIntMap { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct abh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ShortVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct abm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct UIntMapValue { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ShortAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct UIntAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct abu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct UIntMapAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct aby
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct _Node { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct abz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct aca { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct acb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct acc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct NodeAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ach { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct equal_to { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct acq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct br { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct @string { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct wstring { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct CharAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WCharAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct dj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct StringVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct WStringVal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct exception { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct UIntVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct hj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ios_base
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct failure { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct codecvt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct iu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct MatrixVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct iw { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct ix { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FloatVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct GeoScanHolderVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct GeoMeshHolderVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct je { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct MatrixAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct locale
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct facet { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FlagCountPair { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct FlagCountResult { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct range_error { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct runtime_error { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct system_error { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct tr1
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct _Ref_count_base { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct PairSharedPtr { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct PairPtrBase { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct PairRefCount { }
    }
}
namespace Syrevex
{
    namespace _Native
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct CSinkObj { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct Matrix { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct MultiAligner { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct Point3f { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct RemoveMarkerOpt { }
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal unsafe struct SphereAligner { }
    }
}
/// <summary>
/// The Windows VARIANT holds a type tag and a union of values and is 16 bytes in a 32-bit process
/// and 24 in a 64-bit one. This stub has no fields and is 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CComPtr { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct tl { }
/// <summary>
/// The C runtime's tm holds nine int fields, from seconds to the daylight-saving flag, making 36
/// bytes. This stub is an empty 8-byte struct, so none of those fields can be read through the
/// pointer that _localtime64 returns.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct tm { }
