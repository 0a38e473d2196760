// Stand-in declarations for the native half of Syrevex.MeshOperation (part 005), which is not in this project:
// the C++ standard library, ATL/COM, Win32 and the mesh library's own native types as opaque structs (sizes are
// placeholders), so that Module1's C++/CLI-style code compiles. Nothing in the project runs Module1: its callers
// are the missing native image. Declarations only, no behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static bool AtlInitFailed;
    internal static bool AtlRegisterPerUser;
    internal static bool axt;
    internal static bool SinkNotified;

    [DllImport("user32.dll")]
    internal static extern char* CharNextW(char* p0);

    [DllImport("ole32.dll")]
    internal static extern void* CoTaskMemAlloc(uint p0);

    [DllImport("ole32.dll")]
    internal static extern void CoTaskMemFree(void* p0);

    [DllImport("ole32.dll")]
    internal static extern void* CoTaskMemRealloc(void* p0, uint p1);

    [DllImport("kernel32.dll")]
    internal static extern int CreateDirectoryW(char* p0, global::_SECURITY_ATTRIBUTES* p1);

    [DllImport("kernel32.dll")]
    internal static extern void DeleteCriticalSection(global::_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32.dll")]
    internal static extern void EnterCriticalSection(global::_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32.dll")]
    internal static extern uint GetLastError();

    [DllImport("kernel32.dll")]
    internal static extern int InitializeCriticalSectionAndSpinCount(global::_RTL_CRITICAL_SECTION* p0, int p1);

    [DllImport("kernel32.dll")]
    internal static extern int InterlockedDecrement(int* p0);

    [DllImport("kernel32.dll")]
    internal static extern int InterlockedIncrement(int* p0);

    [DllImport("kernel32.dll")]
    internal static extern void LeaveCriticalSection(global::_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32.dll")]
    internal static extern void RaiseException(uint p0, uint p1, int p2, void* p3);

    /// <summary>
    /// The key is declared here as a 32-bit uint, while the Win32 RegCloseKey takes an HKEY, which
    /// is a pointer-sized handle, so in a 64-bit process the declared parameter is narrower than
    /// the real one.
    /// </summary>
    [DllImport("advapi32.dll")]
    internal static extern int RegCloseKey(uint p0);

    [DllImport("advapi32.dll")]
    internal static extern int RegDeleteValueW(global::HKEY__* p0, char* p1);

    [DllImport("advapi32.dll")]
    internal static extern int RegSetValueExW(global::HKEY__* p0, char* p1, int p2, uint p3, byte* p4, uint p5);

    [DllImport("advapi32.dll")]
    internal static extern int RegSetValueExW(global::HKEY__* p0, char* p1, int p2, int p3, byte* p4, uint p5);

    [DllImport("kernel32.dll")]
    internal static extern void Sleep(int p0);

    [DllImport("oleaut32.dll")]
    internal static extern char* SysAllocString(char* p0);

    /// <summary>
    /// Both parameters are int here. The OLE Automation function takes a pointer to the source
    /// bytes as its first argument, where null gives an uninitialised string, and a UINT byte count
    /// as its second.
    /// </summary>
    [DllImport("oleaut32.dll")]
    internal static extern char* SysAllocStringByteLen(int p0, int p1);

    /// <summary>
    /// The string is declared as a 32-bit uint, whereas SysFreeString takes a BSTR, which is a
    /// pointer.
    /// </summary>
    [DllImport("oleaut32.dll")]
    internal static extern void SysFreeString(uint p0);

    /// <summary>
    /// As with SysFreeString, the BSTR argument is declared as a 32-bit uint rather than a pointer.
    /// </summary>
    [DllImport("oleaut32.dll")]
    internal static extern int SysStringByteLen(uint p0);

    [DllImport("oleaut32.dll")]
    internal static extern int VariantClear(global::tagVARIANT* p0);

    [DllImport("oleaut32.dll")]
    internal static extern int VariantCopy(global::tagVARIANT* p0, global::tagVARIANT* p1);

    [DllImport("oleaut32.dll")]
    internal static extern void VariantInit(global::tagVARIANT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _RFLaryInitStruct(int p0, uint p1, bool p2, global::RFArrayStruct* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __RFLaryClearBlocks(global::RFArrayStruct* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _atexit_m(delegate*<void> p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _com_issue_error(int p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern global::tm* _localtime64(long* p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern long _time64(long* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::std.wstring* WString_Assign(global::std.wstring* p0, global::std.wstring* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::std.wstring* WString_Assign(global::std.wstring* p0, char* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern char* AllocateWChars(uint p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void SphereAligner_Destructor(global::Syrevex._Native.SphereAligner* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void brr(global::std.je* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::std.@string* String_Assign(global::std.@string* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::std.@string* String_Assign(global::std.@string* p0, global::std.@string* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorReserve(global::std.UIntVector* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorTidy(global::std.iw* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorReserve(global::std.FloatVector* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorReserve(global::std.FloatVector* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorTidy(global::std.GeoScanHolderVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorTidy(global::std.GeoMeshHolderVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void caw(global::hq* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool IncrefIfNonzero(global::std.tr1._Ref_count_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::Syrevex._Native.Matrix* AllocateMatrices(uint p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void PairPtrBase_Reset(global::std.tr1.PairPtrBase* p0, global::std.FlagCountPair* p1, global::std.tr1._Ref_count_base* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void PairSharedPtr_Reset(global::std.tr1.PairSharedPtr* p0, global::std.FlagCountPair* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::Syrevex._Native.Matrix* UninitCopy(global::Syrevex._Native.Matrix* p0, global::Syrevex._Native.Matrix* p1, global::Syrevex._Native.Matrix* p2, global::std.MatrixAllocator* p3, int p4, global::std._Nonscalar_ptr_iterator_tag p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AtlThrow(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ctv();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AtlModuleConstruct(global::CAtlModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AtlModuleTerm(global::CAtlModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int ExpansionVectorClearReplacements(global::CExpansionVector* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int ParseBufferAddString(global::CRegParser.CParseBuffer* p0, char* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int AtlModuleUpdateRegistryFromResourceDynamic(global::CAtlModule* p0, char* p1, int p2, global::_ATL_REGMAP_ENTRY* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int AtlModuleUpdateRegistryFromResourceDynamic(global::CAtlModule* p0, uint p1, int p2, global::_ATL_REGMAP_ENTRY* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int ComModuleInit(global::CComModule* p0, global::_ATL_OBJMAP_ENTRY30* p1, global::HINSTANCE__* p2, global::_GUID* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ComModuleTerm(global::CComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int AtlAdvise(global::IUnknown* p0, global::IUnknown* p1, global::_GUID* p2, uint* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int TypeInfoHolderGetTI(global::CComTypeInfoHolder* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void cyd();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void cyg();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void cyi();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorReserve(global::std.ShortVector* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void VectorReserve(global::std.abc* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::rfHash.HashNode* HashFindNode(global::rfHash.HashTable* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern byte* HashInsert(global::rfHash.HashTable* p0, uint* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int dlg(global::std.UIntMap* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool HashRebuild(global::rfHash.HashTable* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void HashBaseConstruct(global::rfHash.HashTableBase* p0, global::rfHash.HashTraits* p1, global::acj* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void LarySetSize(global::HashNodePtrLary* p0, uint p1, global::rfHash.HashNode** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void doo(global::std.abm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::std.aby._Node* AllocateNodes(uint p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern short* AllocateShorts(uint p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern uint* AllocateUInts(uint p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void FacetIncref(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void FacetIncref(global::std.locale.facet* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ExceptionDestructor(global::std.exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void OrphanAll(global::std._Container_base0* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int LocaleInit();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern global::std.locale.facet* LocaleGetGlobal();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void LaryItem_CopyConstruct(global::LaryItem* p0, global::LaryItem* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern char* eib(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern int eie(global::std.UIntMap* p0, uint* p1);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void free(void* p0);

    [DllImport("kernel32.dll")]
    internal static extern int lstrcmpiW(char* p0, char* p1);

    [DllImport("kernel32.dll")]
    internal static extern int lstrlenW(char* p0);

    /// <summary>
    /// The size is a 32-bit uint here, while the C runtime's malloc takes a size_t, which is 64
    /// bits in a 64-bit process. The same holds for the size arguments of memcpy_s, memmove and
    /// wcsncpy_s below, and for the SIZE_T sizes of CoTaskMemAlloc and CoTaskMemRealloc above.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void* malloc(uint p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int memcpy_s(char* p0, uint p1, char* p2, uint p3);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void rgiFree(int p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

}
