/*
 * Low-level helpers that read and write raw native memory laid out as strings, vectors, 16-byte
 * identifiers, geometry vectors and matrices, and holder objects. Strings keep a 16-byte buffer at
 * offset 0, a size at offset 16 and a capacity at offset 20. A capacity below 16 for char (below 8
 * for wchar_t) means the characters sit inline at offset 0. Otherwise offset 0 holds a heap
 * pointer. Vectors are three 32-bit words (first, last, end of storage) that constructors zero and
 * destructors free and zero again. The two CopyMatrix overloads move 16 doubles row by row between
 * a native block and a managed jagged array.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    // [std::exception_ptr::operator=] - _Exception_ptr& operator=(const _Exception_ptr& _Rhs)
    internal static std._Exception_ptr* ExceptionPtrAssign(std._Exception_ptr* h, std._Exception_ptr* _Rhs)
    {
        // The copy itself is done by __ExceptionPtrCopy. Returning h lets calls chain the way C++
        // assignment does.
        __ExceptionPtrCopy(h, _Rhs);
        return h;
    }

    // [std::wmemmove] - copies _N wide chars from _S2 to _S1
    internal static char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        // _N counts 2-byte characters, so the shift turns it into bytes; 5 characters become 10
        // bytes. memmove allows the source and destination ranges to overlap.
        return (char*)memmove(_S1, _S2, _N << 1);
    }

    // [std::char_traits<unsigned short>::move] - copies _Count wide chars from _First2 to _First1
    internal static char* char_traits_move(char* _First1, char* _First2, uint _Count)
    {
        // Same character-to-byte conversion as wmemmove: _Count 4 moves 8 bytes.
        return (char*)memmove(_First1, _First2, _Count << 1);
    }

    // [std::char_traits<unsigned short>::assign] - copies one wide char
    internal static void char_traits_assign(char* _Left, char* _Right)
    {
        *(short*)_Left = *(short*)_Right;
    }

    // [std::_Iterator_base12::_Adopt]
    internal static void _Iterator_base12_Adopt(std._Iterator_base12* h, std._Container_base12* _Parent)
    {
        // A null parent leaves h untouched. Otherwise the first 32-bit word of the parent is
        // written into h.
        if (_Parent == null)
            return;
        *(int*)h = *(int*)_Parent;
    }

    /// <summary>
    /// Nothing is copied from i, so assigning this type leaves the target as it was.
    /// </summary>
    internal static std.br* TrivialAssign(std.br* h, std.br* i)
    {
        return h;
    }

    // [std::runtime_error::~runtime_error]
    internal static void RuntimeErrorDestructor(std.runtime_error* h)
    {
        // h is passed to ExceptionDestructor at the same address, so the exception part is taken
        // to start at offset 0.
        ExceptionDestructor((std.exception*)h);
    }

    // [std::locale::locale] - locale(const locale& _Right)
    internal static std.locale* LocaleConstruct(std.locale* h, std.locale* _Right)
    {
        // The copy takes _Right's pointer and passes that same value to FacetIncref.
        int i = *(int*)_Right;
        *(int*)h = i;
        FacetIncref(i);
        return h;
    }

    // [std::system_error::~system_error]
    internal static void SystemErrorDestructor(std.system_error* h)
    {
        // Same forwarding to ExceptionDestructor as the runtime_error destructor.
        ExceptionDestructor((std.exception*)h);
    }

    // [std::ios_base::failure::~failure]
    internal static void FailureDestructor(std.ios_base.failure* h)
    {
        // Same forwarding to ExceptionDestructor as the runtime_error destructor.
        ExceptionDestructor((std.exception*)h);
    }

    // [GeoID::GeoID] - default constructor
    internal static GeoID* GeoID_Constructor(GeoID* h)
    {
        *(int*)h = 0;
        *(short*)((nint)h + 4) = 0;
        *(short*)((nint)h + 6) = 0;
        *(sbyte*)((nint)h + 8) = 0;
        *(sbyte*)((nint)h + 9) = 0;
        *(sbyte*)((nint)h + 10) = 0;
        *(sbyte*)((nint)h + 11) = 0;
        *(sbyte*)((nint)h + 12) = 0;
        *(sbyte*)((nint)h + 13) = 0;
        *(sbyte*)((nint)h + 14) = 0;
        *(sbyte*)((nint)h + 15) = 0;
        // Every byte from offset 0 through 15 has now been written with zero, field by field, and
        // h is returned for chaining.
        return h;
    }

    // [GeoID::GeoID] - copy constructor
    internal static GeoID* GeoID_Constructor(GeoID* h, GeoID* other)
    {
        // GeoID_Copy writes all 16 bytes, so no separate initialisation of h is needed first.
        GeoID_Copy(h, other);
        return h;
    }

    // [GeoID::GeoID] - constructor with components
    internal static GeoID* GeoID_Constructor(GeoID* h, uint A, ushort B, ushort C, byte D0, byte D1, byte D2, byte D3, byte D4, byte D5, byte D6, byte D7)
    {
        *(int*)h = (int)A;
        *(short*)((nint)h + 4) = (short)B;
        *(short*)((nint)h + 6) = (short)C;
        *(sbyte*)((nint)h + 8) = (sbyte)D0;
        *(sbyte*)((nint)h + 9) = (sbyte)D1;
        *(sbyte*)((nint)h + 10) = (sbyte)D2;
        *(sbyte*)((nint)h + 11) = (sbyte)D3;
        *(sbyte*)((nint)h + 12) = (sbyte)D4;
        *(sbyte*)((nint)h + 13) = (sbyte)D5;
        *(sbyte*)((nint)h + 14) = (sbyte)D6;
        *(sbyte*)((nint)h + 15) = (sbyte)D7;
        // A goes to offset 0, B to 4, C to 6 and D0 to D7 to offsets 8 to 15. The byte-to-sbyte
        // casts keep the bit pattern, so D0 = 200 is stored as 0xC8 and GeoID_GetD(h, 0) returns
        // 200 again.
        return h;
    }

    // [GeoID::~GeoID] - destructor
    internal static void GeoID_Destructor(GeoID* h)
    {
    }

    // [GeoID::GetA] - get field A
    internal static uint GeoID_GetA(GeoID* h)
    {
        // Reading as uint undoes the (int) cast made when A was stored, so the value comes back
        // unchanged.
        return *(uint*)h;
    }

    // [GeoID::GetB] - get field B
    internal static ushort GeoID_GetB(GeoID* h)
    {
        // B lives at offset 4, right after the 4-byte A.
        return *(ushort*)((nint)h + 4);
    }

    // [GeoID::GetC] - get field C
    internal static ushort GeoID_GetC(GeoID* h)
    {
        // C lives at offset 6, right after B.
        return *(ushort*)((nint)h + 6);
    }

    // [GeoID::GetD] - get field D[index]
    internal static byte GeoID_GetD(GeoID* h, int index)
    {
        // The unsigned cast turns a negative index into a huge value, so one test rejects both
        // ends. Index -1 becomes 4294967295 and fails, while index 7 passes and reads offset 15.
        if ((uint)index <= 7u)
        {
            return *(byte*)((nint)h + index + 8);
        }
        else
        {
            // An out-of-range index yields 0, which cannot be told apart from a stored zero byte.
            return 0;
        }
    }

    // [GeoID::Copy] - copies all fields
    internal static void GeoID_Copy(GeoID* h, GeoID* other)
    {
        *(int*)h = *(int*)other;
        *(short*)((nint)h + 4) = *(short*)((nint)other + 4);
        *(short*)((nint)h + 6) = *(short*)((nint)other + 6);
        *(sbyte*)((nint)h + 8) = *(sbyte*)((nint)other + 8);
        *(sbyte*)((nint)h + 9) = *(sbyte*)((nint)other + 9);
        *(sbyte*)((nint)h + 10) = *(sbyte*)((nint)other + 10);
        *(sbyte*)((nint)h + 11) = *(sbyte*)((nint)other + 11);
        *(sbyte*)((nint)h + 12) = *(sbyte*)((nint)other + 12);
        *(sbyte*)((nint)h + 13) = *(sbyte*)((nint)other + 13);
        *(sbyte*)((nint)h + 14) = *(sbyte*)((nint)other + 14);
        *(sbyte*)((nint)h + 15) = *(sbyte*)((nint)other + 15);
    }

    // [GeoShared::GetRefCount]
    internal static int GeoShared_GetRefCount(GeoShared* h)
    {
        // The count at offset 4 is only read here, never changed.
        return *(int*)((nint)h + 4);
    }

    /// <summary>
    /// Hands ExitHandler1 to _atexit_m so that it is called during exit processing.
    /// </summary>
    internal static void RegisterExitHandler1()
    {
        _atexit_m(&ExitHandler1);
    }

    internal static void ExitHandler1()
    {
    }

    /// <summary>
    /// Same registration as RegisterExitHandler1, for ExitHandler2.
    /// </summary>
    internal static void RegisterExitHandler2()
    {
        _atexit_m(&ExitHandler2);
    }

    internal static void ExitHandler2()
    {
    }

    /// <summary>
    /// Same registration as RegisterExitHandler1, for ExitHandler3.
    /// </summary>
    internal static void RegisterExitHandler3()
    {
        _atexit_m(&ExitHandler3);
    }

    internal static void ExitHandler3()
    {
    }

    // [GeoVector::operator=]
    internal static GeoVector* GeoVector_Assign(GeoVector* h, GeoVector* i)
    {
        *(double*)h = *(double*)i;
        *(double*)((nint)h + 8) = *(double*)((nint)i + 8);
        *(double*)((nint)h + 16) = *(double*)((nint)i + 16);
        // The three doubles at offsets 0, 8 and 16 are copied one by one, and h is returned so
        // assignments can chain.
        return h;
    }

    // [std::basic_string<wchar_t>::basic_string] - copy constructor
    internal static std.wstring* WString_CopyConstruct(std.wstring* h, std.wstring* _Right)
    {
        *(int*)((nint)h + 20) = 7;
        *(int*)((nint)h + 16) = 0;
        *(short*)h = 0;
        // h is set to the empty inline state before WString_Assign fills it. uint.MaxValue as the
        // count takes everything from position 0 of _Right.
        WString_Assign(h, _Right, 0u, uint.MaxValue);
        return h;
    }

    // [std::basic_string<wchar_t>::_Tidy] - deallocate and reset
    internal static void WString_Tidy(std.wstring* h)
    {
        // A capacity of 8 or more means offset 0 holds a heap pointer, which is freed here. Below
        // 8, up to 7 characters plus the terminator fit in the 16 inline bytes. The reset that
        // follows puts h back into the empty inline state (capacity 7, size 0, first character
        // zero).
        if (8u <= (uint)(*(int*)((nint)h + 20)))
        {
            delete((void*)*(int*)h);
        }
        *(int*)((nint)h + 20) = 7;
        *(int*)((nint)h + 16) = 0;
        *(short*)h = 0;
    }

    // [std::basic_string<wchar_t>::size]
    internal static uint std_basic_string_size(std.wstring* h)
    {
        // The size is a character count, not bytes: a string holding L"abc" reports 3.
        return (uint)(*(int*)((nint)h + 16));
    }

    internal static std.CharAllocator* TrivialAssign(std.CharAllocator* h, std.CharAllocator* i)
    {
        return h;
    }

    /// <summary>
    /// The allocator argument is not stored anywhere; h is returned as it came in.
    /// </summary>
    internal static std.WStringVal* ConstructWithAllocator(std.WStringVal* h, std.WCharAllocator* _Al)
    {
        return h;
    }

    internal static void EmptyDestructor(std.WStringVal* h)
    {
    }

    internal static std.WCharAllocator* TrivialAssign(std.WCharAllocator* h, std.WCharAllocator* i)
    {
        return h;
    }

    // [std::basic_string<wchar_t>::_Eos]
    internal static void basic_string_Eos(std.wstring* h, uint _Newsize)
    {
        *(int*)((nint)h + 16) = (int)_Newsize;
        // The size is stored first, then the terminator goes into whichever buffer is active.
        char* _Ptr;
        // For example, with _Newsize 3 and capacity 7 the string is inline, and '\0' is written at
        // byte offset 6 of h.
        if (8u <= (uint)(*(int*)((nint)h + 20)))
            _Ptr = *(char**)h;
        else
            _Ptr = (char*)h;
        _Ptr[_Newsize] = '\0';
    }

    // [std::allocator<wchar_t>::deallocate]
    internal static void WCharDeallocate(std.WCharAllocator* h, char* _Ptr, uint __unnamed001)
    {
        // The element count is ignored; only the pointer is passed to delete.
        delete(_Ptr);
    }

    // [std::basic_string<wchar_t>::max_size]
    internal static uint basic_string_max_size(std.wstring* h)
    {
        // The string limit is a fixed constant and does not depend on h.
        return 2147483646u;
    }

    // [std::allocator<wchar_t>::allocate]
    internal static char* WCharAllocate(std.WCharAllocator* h, uint _Count)
    {
        // The request is forwarded to AllocateWChars with a second argument of 0.
        return AllocateWChars(_Count, 0);
    }

    // [std::allocator<wchar_t>::max_size]
    internal static uint WCharMaxSize(std.WCharAllocator* h)
    {
        // The allocator limit is a fixed constant and is one more than the string's max_size.
        return 2147483647u;
    }

    // [operator new] - placement form
    internal static void* @new(uint __unnamed000, void* _Where)
    {
        // Nothing is allocated and the size is ignored. The caller's storage is returned
        // unchanged.
        return _Where;
    }

    // [operator delete] - placement form
    internal static void delete(void* h, void* i)
    {
    }

    // [std::wmemset] - fills _N wide chars with _C
    internal static char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
    {
        char* p = _S;
        // The guard makes _N = 0 write nothing and return _S as it was.
        if (0u < _N)
        {
            do
            {
                *p = _C;
                // Each character is 2 bytes, so _N = 3 writes at byte offsets 0, 2 and 4.
                p = (char*)((nint)p + 2);
                _N = _N - 1u;
            } while (_N > 0u);
        }

        // The start pointer is returned, not the position after the last write.
        return _S;
    }

    // [std::char_traits<unsigned short>::length]
    internal static uint char_traits_length(char* _First)
    {
        char* start = _First;
        char* cur = _First;
        // The scan stops at the first zero character, so that terminator must exist.
        while (*cur != '\0')
        {
            cur = (char*)((nint)cur + 2);
        }
        // The byte distance is halved to count characters: for L"AB" the scan ends 4 bytes past
        // start, giving 2. An empty string gives 0.
        return (uint)((int)((nint)cur - (nint)start) >> 1);
    }

    // [std::char_traits<unsigned short>::assign] - fills _Count wide chars with _Ch
    internal static char* char_traits_assign(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        uint count = _Count;
        char* p = _First;
        // Same fill loop as wmemset. A count of 0 leaves memory untouched, and _First is returned.
        if (0u < _Count)
        {
            do
            {
                *p = _Ch;
                p = (char*)((nint)p + 2);
                count = count - 1u;
            } while (count > 0u);
        }
        return _First;
    }

    // [std::char_traits<char>::length]
    internal static uint char_traits_length(sbyte* _First)
    {
        sbyte* start = _First;
        sbyte* cur = _First;
        // The scan stops at the first zero byte, so that terminator must exist.
        while (*cur != 0)
        {
            cur = (sbyte*)((nint)cur + 1);
        }
        // For char, bytes equal characters: "abc" gives 3 and "" gives 0.
        return (uint)((int)((nint)cur - (nint)start));
    }

    // [std::char_traits<char>::move]
    internal static sbyte* char_traits_move(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        // No shift is needed here because a char is one byte, so _Count goes to memmove as the
        // byte count.
        return (sbyte*)memmove(_First1, _First2, _Count);
    }

    // [std::char_traits<char>::assign]
    internal static void char_traits_assign(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    // [std::_Iterator_base0::_Adopt]
    internal static void _Iterator_base0_Adopt(std._Iterator_base0* h, void* i)
    {
    }

    // [std::range_error::~range_error]
    internal static void RangeErrorDestructor(std.range_error* h)
    {
        // Same forwarding to ExceptionDestructor as the other exception destructors.
        ExceptionDestructor((std.exception*)h);
    }

    // [std::locale::locale] - default constructor
    internal static std.locale* LocaleConstruct(std.locale* h)
    {
        *(int*)h = LocaleInit();
        // h receives LocaleInit's result. FacetIncref is then given LocaleGetGlobal's result, not
        // the value just stored in h.
        FacetIncref((std.locale.facet*)LocaleGetGlobal());
        return h;
    }

    // [GeoVector::GeoVector]
    internal static GeoVector* GeoVector_Constructor(GeoVector* h, double i, double m, double p)
    {
        *(double*)h = i;
        *(double*)((nint)h + 8) = m;
        *(double*)((nint)h + 16) = p;
        // The components are stored in argument order at offsets 0, 8 and 16.
        return h;
    }

    // [GeoVector::~GeoVector]
    internal static void GeoVector_Destructor(GeoVector* h)
    {
    }

    // [GeoVector::operator[]]
    internal static double* GeoVector_operator_index(GeoVector* h, int i)
    {
        // Component i is at byte offset i*8, so i = 2 points at offset 16, the third component.
        return (double*)((int)(i * 8) + (nint)h);
    }

    // [GeoGridPoint::GeoGridPoint]
    internal static GeoGridPoint* GeoGridPoint_Constructor_with_ints(GeoGridPoint* h, int s, int t)
    {
        *(short*)h = (short)s;
        *(short*)((nint)h + 2) = (short)t;
        // Both ints are cut to 16 bits, so s = 70000 is stored as 4464.
        return h;
    }

    // [GeoGridPoint::operator=]
    internal static GeoGridPoint* GeoGridPoint_Assign(GeoGridPoint* h, GeoGridPoint* i)
    {
        *(short*)h = *(short*)i;
        *(short*)((nint)h + 2) = *(short*)((nint)i + 2);
        // Both 16-bit coordinates are copied, and h is returned for chaining.
        return h;
    }

    // [GeoMatrix::operator[]]
    internal static double* GeoMatrix_operator_index(GeoMatrix* h, int i)
    {
        // Each row is 4 doubles (32 bytes), so i selects a row start. For i = 1 the row starts at
        // offset 32, and indexing that result with 2 reaches byte 48.
        return (double*)((int)(i * 32) + (nint)h);
    }

    // [GeoMatrix::~GeoMatrix]
    internal static void GeoMatrix_Destructor(GeoMatrix* h)
    {
    }

    // [OrIndex::operator=]
    internal static OrIndex* OrIndex_Assign(OrIndex* h, OrIndex* other)
    {
        *(int*)h = *(int*)other;
        // Only the 32-bit word at offset 0 is copied. OrPath, OrPos, OrFace, OrEdge, OrLoop and
        // OrPatch assignment below do the same.
        return h;
    }

    // [OrIndex::~OrIndex]
    internal static void OrIndex_Destructor(OrIndex* h)
    {
    }

    // [OrPath::operator=]
    internal static OrPath* OrPath_Assign(OrPath* h, OrPath* other)
    {
        *(int*)h = *(int*)other;
        return h;
    }

    // [OrPath::~OrPath]
    internal static void OrPath_Destructor(OrPath* h)
    {
    }

    // [OrPos::operator=]
    internal static OrPos* OrPos_Assign(OrPos* h, OrPos* other)
    {
        *(int*)h = *(int*)other;
        return h;
    }

    // [OrPos::~OrPos]
    internal static void OrPos_Destructor(OrPos* h)
    {
    }

    // [OrFace::operator=]
    internal static OrFace* OrFace_Assign(OrFace* h, OrFace* other)
    {
        *(int*)h = *(int*)other;
        return h;
    }

    // [OrEdge::operator=]
    internal static OrEdge* OrEdge_Assign(OrEdge* h, OrEdge* other)
    {
        *(int*)h = *(int*)other;
        return h;
    }

    // [OrLoop::operator=]
    internal static OrLoop* OrLoop_Assign(OrLoop* h, OrLoop* other)
    {
        *(int*)h = *(int*)other;
        return h;
    }

    // [OrPatch::operator=]
    internal static OrPatch* OrPatch_Assign(OrPatch* h, OrPatch* other)
    {
        *(int*)h = *(int*)other;
        return h;
    }

    // [Point3f::Point3f]
    internal static Syrevex._Native.Point3f* Point3f_Constructor(Syrevex._Native.Point3f* h, float x, float y, float z)
    {
        *(float*)h = x;
        *(float*)((nint)h + 4) = y;
        *(float*)((nint)h + 8) = z;
        // x, y and z are stored as floats at offsets 0, 4 and 8.
        return h;
    }

    // copies a native 4x4 matrix into the managed matrix
    internal static void CopyMatrix(NativeMatrix4x4* transform, Syrevex.MeshOperation.Matrix4x4 converted)
    {
        // The native block is read as 16 consecutive doubles in row-major order. The pointer q
        // advances 8 bytes per element.
        NativeMatrix4x4* q;
        int col;
        int row = 0;
        double[][] mat = converted.mat;
        NativeMatrix4x4* p = transform;
        do
        {
            col = 0;
            q = p;
            do
            {
                // converted.mat must have 4 rows of at least 4 entries. Element [row][col] comes
                // from byte offset (row*4+col)*8, so [2][1] is read from offset 72.
                mat[row][col] = *(double*)q;
                col = col + 1;
                q = (NativeMatrix4x4*)((nint)q + 8);
            } while (col != 4);
            row = row + 1;
            // p picks up where q stopped, so each row continues directly after the previous one
            // with no gap.
            p = q;
        } while (row != 4);
    }

    // copies the managed matrix into a native 4x4 matrix
    internal static void CopyMatrix(Syrevex.MeshOperation.Matrix4x4 transform, NativeMatrix4x4* converted)
    {
        // This is the reverse of the other CopyMatrix: the same row-major walk, but writing
        // doubles into the native block.
        NativeMatrix4x4* q;
        int col;
        int row = 0;
        double[][] mat = transform.mat;
        NativeMatrix4x4* p = converted;
        do
        {
            col = 0;
            q = p;
            do
            {
                *(double*)q = mat[row][col];
                col = col + 1;
                q = (NativeMatrix4x4*)((nint)q + 8);
            } while (col != 4);
            row = row + 1;
            p = q;
        } while (row != 4);
    }

    // [RemoveMarkerOpt::~RemoveMarkerOpt]
    internal static void RemoveMarkerOpt_Destructor(Syrevex._Native.RemoveMarkerOpt* h)
    {
        // The vector member sits at offset 16 of the options object.
        std.iu* pUS = (std.iu*)((nint)h + 16);
        // Storage is released only when the first pointer is set: iterators are orphaned first,
        // then the buffer is freed.
        if (*(int*)pUS != 0)
        {
            OrphanAll((std._Container_base0*)pUS);
            delete((void*)*(int*)pUS);
        }
        *(int*)pUS = 0;
        *(int*)((nint)pUS + 4) = 0;
        *(int*)((nint)pUS + 8) = 0;
    }

    /// <summary>
    /// h is passed on to brr as a std.je; nothing else is done here.
    /// </summary>
    internal static void ArrayDestructor(std.hj* h)
    {
        brr((std.je*)h);
    }

    internal static void ReleaseRgiArray(ho* h)
    {
        // The 32-bit value at offset 4 is passed to rgiFree.
        rgiFree(*(int*)((nint)h + 4));
    }

    internal static void ReleaseRgiArray(hq* h)
    {
        // Same release as the ho overload: the value at offset 4 goes to rgiFree.
        rgiFree(*(int*)((nint)h + 4));
    }

    // [MultiAligner::~MultiAligner]
    internal static void MultiAligner_Destructor(Syrevex._Native.MultiAligner* h)
    {
        // The MultiAligner is passed to SphereAligner_Destructor as a SphereAligner at the same
        // address.
        SphereAligner_Destructor((Syrevex._Native.SphereAligner*)h);
    }

    // [std::basic_string<char>::basic_string] - empty
    internal static std.@string* String_Construct(std.@string* h)
    {
        *(int*)((nint)h + 20) = 15;
        *(int*)((nint)h + 16) = 0;
        *(sbyte*)h = 0;
        // Capacity 15 means up to 15 characters plus the terminator fit in the 16 inline bytes at
        // offset 0.
        return h;
    }

    // [std::basic_string<char>::basic_string] - from a C string
    internal static std.@string* String_Construct(std.@string* h, sbyte* _Ptr)
    {
        *(int*)((nint)h + 20) = 15;
        *(int*)((nint)h + 16) = 0;
        *(sbyte*)h = 0;
        sbyte* p = _Ptr;
        // An empty C string skips the loop and passes a count of 0 to String_Assign.
        if (*_Ptr != 0)
        {
            do
            {
                p = (sbyte*)((nint)p + 1);
            } while (*p != 0);
        }

        // The count is the byte distance to the terminator: "abc" gives 3.
        int count = (int)((nint)p - (nint)_Ptr);
        String_Assign(h, _Ptr, (uint)count);
        return h;
    }

    // [std::basic_string<char>::basic_string] - move constructor
    internal static std.@string* String_MoveConstruct(std.@string* h, std.@string* _Right)
    {
        *(int*)((nint)h + 20) = 15;
        *(int*)((nint)h + 16) = 0;
        *(sbyte*)h = 0;
        // h must already be in the empty inline state, because String_AssignMove frees h's buffer
        // when the capacity at offset 20 is 16 or more.
        String_AssignMove(h, _Right);
        return h;
    }

    // [std::basic_string<char>::_Tidy] - deallocate and reset
    internal static void String_Tidy(std.@string* h)
    {
        // The narrow string's inline limit is 15 characters, so a capacity of 16 or more means a
        // heap buffer.
        if (16u <= (uint)(*(int*)((nint)h + 20)))
        {
            delete((void*)*(int*)h);
        }
        *(int*)((nint)h + 20) = 15;
        *(int*)((nint)h + 16) = 0;
        *(sbyte*)h = 0;
    }

    // [std::basic_string<char>::size]
    internal static uint String_Size(std.@string* h)
    {
        // The character count at offset 16, which for char is also the byte count.
        return (uint)(*(int*)((nint)h + 16));
    }

    // [std::basic_string<wchar_t>::basic_string] - empty
    internal static std.wstring* WString_Construct(std.wstring* h)
    {
        *(int*)((nint)h + 20) = 7;
        *(int*)((nint)h + 16) = 0;
        *(short*)h = 0;
        // Capacity 7 means up to 7 wide characters plus the terminator fit in the 16 inline bytes.
        return h;
    }

    // [std::basic_string<wchar_t>::basic_string] - from a C string
    internal static std.wstring* WString_Construct(std.wstring* h, char* _Ptr)
    {
        *(int*)((nint)h + 20) = 7;
        *(int*)((nint)h + 16) = 0;
        *(short*)h = 0;
        char* p = _Ptr;
        if (*(short*)_Ptr != '\0')
        {
            do
            {
                p = (char*)((nint)p + 2);
            } while (*(short*)p != '\0');
        }

        // The byte distance is halved: L"ab" spans 4 bytes, giving a count of 2.
        uint count = (uint)(int)((nint)p - (nint)_Ptr >> 1);
        WString_Assign(h, _Ptr, count);
        return h;
    }

    // [std::basic_string<wchar_t>::operator=] - from a C string
    internal static std.wstring* WString_OperatorAssign(std.wstring* h, char* _Ptr)
    {
        char* p = _Ptr;
        if (*(short*)_Ptr != '\0')
        {
            do
            {
                p = (char*)((nint)p + 2);
            } while (*(short*)p != '\0');
        }

        uint count = (uint)(int)((nint)p - (nint)_Ptr >> 1);
        // h is not reset first, because it is an existing string and WString_Assign replaces its
        // contents.
        return WString_Assign(h, _Ptr, count);
    }

    internal static IRealPArrayFactory* GetFactory(RealPArrayFactoryHolder* h)
    {
        // The interface pointer is read from offset 4; the holder itself is not modified.
        return (IRealPArrayFactory*)*(int*)((nint)h + 4);
    }

    // [std::codecvt::do_unshift]
    internal static int DoUnshift(std.codecvt* h, int* __unnamed000, sbyte* _First2, sbyte* __unnamed002, sbyte** _Mid2)
    {
        *_Mid2 = _First2;
        // No characters are written: _Mid2 is set to _First2 and 0 is returned. In the standard
        // codecvt result codes, 0 means ok.
        return 0;
    }

    // [std::codecvt::do_always_noconv]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DoAlwaysNoconv(std.codecvt* h)
    {
        // Returning false reports that a conversion is always needed.
        return false;
    }

    // [std::codecvt::do_max_length]
    internal static int DoMaxLength(std.codecvt* h)
    {
        // At most 6 external bytes are produced for one internal character.
        return 6;
    }

    // [std::codecvt::do_encoding]
    internal static int DoEncoding(std.codecvt* h)
    {
        // A return of 0 means the number of bytes per character varies.
        return 0;
    }

    internal static std.iu* VectorConstruct(std.iu* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        // All three words are zero: first, last and end of storage. That is the empty state the
        // destructors test for.
        return h;
    }

    internal static void VectorDestruct(std.iu* h)
    {
        // Storage is freed only when the first pointer is non-zero. The words are zeroed
        // afterwards, so a second call frees nothing.
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
    }

    internal static std.UIntVector* VectorConstruct(std.UIntVector* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        return h;
    }

    // [std::vector<unsigned int>::push_back]
    internal static void PushBack(std.UIntVector* h, uint* _Val)
    {
        // The end pointer is read before any growth, which the aliasing test depends on.
        uint endPtr = (uint)(*(int*)((nint)h + 4));
        // This branch is taken when _Val points into the vector's own elements, at or after the
        // first element (offset 0) and before the end (offset 4). The position is kept as an index
        // and the value is read back through it after VectorReserve. The source is still found this
        // way if VectorReserve moves the storage.
        if (!((nuint)(nint)_Val >= endPtr) && !((uint)(*(int*)h) > (nuint)(nint)_Val))
        {
            nint index = (nint)_Val - *(int*)h >> 2;
            // last equal to end of storage means the vector is full, so VectorReserve is asked for
            // room for 1 more element.
            if ((int)endPtr == *(int*)((nint)h + 8))
            {
                VectorReserve(h, 1u);
            }

            // The source is rebuilt from the saved index and the current first pointer. If _Val
            // was first+4, index 1 is read from the new storage.
            uint* src = (uint*)(index * 4 + *(int*)h);
            uint* p = (uint*)*(int*)((nint)h + 4);
            if (p != null)
            {
                *p = *src;
            }
            *(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
        }
        else
        {
            // Here _Val is outside the elements, so it stays valid across VectorReserve and is
            // read directly.
            if ((int)endPtr == *(int*)((nint)h + 8))
            {
                VectorReserve(h, 1u);
            }

            uint* p = (uint*)*(int*)((nint)h + 4);
            if (p != null)
            {
                *p = *_Val;
            }
            *(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
        }
    }

    internal static void VectorDestruct(std.UIntVector* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
    }

    internal static uint VectorSize(std.UIntVector* h)
    {
        // The size is the byte span divided by 4: 12 bytes gives 3 elements.
        return (uint)(*(int*)((nint)h + 4) - *(int*)h >> 2);
    }

    internal static uint* VectorAt(std.UIntVector* h, uint _Pos)
    {
        // Element _Pos is at byte offset _Pos*4 from the first pointer, so _Pos 2 is at offset 8.
        return (uint*)((int)(_Pos * 4u) + *(int*)h);
    }

    // [std::vector<unsigned int>::emplace_back]
    internal static void EmplaceBack(std.UIntVector* h, uint* _Val)
    {
        uint endPtr = (uint)(*(int*)((nint)h + 4));
        // The same steps as PushBack for this vector type, including the handling of a _Val that
        // points into the vector itself.
        if (!((nuint)(nint)_Val >= endPtr) && !((uint)(*(int*)h) > (nuint)(nint)_Val))
        {
            nint index = (nint)_Val - *(int*)h >> 2;
            if ((int)endPtr == *(int*)((nint)h + 8))
            {
                VectorReserve(h, 1u);
            }

            uint* src = (uint*)(index * 4 + *(int*)h);
            uint* p = (uint*)*(int*)((nint)h + 4);
            if (p != null)
            {
                *p = *src;
            }
            *(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
        }
        else
        {
            if ((int)endPtr == *(int*)((nint)h + 8))
            {
                VectorReserve(h, 1u);
            }

            uint* p = (uint*)*(int*)((nint)h + 4);
            if (p != null)
            {
                *p = *_Val;
            }
            *(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
        }
    }

    internal static std.MatrixVector* VectorConstruct(std.MatrixVector* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        // Same three-word empty state as the other vector constructors.
        return h;
    }

    internal static void VectorDestruct(std.MatrixVector* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
    }

    internal static std.iw* VectorConstruct(std.iw* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        return h;
    }

    internal static void VectorDestruct(std.iw* h)
    {
        // VectorTidy does the whole release for this vector type.
        VectorTidy(h);
    }

    internal static std.ix* VectorConstruct(std.ix* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        return h;
    }

    internal static void VectorDestruct(std.ix* h)
    {
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
    }

    internal static std.FloatVector* VectorConstruct(std.FloatVector* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        return h;
    }

    // [std::vector<float>::push_back]
    internal static void PushBack(std.FloatVector* h, float* _Val)
    {
        uint endPtr = (uint)(*(int*)((nint)h + 4));
        // Same aliasing rule as the unsigned-int push_back, with VectorReserve asked for growth.
        if (!((nuint)(nint)_Val >= endPtr) && !((uint)(*(int*)h) > (nuint)(nint)_Val))
        {
            nint index = (nint)_Val - *(int*)h >> 2;
            if ((int)endPtr == *(int*)((nint)h + 8))
            {
                // Growth goes through VectorReserve; afterwards the source float is located again
                // from its saved index.
                VectorReserve(h, 1u);
            }

            float* srcF = (float*)(index * 4 + *(int*)h);
            float* p = (float*)*(int*)((nint)h + 4);
            if (p != null)
            {
                *p = *srcF;
            }
            *(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
        }
        else
        {
            if ((int)endPtr == *(int*)((nint)h + 8))
            {
                VectorReserve(h, 1u);
            }

            float* p = (float*)*(int*)((nint)h + 4);
            if (p != null)
            {
                *p = *_Val;
            }
            *(int*)((nint)h + 4) = *(int*)((nint)h + 4) + 4;
        }
    }

    internal static void VectorDestruct(std.FloatVector* h)
    {
        // Same release-then-zero sequence as the unsigned-int vector destructor.
        if (*(int*)h != 0)
        {
            OrphanAll((std._Container_base0*)h);
            delete((void*)*(int*)h);
        }
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
    }

    internal static uint VectorSize(std.FloatVector* h)
    {
        // Floats are also 4 bytes, so the byte span is divided by 4.
        return (uint)(*(int*)((nint)h + 4) - *(int*)h >> 2);
    }

    internal static float* VectorAt(std.FloatVector* h, uint _Pos)
    {
        // Element _Pos is at byte offset _Pos*4, so _Pos 3 is at offset 12.
        return (float*)((int)(_Pos * 4u) + *(int*)h);
    }

    internal static std.GeoScanHolderVector* VectorConstruct(std.GeoScanHolderVector* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        return h;
    }

    internal static void VectorDestruct(std.GeoScanHolderVector* h)
    {
        VectorTidy(h);
    }

    internal static uint VectorSize(std.GeoScanHolderVector* h)
    {
        // Elements are 12 bytes each, so a 36-byte span holds 3 holders.
        return (uint)((*(int*)((nint)h + 4) - *(int*)h) / 12);
    }

    internal static GeoScanHolder* VectorAt(std.GeoScanHolderVector* h, uint _Pos)
    {
        // Holder _Pos starts at byte offset _Pos*12, so _Pos 2 starts at offset 24.
        return (GeoScanHolder*)((int)(_Pos * 12u) + *(int*)h);
    }

    internal static IGeoScan* GetScan(GeoScanHolder* h)
    {
        // The scan interface pointer is stored at offset 4 of the holder.
        return (IGeoScan*)*(int*)((nint)h + 4);
    }

    internal static IGeoScan* GetScan2(GeoScanHolder* h)
    {
        // Reads the same offset-4 slot as GetScan, so both return the same pointer.
        return (IGeoScan*)*(int*)((nint)h + 4);
    }

    internal static IDetectSphereTargets* GetSphereTargetDetector(SphereTargetDetectorHolder* h)
    {
        // The detector pointer is read from offset 4 of its holder.
        return (IDetectSphereTargets*)*(int*)((nint)h + 4);
    }

    internal static std.GeoMeshHolderVector* VectorConstruct(std.GeoMeshHolderVector* h)
    {
        *(int*)h = 0;
        *(int*)((nint)h + 4) = 0;
        *(int*)((nint)h + 8) = 0;
        return h;
    }

    internal static void VectorDestruct(std.GeoMeshHolderVector* h)
    {
        // The release is done entirely by VectorTidy.
        VectorTidy(h);
    }

    internal static uint VectorSize(std.GeoMeshHolderVector* h)
    {
        // Mesh holders are 12 bytes each too, so 24 bytes means 2 elements.
        return (uint)((*(int*)((nint)h + 4) - *(int*)h) / 12);
    }

    internal static GeoMeshHolder* VectorAt(std.GeoMeshHolderVector* h, uint _Pos)
    {
        return (GeoMeshHolder*)((int)(_Pos * 12u) + *(int*)h);
    }

    internal static IGeoMeshBuilder* GetMeshBuilder(GeoMeshBuilderHolder* h)
    {
        // Same offset-4 read as the other holder getters.
        return (IGeoMeshBuilder*)*(int*)((nint)h + 4);
    }

    internal static IGeoMesh* GetMesh(GeoMeshHolder* h)
    {
        return (IGeoMesh*)*(int*)((nint)h + 4);
    }

    internal static IAlignPtSet* GetAlignPtSet(AlignPtSetHolder* h)
    {
        return (IAlignPtSet*)*(int*)((nint)h + 4);
    }

    internal static ITargetAligner* GetTargetAligner(TargetAlignerHolder* h)
    {
        return (ITargetAligner*)*(int*)((nint)h + 4);
    }

    internal static ho* ConstructRgiArray(ho* h, int size)
    {
        // size is passed to caw as an unsigned count with 0 as the last argument, so a size of -1
        // arrives as 4294967295.
        caw((hq*)h, (uint)size, 0u);
        return h;
    }

    internal static void ReleaseRgiArray(jj* h)
    {
        rgiFree(*(int*)((nint)h + 4));
    }

    // [std::basic_string<char>::basic_string] - copy constructor
    internal static std.@string* String_CopyConstruct(std.@string* h, std.@string* _Right)
    {
        *(int*)((nint)h + 20) = 15;
        *(int*)((nint)h + 16) = 0;
        *(sbyte*)h = 0;
        // h is first put in the empty inline state, then String_Assign copies everything from
        // position 0, since uint.MaxValue takes the whole of _Right.
        String_Assign(h, _Right, 0u, uint.MaxValue);
        return h;
    }

    // [std::basic_string<char>::assign] - move assignment
    internal static std.@string* String_AssignMove(std.@string* h, std.@string* _Right)
    {
        // Assigning a string to itself does nothing and returns h.
        if ((nint)h != (nint)_Right)
        {
            // Any heap buffer h owns is freed before h takes on _Right's contents.
            if (16u <= (uint)(*(int*)((nint)h + 20)))
            {
                delete((void*)*(int*)h);
            }
            *(int*)((nint)h + 20) = 15;
            *(int*)((nint)h + 16) = 0;
            *(sbyte*)h = 0;
            // When _Right is inline, its characters are copied together with the terminator,
            // size+1 bytes: a size of 5 copies 6 bytes.
            if ((uint)(*(int*)((nint)_Right + 20)) < 16u)
            {
                // For a heap-backed _Right, the pointer is taken over and _Right's pointer slot is
                // cleared, so the two strings never share a buffer.
                memmove(h, _Right, (uint)(*(int*)((nint)_Right + 16) + 1));
            }
            else
            {
                *(int*)h = *(int*)_Right;
                *(int*)_Right = 0;
            }

            *(int*)((nint)h + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)h + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = 15;
            *(int*)((nint)_Right + 16) = 0;
            *(sbyte*)_Right = 0;
        }
        return h;
    }

    // [std::basic_string<char>::operator=]
    internal static std.@string* String_OperatorAssign(std.@string* h, std.@string* _Right)
    {
        // Copies all of _Right from position 0, since uint.MaxValue asks for every remaining
        // character.
        return String_Assign(h, _Right, 0u, uint.MaxValue);
    }

    // [std::basic_string<char>::assign] - from a C string
    internal static std.@string* String_AssignCStr(std.@string* h, sbyte* _Ptr)
    {
        sbyte* p = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                p = (sbyte*)((nint)p + 1);
            } while (*p != 0);
        }

        // The count excludes the terminator: "" gives 0 and "hi" gives 2.
        int count = (int)((nint)p - (nint)_Ptr);
        return String_Assign(h, _Ptr, (uint)count);
    }

    // [std::basic_string<char>] - pointer to the characters
    internal static std.dj* String_GetPointer(std.@string* h, std.dj* i)
    {
        sbyte* _Ptr;
        // The capacity decides where the characters are: the heap pointer at offset 0 when it is
        // 16 or more, else the inline bytes at h.
        if (16u <= (uint)(*(int*)((nint)h + 20)))
        {
            _Ptr = (sbyte*)*(int*)h;
        }
        else
        {
            _Ptr = (sbyte*)h;
        }

        *(sbyte**)i = _Ptr;
        // The character pointer is written into i, and i is returned so the call can be used in an
        // expression.
        return i;
    }

    internal static std.StringVal* ConstructWithAllocator(std.StringVal* h, std.CharAllocator* _Al)
    {
        return h;
    }

    internal static void EmptyDestructor(std.StringVal* h)
    {
    }

    internal static std.CharAllocator* TrivialConstruct(std.CharAllocator* h)
    {
        return h;
    }

    // [std::allocator<char>::deallocate]
    internal static void CharDeallocate(std.CharAllocator* h, sbyte* _Ptr, uint __unnamed001)
    {
        // The size argument is ignored; the pointer alone goes to delete.
        delete(_Ptr);
    }

    // [std::basic_string<wchar_t>::basic_string] - move constructor
    internal static std.wstring* WString_MoveConstruct(std.wstring* h, std.wstring* _Right)
    {
        *(int*)((nint)h + 20) = 7;
        *(int*)((nint)h + 16) = 0;
        *(short*)h = 0;
        // h must be in the empty inline state, because WString_AssignMove frees h's buffer when
        // its capacity is 8 or more.
        WString_AssignMove(h, _Right);
        return h;
    }

    // [std::basic_string<wchar_t>::assign] - move assignment
    internal static std.wstring* WString_AssignMove(std.wstring* h, std.wstring* _Right)
    {
        if ((nint)h != (nint)_Right)
        {
            if (8u <= (uint)(*(int*)((nint)h + 20)))
            {
                delete((void*)*(int*)h);
            }
            *(int*)((nint)h + 20) = 7;
            *(int*)((nint)h + 16) = 0;
            *(short*)h = 0;
            // For wide strings the inline limit is 7, so a capacity below 8 means the characters
            // are copied rather than the pointer taken over.
            if (((uint)(*(int*)((nint)_Right + 20)) < 8u))
            {
                // The byte count includes the terminator: a size of 3 copies 3*2+2 = 8 bytes.
                memmove(h, _Right, (uint)(*(int*)((nint)_Right + 16) * 2 + 2));
            }
            else
            {
                *(int*)h = *(int*)_Right;
                *(int*)_Right = 0;
            }

            *(int*)((nint)h + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)h + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = 7;
            *(int*)((nint)_Right + 16) = 0;
            *(short*)_Right = 0;
        }
        return h;
    }

    // [std::basic_string<wchar_t>::operator=]
    internal static std.wstring* WString_OperatorAssign(std.wstring* h, std.wstring* _Right)
    {
        // A full copy of _Right through WString_Assign; moving is done only by WString_AssignMove.
        return WString_Assign(h, _Right, 0u, uint.MaxValue);
    }

    // [std::basic_string<wchar_t>::assign] - from a C string
    internal static std.wstring* WString_AssignCStr(std.wstring* h, char* _Ptr)
    {
        char* p = _Ptr;
        if (*(short*)_Ptr != '\0')
        {
            do
            {
                p = (char*)((nint)p + 2);
            } while (*(short*)p != '\0');
        }

        // The byte distance is halved to a character count: L"abc" spans 6 bytes, giving 3.
        uint count = (uint)(int)((nint)p - (nint)_Ptr >> 1);
        return WString_Assign(h, _Ptr, count);
    }
}
