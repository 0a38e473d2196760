/*
 * Low-level helpers for a block array reached through _RFLaryInitStruct and __RFLaryClearBlocks,
 * its index-based iterators, a vector of 128-byte elements, a reference-counted pair pointer,
 * small 2D and 3D vector math, and thin COM, ATL and CRT wrappers. Most helpers work on raw
 * pointers at fixed byte offsets rather than through fields. An iterator is a parent pointer at
 * offset 0 followed by a uint index at offset 4, and LaryEnd takes its end index from offset 8 of
 * the array. Constructors write into storage the caller supplies and return that same pointer, so
 * calls chain. Iterators made by LaryBegin, LaryEnd or LaryIteratorConstruct are moved by the
 * increment, add and advance helpers and compared by LaryIteratorEquals.
 */
using System;
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
	internal static EntMeshIdLary* LaryConstruct(EntMeshIdLary* h, uint _LmpSize)
	{
		// The first argument is 8 here, 128 for MatrixLary and 4 for PointerLary. The 128 matches
		// the 128-byte stride that the MatrixVector helpers divide by.
		_RFLaryInitStruct(8, _LmpSize, false, (RFArrayStruct*)h);
		return h;
	}

	internal static void LaryDestruct(EntMeshIdLary* h)
	{
		// Destruction only releases the blocks. LaryDestroyItem for this element type does
		// nothing, so no per-element step runs.
		LaryClearBlocks(h);
	}

	/// <summary>
	/// Begin is index 0 with h as parent. On an empty array, where offset 8 holds 0, it therefore
	/// compares equal to LaryEnd.
	/// </summary>
	internal static EntMeshIdLary.const_iterator* LaryBegin(EntMeshIdLary* h, EntMeshIdLary.const_iterator* i)
	{
		*(EntMeshIdLary**)i = h;
		*(uint*)((byte*)i + 4) = 0;
		return i;
	}

	internal static EntMeshIdLary.iterator* LaryEnd(EntMeshIdLary* h, EntMeshIdLary.iterator* i)
	{
		*(EntMeshIdLary**)i = h;

		// The end index is the value at offset 8 of the array. A null array gives index 0, so
		// begin and end over a null array still compare equal.
		uint tValue;
		if (h != null)
		{
			tValue = *(uint*)((byte*)h + 8);
		}
		else
		{
			tValue = 0;
		}
		*(uint*)((byte*)i + 4) = tValue;

		return i;
	}

	/// <summary>
	/// Const twin of the overload above. Both must stay in step because LaryIteratorEquals compares
	/// what they return.
	/// </summary>
	internal static EntMeshIdLary.const_iterator* LaryEnd(EntMeshIdLary* h, EntMeshIdLary.const_iterator* i)
	{
		*(EntMeshIdLary**)i = h;

		uint tValue;
		if (h != null)
		{
			tValue = *(uint*)((byte*)h + 8);
		}
		else
		{
			tValue = 0;
		}
		*(uint*)((byte*)i + 4) = tValue;
		return i;
	}

	/// <summary>
	/// The handle is read as the MatrixLary itself, so its layout must begin with the array struct.
	/// </summary>
	internal static void LaryDestruct(MatrixLaryHandle* h)
	{
		LaryClearBlocks((MatrixLary*)h);
	}

	internal static MatrixLary* LaryConstruct(MatrixLary* h, uint _LmpSize)
	{
		_RFLaryInitStruct(128, _LmpSize, false, (RFArrayStruct*)h);
		return h;
	}

	internal static void LaryDestruct(MatrixLary* h)
	{
		LaryClearBlocks(h);
	}

	internal static void LaryDestruct(PointerLaryHandle* h)
	{
		LaryClearBlocks((PointerLary*)h);
	}

	internal static PointerLary* LaryConstruct(PointerLary* h, uint _LmpSize)
	{
		_RFLaryInitStruct(4, _LmpSize, false, (RFArrayStruct*)h);
		return h;
	}

	internal static void LaryDestruct(PointerLary* h)
	{
		LaryClearBlocks(h);
	}

	/// <summary>
	/// Copies the iterator as two 4-byte words. Copying the parent pointer as an int holds only
	/// with 4-byte pointers, the same layout that puts the index at offset 4.
	/// </summary>
	internal static EntMeshIdLary.const_iterator* LaryIteratorConstruct(EntMeshIdLary.const_iterator* h, EntMeshIdLary.const_iterator* _Right)
	{
		*(int*)h = *(int*)_Right;
		*(int*)((byte*)h + 4) = *(int*)((byte*)_Right + 4);
		return h;
	}

	/// <summary>
	/// Offset 0 is the start of storage and offset 8 its end; VectorSize uses offset 4 for the end
	/// of used elements. Shifting the byte gap right by 7 divides it by 128. Example: a gap of 1280
	/// bytes gives 10.
	/// </summary>
	internal static uint VectorCapacity(std.MatrixVector* h)
	{
		return (uint)((*(int*)((byte*)h + 8) - *(int*)h) >> 7);
	}

	internal static uint VectorSize(std.MatrixVector* h)
	{
		return (uint)((*(int*)((byte*)h + 4) - *(int*)h) >> 7);
	}

	internal static uint VectorMaxSize(std.MatrixVector* h)
	{
		// 0x1FFFFFF elements of 128 bytes stay under 2^32 bytes, so the byte size of any allowed
		// count fits in 32 bits.
		return 0x1FFFFFF;
	}

	internal static uint VectorGrowTo(std.MatrixVector* h, uint _Count)
	{
		// Despite the local name, this is the current capacity read from offset 8, measured as in
		// VectorCapacity.
		uint size = (uint)((*(int*)((byte*)h + 8) - *(int*)h) >> 7);
		uint half = size >> 1;
		// Grows by half the capacity unless that would pass the maximum; in that case 0 is used
		// and the requested count wins below. Example: capacity 10 gives 15, so a request for 12
		// returns 15 and a request for 20 returns 20.
		uint tValue1 = 0x1FFFFFF - half < size ? 0 : half + size;

		return tValue1 < _Count ? _Count : tValue1;
	}

	internal static uint cmk(ItemLary* h)
	{
		// When the byte at 36 and the int at 28 are both zero, the result is 1 shifted left by the
		// value at 32, with 0 staying 0. Otherwise it is the value at 32 times the value at 16.
		// Example: 4 at offset 32 gives 16 on the first path, or 4 × 8 = 32 on the second when
		// offset 16 holds 8.
		if (*((byte*)h + 36) == 0 && *(int*)((byte*)h + 28) == 0)
		{
			uint tValue2 = *(uint*)((byte*)h + 32);
			if (tValue2 != 0)
			{
				// C# masks a shift count to its low five bits, so a value of 32 gives 1, not 0.
				tValue2 = (uint)(1 << (int)tValue2);
			}
			else
			{
				tValue2 = 0;
			}
			return tValue2;
		}
		else
		{
			// The product is an int multiply and wraps on overflow in the default unchecked
			// context.
			return (uint)(*(int*)((byte*)h + 32) * *(int*)((byte*)h + 16));
		}
	}

	/// <summary>
	/// Builds a copy of _Val in place at _Ptr. If LaryItem_CopyConstruct throws, the storage goes
	/// to the placement delete before the exception leaves. A null _Ptr constructs nothing.
	/// </summary>
	internal static void LaryConstructItem(ItemLary* h, LaryItem* _Ptr, LaryItem* _Val)
	{
		LaryItem* tempPtr = _Ptr;
		bool resetGiven = false;
		try
		{
			if (_Ptr == null)
			{
				resetGiven = true;
				return;
			}
			LaryItem_CopyConstruct(_Ptr, _Val);
			resetGiven = true;
		}
		finally
		{
			if (!resetGiven)
				delete(tempPtr, _Ptr);
		}
	}

	/// <summary>
	/// Does nothing, so destroying an ItemLary item in place has no effect.
	/// </summary>
	internal static void LaryDestroyItem(ItemLary* h, LaryItem* _Ptr)
	{
	}

	/// <summary>
	/// Same computation as cmk, on an EntMeshIdLary header with the same offsets.
	/// </summary>
	internal static uint cmo(EntMeshIdLary* h)
	{
		uint tValue;

		if (*((byte*)h + 36) == 0 && *(int*)((byte*)h + 28) == 0)
		{
			tValue = *(uint*)((byte*)h + 32);
			if (tValue != 0)
			{
				tValue = (uint)(1 << (int)tValue);
			}
			else
			{
				tValue = 0;
			}
		}
		else
		{
			tValue = (uint)(*(int*)((byte*)h + 32) * *(int*)((byte*)h + 16));
		}

		return tValue;
	}

	internal static void LaryDestroyItem(EntMeshIdLary* h, RFEntMeshID* _Ptr) { }

	internal static void LaryClearBlocks(EntMeshIdLary* h)
	{
		__RFLaryClearBlocks((RFArrayStruct*)h);
	}

	internal static void LaryClearBlocks(MatrixLary* h)
	{
		__RFLaryClearBlocks((RFArrayStruct*)h);
	}

	/// <summary>
	/// Same computation as cmk and cmo, for PointerLary.
	/// </summary>
	internal static uint cmu(PointerLary* h)
	{
		uint tValue;

		if (*((byte*)h + 36) == 0 && *(int*)((byte*)h + 28) == 0)
		{
			tValue = *(uint*)((byte*)h + 32);
			if (tValue != 0)
			{
				tValue = (uint)(1 << (int)tValue);
			}
			else
			{
				tValue = 0;
			}
		}
		else
		{
			tValue = (uint)(*(int*)((byte*)h + 32) * *(int*)((byte*)h + 16));
		}

		return tValue;
	}

	internal static void LaryClearBlocks(PointerLary* h)
	{
		__RFLaryClearBlocks((RFArrayStruct*)h);
	}

	/// <summary>
	/// A null parent forces index 0 whatever _N is. This matches LaryEnd and LaryIteratorAdd, so
	/// iterators over no array compare equal.
	/// </summary>
	internal static EntMeshIdLary.iterator* LaryIteratorConstruct(EntMeshIdLary.iterator* h, EntMeshIdLary* _ParentPtr, uint _N)
	{
		*(EntMeshIdLary**)h = _ParentPtr;
		uint tValue;

		if (_ParentPtr == null)
		{
			tValue = 0;
		}
		else
		{
			tValue = _N;
		}

		*(uint*)((byte*)h + 4) = tValue;
		return h;
	}

	internal static EntMeshIdLary.const_iterator* LaryIteratorConstruct(EntMeshIdLary.const_iterator* h, EntMeshIdLary* _ParentPtr, uint _N)
	{
		*(EntMeshIdLary**)h = _ParentPtr;
		uint tValue;

		if (_ParentPtr == null)
		{
			tValue = 0;
		}
		else
		{
			tValue = _N;
		}

		*(uint*)((byte*)h + 4) = tValue;
		return h;
	}

	internal static Syrevex._Native.Matrix* MatrixAllocate(std.MatrixAllocator* h, uint _Count)
	{
		// h is not read. The count goes straight to AllocateMatrices with 0 as the second
		// argument.
		return AllocateMatrices(_Count, 0);
	}

	internal static uint MatrixMaxSize(std.MatrixAllocator* h)
	{
		// Same bound as VectorMaxSize, so the vector and its allocator agree on the largest count.
		return 0x1FFFFFF;
	}

	internal static void LaryDestroyItem(MatrixLary* h, RFTMatrix* _Ptr) { }

	internal static void LaryDestroyItem(PointerLary* h, void** _Ptr) { }

	internal static Vec3d* Vec3d_Constructor(Vec3d* h, Point3d* rhs)
	{
		// The Point3d is read as three doubles, so it must share Vec3d's x, y, z layout.
		double* target = (double*)h;
		double* source = (double*)rhs;
		target[0] = source[0];
		target[1] = source[1];
		target[2] = source[2];
		return h;
	}

	internal static Vec3d* Vec3d_Constructor(Vec3d* h, Vec3d* rhs)
	{
		double* target = (double*)h;
		double* source = (double*)rhs;
		target[0] = source[0];
		target[1] = source[1];
		target[2] = source[2];
		return h;
	}

	internal static Vec3d* Vec3d_Constructor(Vec3d* h, double dX, double dY, double dZ)
	{
		double* target = (double*)h;
		target[0] = dX;
		target[1] = dY;
		target[2] = dZ;
		return h;
	}

	/// <summary>
	/// Returns h so assignments chain. If h and rhs are the same vector, the copy leaves it
	/// unchanged.
	/// </summary>
	internal static Vec3d* Vec3d_Assign(Vec3d* h, Vec3d* rhs)
	{
		double* target = (double*)h;
		double* source = (double*)rhs;
		target[0] = source[0];
		target[1] = source[1];
		target[2] = source[2];
		return h;
	}

	internal static void Vec3d_Negate(Vec3d* h)
	{
		double* v = (double*)h;
		v[0] = -v[0];
		v[1] = -v[1];
		v[2] = -v[2];
	}

	internal static double Vec3d_Length(Vec3d* h)
	{
		double* v = (double*)h;
		return Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
	}

	internal static double Vec3d_Dot(Vec3d* h, Vec3d* rhs)
	{
		double* a = (double*)h;
		double* b = (double*)rhs;
		// The terms are summed y, then x, then z. Changing that order can change the last bits of
		// the result.
		return (b[1] * a[1]) + (b[0] * a[0]) + (b[2] * a[2]);
	}

	/// <summary>
	/// Writes h × rhs into i and returns i. Example: (1,0,0) × (0,1,0) gives (0,0,1). i must differ
	/// from h and from rhs, because r[0] is written before a[0] and b[0] are read again for r[1]
	/// and r[2].
	/// </summary>
	internal static Vec3d* Vec3d_Cross(Vec3d* h, Vec3d* i, Vec3d* rhs)
	{
		double* a = (double*)h;
		double* b = (double*)rhs;
		double* r = (double*)i;

		r[0] = a[1] * b[2] - b[1] * a[2];
		r[1] = a[2] * b[0] - a[0] * b[2];
		r[2] = b[1] * a[0] - a[1] * b[0];

		return i;
	}

	/// <summary>
	/// Copies, then normalizes in place. The result of Vec3d_Normalize is not checked, so a vector
	/// of length at most 1e-16 stays as copied.
	/// </summary>
	internal static UnitVec3d* UnitVec3d_Constructor(UnitVec3d* h, Vec3d* rhs)
	{
		double* target = (double*)h;
		double* source = (double*)rhs;
		target[0] = source[0];
		target[1] = source[1];
		target[2] = source[2];
		Vec3d_Normalize((Vec3d*)h);
		return h;
	}

	/// <summary>
	/// Copies without normalizing, so rhs must already be unit length.
	/// </summary>
	internal static UnitVec3d* UnitVec3d_Constructor(UnitVec3d* h, UnitVec3d* rhs)
	{
		double* target = (double*)h;
		double* source = (double*)rhs;
		target[0] = source[0];
		target[1] = source[1];
		target[2] = source[2];
		return h;
	}

	internal static UnitVec3d* UnitVec3d_Constructor(UnitVec3d* h, double dX, double dY, double dZ)
	{
		double* target = (double*)h;
		target[0] = dX;
		target[1] = dY;
		target[2] = dZ;
		Vec3d_Normalize((Vec3d*)h);
		return h;
	}

	/// <summary>
	/// Each double is rounded to float.
	/// </summary>
	internal static Vec3f* Vec3f_Constructor(Vec3f* h, double dX, double dY, double dZ)
	{
		float* target = (float*)h;
		target[0] = (float)dX;
		target[1] = (float)dY;
		target[2] = (float)dZ;
		return h;
	}

	/// <summary>
	/// The components are narrowed to float first, then normalized in float precision as
	/// Vec3f_Normalize does.
	/// </summary>
	internal static UnitVec3f* UnitVec3f_Constructor(UnitVec3f* h, double dX, double dY, double dZ)
	{
		float* target = (float*)h;
		target[0] = (float)dX;
		target[1] = (float)dY;
		target[2] = (float)dZ;
		Vec3f_Normalize((Vec3f*)h);
		return h;
	}

	internal static Vec2f* Vec2f_Constructor(Vec2f* h, double dX, double dY)
	{
		float* target = (float*)h;
		target[0] = (float)dX;
		target[1] = (float)dY;
		return h;
	}

	internal static Vec2d* Vec2d_Constructor(Vec2d* h, double dX, double dY)
	{
		double* target = (double*)h;
		target[0] = dX;
		target[1] = dY;
		return h;
	}

	internal static UnitVec2d* UnitVec2d_Constructor(UnitVec2d* h, double dX, double dY)
	{
		double* target = (double*)h;
		target[0] = dX;
		target[1] = dY;

		// Normalizes inline with the same 1e-16 threshold as Vec2d_Normalize; below it the raw
		// values written above stay. Example: (3, 4) gives (0.6, 0.8).
		double m_norm = Math.Sqrt(dX * dX + dY * dY);

		// The negated test also lets a NaN norm through, so NaN inputs are divided and stay NaN.
		if (!(m_norm <= 1e-16))
		{
			target[0] = dX / m_norm;
			target[1] = dY / m_norm;
		}
		return h;
	}

	internal static UnitVec2f* UnitVec2f_Constructor(UnitVec2f* h, double dX, double dY)
	{
		float* target = (float*)h;
		target[0] = (float)dX;
		target[1] = (float)dY;
		Vec2f_Normalize((Vec2f*)h);
		return h;
	}

	/// <summary>
	/// UvPoint stores floats, so both coordinates drop to float precision.
	/// </summary>
	internal static UvPoint* UvPoint_Constructor(UvPoint* h, double dX, double dY)
	{
		float* target = (float*)h;
		target[0] = (float)dX;
		target[1] = (float)dY;
		return h;
	}

	internal static UvwPoint* UvwPoint_Constructor(UvwPoint* h, double dX, double dY, double dZ)
	{
		float* target = (float*)h;
		target[0] = (float)dX;
		target[1] = (float)dY;
		target[2] = (float)dZ;
		return h;
	}

	/// <summary>
	/// Only one byte of the bool is copied. The uint sits at offset 4, after padding.
	/// </summary>
	internal static std.FlagCountPair* FlagCountPair_Constructor(std.FlagCountPair* h, bool* _Val1, uint* _Val2)
	{
		*(byte*)h = *(byte*)_Val1;
		*(uint*)((byte*)h + 4) = *_Val2;
		return h;
	}

	internal static bool cns(rfGeomMath.GeomQuery* h)
	{
		// Always returns false; h is not read.
		return false;
	}

	/// <summary>
	/// Returns its argument unchanged, as coq, cos, cqb, cqe, cpj and cpk also do.
	/// </summary>
	internal static Syrevex._Native.Matrix* cnt(Syrevex._Native.Matrix* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// h is changed only when _Other holds a reference count and IncrefIfNonzero succeeds on it.
	/// Otherwise h keeps what it had.
	/// </summary>
	internal static void PairPtrBase_ResetIfAlive(std.tr1.PairPtrBase* h, std.tr1.PairPtrBase* _Other)
	{
		// The control block pointer sits at offset 4 and the object pointer at offset 0, the same
		// layout both Swap overloads exchange.
		std.tr1._Ref_count_base* _Tmp = *(std.tr1._Ref_count_base**)((byte*)_Other + 4);
		std.FlagCountPair* _Temp = *(std.FlagCountPair**)_Other;

		if (_Tmp != null && IncrefIfNonzero(_Tmp))
			PairPtrBase_Reset(h, _Temp, _Tmp);
	}

	/// <summary>
	/// The allocator lives at offset 12 of the vector, right after the three storage pointers.
	/// </summary>
	internal static Syrevex._Native.Matrix* VectorUcopy(std.MatrixVector* h, Syrevex._Native.Matrix* _First, Syrevex._Native.Matrix* _Last, Syrevex._Native.Matrix* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
		return UninitCopy(_First, _Last, _Ptr, (std.MatrixAllocator*)((byte*)h + 12), 0, tag);
	}

	/// <summary>
	/// Swaps the object pointer and the control block word by word. No reference count changes,
	/// because each owner only trades places.
	/// </summary>
	internal static void Swap(std.tr1.PairSharedPtr* h, std.tr1.PairSharedPtr* _Other)
	{
		std.tr1._Ref_count_base* _Tmp;
		std.FlagCountPair* _Temp;

		_Tmp = *(std.tr1._Ref_count_base**)((byte*)h + 4);
		*(std.tr1._Ref_count_base**)((byte*)h + 4) = *(std.tr1._Ref_count_base**)((byte*)_Other + 4);
		*(std.tr1._Ref_count_base**)((byte*)_Other + 4) = _Tmp;

		_Temp = *(std.FlagCountPair**)h;
		*(std.FlagCountPair**)h = *(std.FlagCountPair**)_Other;
		*(std.FlagCountPair**)_Other = _Temp;
	}

	internal static EntMeshIdLary.iterator* LaryBegin(EntMeshIdLary* h, EntMeshIdLary.iterator* i)
	{
		*(EntMeshIdLary**)i = h;
		*(uint*)((byte*)i + 4) = 0;
		return i;
	}

	/// <summary>
	/// Writes into i and only reads h. A null parent gives index 0, matching LaryIteratorConstruct.
	/// </summary>
	internal static EntMeshIdLary.iterator* LaryIteratorAdd(EntMeshIdLary.iterator* h, EntMeshIdLary.iterator* i, uint _N)
	{
		EntMeshIdLary* parent = *(EntMeshIdLary**)h;
		*(EntMeshIdLary**)i = parent;

		uint tValue;
		if (parent != null)
		{
			tValue = *(uint*)((byte*)h + 4) + _N;
		}
		else
		{
			tValue = 0;
		}
		*(uint*)((byte*)i + 4) = tValue;
		return i;
	}

	/// <summary>
	/// True when either the index or the parent differs; the index is compared first.
	/// </summary>
	internal static bool LaryIteratorNotEquals(EntMeshIdLary.const_iterator* h, EntMeshIdLary.const_iterator* _Right)
	{
		return !(*(int*)((byte*)h + 4) == *(int*)((byte*)_Right + 4) && *(int*)h == *(int*)_Right);
	}

	/// <summary>
	/// Post-increment: i receives the old position and h moves on by one. m is not read.
	/// </summary>
	internal static EntMeshIdLary.const_iterator* LaryIteratorIncrement(EntMeshIdLary.const_iterator* h, EntMeshIdLary.const_iterator* i, int m)
	{
		*(int*)i = *(int*)h;

		uint offset = *(uint*)((byte*)h + 4);
		*(uint*)((byte*)i + 4) = offset;
		*(uint*)((byte*)h + 4) = offset + 1;
		return i;
	}

	internal static void Swap(std.tr1.PairPtrBase* h, std.tr1.PairPtrBase* _Right)
	{
		std.tr1._Ref_count_base* _Tmp;
		std.FlagCountPair* _Temp;

		_Tmp = *(std.tr1._Ref_count_base**)((byte*)h + 4);
		*(std.tr1._Ref_count_base**)((byte*)h + 4) = *(std.tr1._Ref_count_base**)((byte*)_Right + 4);
		*(std.tr1._Ref_count_base**)((byte*)_Right + 4) = _Tmp;

		_Temp = *(std.FlagCountPair**)h;
		*(std.FlagCountPair**)h = *(std.FlagCountPair**)_Right;
		*(std.FlagCountPair**)_Right = _Temp;
	}

	/// <summary>
	/// Pre-increment in place, with no check against the end index.
	/// </summary>
	internal static EntMeshIdLary.const_iterator* LaryIteratorIncrement(EntMeshIdLary.const_iterator* h)
	{
		*(int*)((byte*)h + 4) = *(int*)((byte*)h + 4) + 1;
		return h;
	}

	/// <summary>
	/// When the length is at most 1e-16 it returns false and leaves the vector unchanged, so
	/// callers can detect a near-zero vector. Otherwise it divides each component by the length and
	/// returns true. Example: (3, 4, 0) becomes (0.6, 0.8, 0).
	/// </summary>
	internal static bool Vec3d_Normalize(Vec3d* h)
	{
		double* v = (double*)h;
		double m_x = v[0];
		double m_y = v[1];
		double m_z = v[2];

		double m_norm = Math.Sqrt(m_x * m_x + m_y * m_y + m_z * m_z);

		if (m_norm <= 1e-16)
			return false;

		v[0] = v[0] / m_norm;
		v[1] = v[1] / m_norm;
		v[2] = v[2] / m_norm;

		return true;
	}

	internal static bool Vec3f_Normalize(Vec3f* h)
	{
		float* v = (float*)h;
		double m_x = v[0];
		double m_y = v[1];
		double m_z = v[2];

		// Squares are summed in double, then rounded to float before and after the square root, so
		// the norm carries the same float precision as the stored components.
		double m_norm = (float)Math.Sqrt((double)(float)(m_x * m_x + m_y * m_y + m_z * m_z));

		if (m_norm <= 1e-16)
			return false;

		float divisor = (float)m_norm;
		v[0] = (float)(v[0] / (double)divisor);
		v[1] = (float)(v[1] / (double)divisor);
		v[2] = (float)(v[2] / (double)divisor);

		return true;
	}

	internal static bool Vec2f_Normalize(Vec2f* h)
	{
		float* v = (float*)h;
		double m_x = v[0];
		double m_y = v[1];

		double m_norm = (float)Math.Sqrt((double)(float)(m_x * m_x + m_y * m_y));

		if (m_norm <= 1e-16)
			return false;

		float divisor = (float)m_norm;
		v[0] = (float)(v[0] / (double)divisor);
		v[1] = (float)(v[1] / (double)divisor);

		return true;
	}

	/// <summary>
	/// Double version with the same threshold and no float rounding.
	/// </summary>
	internal static bool Vec2d_Normalize(Vec2d* h)
	{
		double* v = (double*)h;
		double m_x = v[0];
		double m_y = v[1];

		double m_norm = Math.Sqrt(m_x * m_x + m_y * m_y);

		if (m_norm <= 1e-16)
			return false;

		v[0] = v[0] / m_norm;
		v[1] = v[1] / m_norm;

		return true;
	}

	/// <summary>
	/// Same layout as FlagCountPair_Constructor: one byte, then the uint at offset 4.
	/// </summary>
	internal static std.FlagCountResult* FlagCountResult_Constructor(std.FlagCountResult* h, bool* _Val1, uint* _Val2)
	{
		*(byte*)h = *(byte*)_Val1;
		*(uint*)((byte*)h + 4) = *_Val2;
		return h;
	}

	/// <summary>
	/// Both fields are zeroed first so PairSharedPtr_Reset starts from an empty pointer and finds
	/// nothing to release.
	/// </summary>
	internal static std.tr1.PairSharedPtr* PairSharedPtr_Constructor(std.tr1.PairSharedPtr* h, std.FlagCountPair* _Px)
	{
		*(int*)h = 0;
		*(int*)((byte*)h + 4) = 0;
		PairSharedPtr_Reset(h, _Px);
		return h;
	}

	internal static Syrevex._Native.Matrix* coq(Syrevex._Native.Matrix* _Arg)
	{
		return _Arg;
	}

	internal static Syrevex._Native.Matrix* cos(Syrevex._Native.Matrix* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same as VectorUcopy, but the allocator is passed in directly instead of read from offset 12.
	/// </summary>
	internal static Syrevex._Native.Matrix* UninitializedCopy(Syrevex._Native.Matrix* _First, Syrevex._Native.Matrix* _Last, Syrevex._Native.Matrix* _Dest, std.MatrixAllocator* _Al)
	{
		std._Nonscalar_ptr_iterator_tag tag = new std._Nonscalar_ptr_iterator_tag();
		return UninitCopy(_First, _Last, _Dest, _Al, 0, tag);
	}

	internal static void Swap(std.tr1._Ref_count_base** _Left, std.tr1._Ref_count_base** _Right)
	{
		std.tr1._Ref_count_base* _Tmp = *_Left;
		*_Left = *_Right;
		*_Right = _Tmp;
	}

	internal static void Swap(std.FlagCountPair** _Left, std.FlagCountPair** _Right)
	{
		std.FlagCountPair* _Tmp = *_Left;
		*_Left = *_Right;
		*_Right = _Tmp;
	}

	/// <summary>
	/// Rounded to float twice, as in Vec3f_Normalize, then widened back to double on return.
	/// </summary>
	internal static double Vec3f_Length(Vec3f* h)
	{
		float* v = (float*)h;
		double v1 = v[0];
		double v2 = v[1];
		double v3 = v[2];
		return (float)Math.Sqrt((double)(float)(v1 * v1 + v2 * v2 + v3 * v3));
	}

	internal static double Vec2f_Length(Vec2f* h)
	{
		float* v = (float*)h;
		double v1 = v[0];
		double v2 = v[1];
		return (float)Math.Sqrt((double)(float)(v1 * v1 + v2 * v2));
	}

	internal static double Vec2d_Length(Vec2d* h)
	{
		double* v = (double*)h;
		return Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
	}

	internal static EntMeshIdLary.iterator* LaryIteratorConstruct(EntMeshIdLary.iterator* h, EntMeshIdLary.iterator* _Src)
	{
		*(int*)h = *(int*)_Src;
		*(int*)((byte*)h + 4) = *(int*)((byte*)_Src + 4);
		return h;
	}

	/// <summary>
	/// Returns the tag storage h untouched; i is not read.
	/// </summary>
	internal static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* h, EntMeshIdLary.iterator* i)
	{
		return h;
	}

	internal static void Advance(EntMeshIdLary.iterator* _Where, int _Off)
	{
		*(int*)((byte*)_Where + 4) = *(int*)((byte*)_Where + 4) + _Off;
	}

	/// <summary>
	/// Returns null whatever h is, as cpr and cps also do.
	/// </summary>
	internal static Syrevex._Native.Matrix* cph(Syrevex._Native.Matrix* h)
	{
		return null;
	}

	internal static std.tr1._Ref_count_base** cpj(std.tr1._Ref_count_base** _Arg)
	{
		return _Arg;
	}

	internal static std.FlagCountPair** cpk(std.FlagCountPair** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Deletes the pointer stored at offset 12 of the control block; the block itself is not freed
	/// here.
	/// </summary>
	internal static void PairRefCount_Destroy(std.tr1.PairRefCount* h)
	{
		delete(*(void**)((byte*)h + 12));
	}

	/// <summary>
	/// Forwards to PairPtrBase_Reset, treating the shared pointer as its base layout.
	/// </summary>
	internal static void PairSharedPtr_Reset(std.tr1.PairSharedPtr* h, std.FlagCountPair* _Px, std.tr1._Ref_count_base* _Rx)
	{
		PairPtrBase_Reset((std.tr1.PairPtrBase*)h, _Px, _Rx);
	}

	internal static int* cpr(EntMeshIdLary.iterator* h)
	{
		return null;
	}

	internal static RFEntMeshID* cps(EntMeshIdLary.iterator* h)
	{
		return null;
	}

	/// <summary>
	/// Adds the index gap to *_Off instead of storing it, so *_Off must be set before the call.
	/// Example: indices 2 and 7, with *_Off at 0, leave 5.
	/// </summary>
	internal static void Distance(EntMeshIdLary.iterator* _First, EntMeshIdLary.iterator* _Last, int* _Off, std.random_access_iterator_tag __unnamed003)
	{
		*_Off = *_Off + (*(int*)((byte*)_Last + 4) - *(int*)((byte*)_First + 4));
	}

	internal static void Advance(EntMeshIdLary.iterator* _Where, int _Off, std.random_access_iterator_tag __unnamed002)
	{
		*(int*)((byte*)_Where + 4) = *(int*)((byte*)_Where + 4) + _Off;
	}

	/// <summary>
	/// Signed gap from _Right to h; the parents are not compared.
	/// </summary>
	internal static int LaryIteratorDifference(EntMeshIdLary.iterator* h, EntMeshIdLary.iterator* _Right)
	{
		return *(int*)((byte*)h + 4) - *(int*)((byte*)_Right + 4);
	}

	internal static bool LaryIteratorEquals(EntMeshIdLary.const_iterator* h, EntMeshIdLary.const_iterator* _Right)
	{
		// Both index and parent must match, so iterators over different arrays at the same index
		// are unequal.
		return *(int*)((byte*)h + 4) == *(int*)((byte*)_Right + 4) && *(int*)h == *(int*)_Right;
	}

	/// <summary>
	/// Moves h in place by _Off, which may be negative, and returns h so calls chain.
	/// </summary>
	internal static EntMeshIdLary.const_iterator* LaryIteratorAddAssign(EntMeshIdLary.const_iterator* h, int _Off)
	{
		*(int*)((byte*)h + 4) = *(int*)((byte*)h + 4) + _Off;
		return h;
	}

	internal static Syrevex._Native.Matrix* cqb(Syrevex._Native.Matrix* _Arg)
	{
		return _Arg;
	}

	internal static RFEntMeshID* cqe(RFEntMeshID* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Values that are zero or negative as an int pass through as already-formed HRESULTs. Positive
	/// codes keep their low 16 bits under 0x80070000. Example: 5 becomes 0x80070005.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint tValue;

		if ((int)x <= 0)
		{
			tValue = x;
		}
		else
		{
			tValue = x & 0xFFFF | 0x80070000;
		}

		return unchecked((int)tValue);
	}

	internal static char* wcsstr(char* _Str, char* _SubStr) => eib(_Str, _SubStr);

	/// <summary>
	/// Compares the 16 bytes as four ints. It returns 1 if all match and 0 otherwise, the same
	/// answer IsEqualGUID gives byte by byte.
	/// </summary>
	internal static int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		int* left = (int*)rguid1;
		int* right = (int*)rguid2;

		if (left[0] == right[0] && left[1] == right[1] && left[2] == right[2] && left[3] == right[3])
		{
			return 1;
		}
		return 0;
	}

	internal static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		byte* left = (byte*)rguid1;
		byte* right = (byte*)rguid2;

		for (int index = 0; index < 16; index++)
		{
			if (left[index] != right[index])
			{
				return 0;
			}
		}
		return 1;
	}

	internal static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes) => CreateDirectoryW(lpPathName, lpSecurityAttributes);

	/// <summary>
	/// Only negative HRESULTs raise; zero and positive success codes pass through.
	/// </summary>
	internal static void CheckError(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// The copy shares the source's data block and raises the count at offset 8 atomically. A null
	/// source gives a null copy with no count change.
	/// </summary>
	internal static _bstr_t* BstrT_CopyConstruct(_bstr_t* h, _bstr_t* s)
	{
		byte* bstrData = *(byte**)s;
		*(byte**)h = bstrData;
		if (bstrData != null)
		{
			InterlockedIncrement((int*)(bstrData + 8));
		}
		return h;
	}

	internal static void BstrT_AddRef(_bstr_t* pbstr)
	{
		byte* bstrData = *(byte**)pbstr;
		if (bstrData != null)
		{
			InterlockedIncrement((int*)(bstrData + 8));
		}
	}

	/// <summary>
	/// Returns the count read back from the field after the increment.
	/// </summary>
	internal static uint BstrTData_AddRef(_bstr_t.Data_t* tData)
	{
		int* v1 = (int*)((byte*)tData + 8);
		InterlockedIncrement(v1);
		return (uint)(*v1);
	}

	internal static _variant_t* VariantT_CopyConstruct(_variant_t* thisptr, _variant_t* varSrc)
	{
		int v3;

		// VariantInit first gives VariantCopy an empty destination, since VariantCopy clears the
		// destination before it copies. A failing HRESULT is raised through _com_issue_error.
		VariantInit((tagVARIANT*)thisptr);
		v3 = VariantCopy((tagVARIANT*)thisptr, (tagVARIANT*)varSrc);
		if (v3 < 0)
		{
			_com_issue_error(v3);
		}
		return thisptr;
	}

	internal static int AtlMultiply(uint* piResult, uint iLeft, uint iRight)
	{
		// The product is formed in 64 bits so overflow shows. If it exceeds 32 bits, *piResult is
		// left untouched and a fixed failure code with the 0x8007 prefix that HRESULT_FROM_WIN32
		// produces is returned. Example: 0x10000 × 0x10000 = 2^32 fails.
		ulong v3 = (ulong)iLeft * (ulong)iRight;
		if (v3 > 0xFFFFFFFF)
		{
			return unchecked((int)0x80070216);
		}
		*piResult = (uint)v3;
		return 0;
	}

	/// <summary>
	/// Same as AtlMultiply.
	/// </summary>
	internal static int AtlMultiply_1(uint* piResult, uint iLeft, uint iRight)
	{
		ulong v3 = (ulong)iLeft * (ulong)iRight;
		if (v3 > 0xFFFFFFFF)
		{
			return unchecked((int)0x80070216);
		}
		*piResult = (uint)v3;
		return 0;
	}

	internal static void* AtlCoTaskMemCAlloc(uint nCount, uint nSize)
	{
		// An overflowing byte count returns null, the same result as a failed allocation.
		ulong v3 = (ulong)nCount * (ulong)nSize;
		if (v3 > 0xFFFFFFFF)
		{
			return null;
		}
		return CoTaskMemAlloc((uint)v3);
	}

	internal static void* AtlCoTaskMemRecalloc(void* pvMemory, uint nCount, uint nSize)
	{
		// On overflow it returns null, and pvMemory is neither freed nor moved.
		ulong v3 = (ulong)nCount * (ulong)nSize;
		if (v3 > 0xFFFFFFFF)
		{
			return null;
		}
		return CoTaskMemRealloc(pvMemory, (uint)v3);
	}

	internal static void* CrtAllocatorAllocate(uint nBytes)
	{
		return malloc(nBytes);
	}

	internal static void CrtAllocatorFree(void* p)
	{
		free(p);
	}

	/// <summary>
	/// Returns the constant 3 without any lookup.
	/// </summary>
	internal static uint _AtlGetConversionACP() => 3;

	internal static int ocslen(char* x) => lstrlenW(x);

	/// <summary>
	/// maxSize counts chars and is doubled to get bytes. The copy is the string plus its
	/// terminator, at 2 bytes per char. Example: "abc" needs 8 bytes, so maxSize 4 succeeds and
	/// maxSize 3 fails. It returns true only when memcpy_s reports 0.
	/// </summary>
	internal static bool ocscpy_s(char* dest, uint maxSize, char* src)
	{
		int cLength = lstrlenW(src);
		return 0 == memcpy_s(dest, maxSize << 1, src, (uint)((cLength * 2) + 2));
	}

	/// <summary>
	/// Returns lp unchanged and does not read the second argument; input and output are both
	/// wide-char text, as in OLE2CT_EX and T2OLE_EX.
	/// </summary>
	internal static char* T2COLE_EX(char* lp, uint unused) => lp;

	internal static char* OLE2CT_EX(char* lp, uint unused) => lp;

	internal static char* T2OLE_EX(char* lp, uint unused) => lp;

	/// <summary>
	/// Raises the exception with no arguments.
	/// </summary>
	internal static void _AtlRaiseException(uint dwExceptionCode, uint dwExceptionFlags) => RaiseException(dwExceptionCode, dwExceptionFlags, 0, null);

	/// <summary>
	/// The HRESULT at offset 0 is the only field written.
	/// </summary>
	internal static ATL.CAtlException* AtlExceptionConstruct(ATL.CAtlException* h, int hr)
	{
		*(int*)h = hr;
		return h;
	}
}
