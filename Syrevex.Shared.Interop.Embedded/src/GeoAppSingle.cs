/*
 * Declares fixed-size opaque value types that mirror blocks of native memory, so unsafe code can
 * hold typed pointers to them and step those pointers by each block's length. Each struct has
 * sequential layout, an explicit Size and one private field that nothing reads by name. The Size
 * sets how many bytes the block spans. The field's type sets its alignment: 8 bytes for a long, 4
 * for an int. Types with equal sizes stay separate, so a pointer to one cannot be passed where
 * another is expected without a cast.
 */
using System;
using Syrevex.Shared.Interop;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 31)]
unsafe internal struct NativeBlock31
{
	/// <summary>
	/// The long covers only the first 8 of the 31 declared bytes; the other 23 can only be reached
	/// through pointer offsets from the block's start.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
unsafe internal struct NativeBlock32
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
unsafe internal struct NativeBlock33
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 34)]
unsafe internal struct NativeBlock34
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
unsafe internal struct NativeBlock35
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
unsafe internal struct NativeBlock36
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
unsafe internal struct NativeBlock37
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
unsafe internal struct NativeBlock38
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
unsafe internal struct NativeBlock39
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct NativeBlock40
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
unsafe internal struct NativeBlock41
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 42)]
unsafe internal struct NativeBlock42
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 43)]
unsafe internal struct NativeBlock43
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
unsafe internal struct NativeBlock44B
{
	/// <summary>
	/// NativeBlock44B is long-backed and 8-byte aligned, while NativeBlock44 and NativeBlock44C
	/// further down span the same 44 bytes with an int field and 4-byte alignment, so the three are
	/// not interchangeable.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 45)]
unsafe internal struct NativeBlock45
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 47)]
unsafe internal struct NativeBlock47
{
	/// <summary>
	/// Sizes in this run skip values such as 46, 48 and 53 to 56, so no type exists for those
	/// lengths.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 49)]
unsafe internal struct NativeBlock49
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 50)]
unsafe internal struct NativeBlock50
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 51)]
unsafe internal struct NativeBlock51
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
unsafe internal struct NativeBlock52
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 57)]
unsafe internal struct NativeBlock57
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 58)]
unsafe internal struct NativeBlock58
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 59)]
unsafe internal struct NativeBlock59
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 62)]
unsafe internal struct NativeBlock62
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 66)]
unsafe internal struct NativeBlock66
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 68)]
unsafe internal struct NativeBlock68
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 85)]
unsafe internal struct NativeBlock85
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 89)]
unsafe internal struct NativeBlock89
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
unsafe internal struct NativeBlock20B
{
	/// <summary>
	/// From here to NativeBlock12 the field is an int, so alignment drops to 4. NativeBlock20B and
	/// NativeBlock20 both span 20 bytes yet remain distinct pointer targets.
	/// </summary>
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
unsafe internal struct NativeBlock44
{
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
unsafe internal struct NativeBlock20
{
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
unsafe internal struct NativeBlock28
{
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
unsafe internal struct NativeBlock36B
{
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
unsafe internal struct NativeBlock44C
{
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
unsafe internal struct NativeBlock52B
{
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 76)]
unsafe internal struct NativeBlock76
{
	/// <summary>
	/// With a 4-byte int in a 76-byte block, 72 bytes lie beyond the named field.
	/// </summary>
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
unsafe internal struct NativeBlock12
{
	/// <summary>
	/// The smallest int-backed block: the int fills 4 of its 12 bytes and leaves 8 unnamed.
	/// </summary>
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct AppInitializationCb
{
	/// <summary>
	/// The Size of 8 equals the size of the long, so here the field spans the whole block. The same
	/// holds for the other 8-byte, long-backed types such as CloseGuard, FreeGuard, GeoObject and
	/// IGeoAppMain.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
unsafe internal struct AppStart
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct NativeBlock40B
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1056)]
unsafe internal struct BinInput
{
	/// <summary>
	/// BinInput and BinOutput share the same 1056-byte length but are separate types; the 8-byte
	/// field leaves 1048 bytes reachable only by offset.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 1056)]
unsafe internal struct BinOutput
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
unsafe internal struct BitVector
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct BitVectorIter
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
unsafe internal struct BitVectorIterBlock
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct BitVectorSplitter
{
	/// <summary>
	/// Two ints' worth of space with 4-byte alignment, unlike the long-backed 8-byte types around
	/// it.
	/// </summary>
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct BitVectorSubIter
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct CloseGuard
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
unsafe internal struct EHExceptionRecord
{
	/// <summary>
	/// The 64 bytes belong to this record alone; the nested EHParameters declaration below adds no
	/// bytes to it, because it is only a type declared in this scope, not a field.
	/// </summary>
	private long _data;

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[CLSCompliant(false)]
	unsafe public struct EHParameters
	{
		/// <summary>
		/// This type is public but nested in an internal struct, so it is reachable only inside
		/// this assembly. CLSCompliant(false) marks it as outside the Common Language
		/// Specification.
		/// </summary>
		private long _data;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct FreeGuard
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
unsafe internal struct GeoBaseComponent
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
unsafe internal struct GeoCString
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct NativeBlock24
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct GeoCStringKey
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct NativeBlock24B
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
unsafe internal struct NativeBlock32B
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal partial struct GeoClassInfo
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
unsafe internal struct GeoClcBinary
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct GeoDefaultClassFactory
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct GeoFormat
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
unsafe internal struct GeoID
{
	/// <summary>
	/// An int-backed 16-byte block: 4-byte alignment, with 12 bytes beyond the field.
	/// </summary>
	private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct GeoItemFactory
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct GeoObject
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct GeoShared
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
unsafe internal struct GeoString
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
unsafe internal struct GeoStringAdaptor
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
unsafe internal struct GeoStringMapVal
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
unsafe internal struct GeoWeakRef
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
unsafe internal struct IBlockMap
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IDataStore
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct IGeoAppMain
{
	/// <summary>
	/// GeoApp keeps a pointer typed to this struct; the struct itself exists only so that pointer
	/// has a distinct 8-byte target type.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct IGeoAppMainV2
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct IGeoClassFactory
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct IGeoClassRegistration
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGeoClcBinary
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGeoCompInternal
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGeoComponent
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct IGeoComponentCustomizer
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGeoComponentManager
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct IGeoObjBroker
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGeoProgress
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct IGeoUnknown
{
	/// <summary>
	/// At 24 bytes this matches GeoShared, GeoFormat and the NativeBlock24 series in length. Each
	/// remains its own pointer type.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGuiLogger
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGuiReceiver
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGuiReceiverCallback
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IGuiSimpleDlg
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct ILicenseInfo
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
unsafe internal struct IProductInfo
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct NativeBlock24C
{
	/// <summary>
	/// NativeBlock24C through NativeBlock24F are four further 24-byte, 8-byte-aligned types that
	/// differ only by name.
	/// </summary>
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct NativeBlock24D
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct NativeBlock24E
{
	private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
unsafe internal struct NativeBlock24F
{
	private long _data;
}
