// Stand-in for the native core's GD&T engine as the PMI creator (part 027) names it: the engine's
// objects are opaque structs, its containers a block of element pointers (read one-based, as the
// engine does) with their count, freed on the core's heap. Not the engine: see README "Stand-ins".
using System.Runtime.InteropServices;
using Syrevex;

/// <summary>The core's 48-byte string; here it starts with a pointer to its UTF-16 text.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)] public unsafe struct GeoString { private char* _text; internal char* Text { get { return _text; } } }

[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoObject { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoGDTSession { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoFeatureRecreationModifier { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoGdtBuilder { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoFeatureSubObject { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoGDTCallout { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct PMIToleranceInfo { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct FeatureList { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct ToleranceList { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CalloutList { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct DatumFrameList { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CoordinateSystem { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct PMICreatorFeatureSelection { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct DatumReferenceFrameIdArray { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct FeatureGeoObjSetData { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct GeoGdtCalloutArray { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct ToleranceOutputArray { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct CalloutMap { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct DatumFrameIdMap { private long _data; }
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct Selection { private long _data; }

/// <summary>The engine's calls that the PMI creator makes on its strings and containers.</summary>
public static unsafe class NativeMethods
{
    [StructLayout(LayoutKind.Sequential)]
    private struct Container
    {
        public void** Items;
        public long Count;
    }

    public static char* getString(GeoString* str) { return str->Text; }

    public static void* FeatureGeoObjSetData_get(FeatureGeoObjSetData* set, int index) { return Element(set, index); }
    public static void* ToleranceOutputArray_get(ToleranceOutputArray* set, int index) { return Element(set, index); }
    public static void* GeoGdtCalloutArray_get(GeoGdtCalloutArray* set, int index) { return Element(set, index); }

    // Release(set, 1) frees the elements' block and then the set itself; Destroy frees the block only.
    public static void FeatureSet_Release(FeatureList* set, uint flags) { Release(set, flags); }
    public static void CalloutArray_Release(CalloutList* set, uint flags) { Release(set, flags); }
    public static void DatumReferenceFrameArray_Release(DatumFrameList* set, uint flags) { Release(set, flags); }
    public static void explicitCoordinateSystemSetData_Release(CoordinateSystem* set, uint flags) { Release(set, flags); }
    public static void Callout_Map_Destroy(CalloutMap* map) { Release(map, 0); }
    public static void DatumReferenceFrameIdArray_Destroy(DatumReferenceFrameIdArray* set) { Release(set, 0); }
    public static void PMICreatorFeatureSelection_Release(PMICreatorFeatureSelection* selection) { Release(selection, 0); }

    public static void delete(void* block, ulong size) { NativeHeap.Free(block, (int)size); }

    private static void* Element(void* set, int index)
    {
        return ((Container*)set)->Items + (index - 1);
    }

    private static void Release(void* set, uint flags)
    {
        Container* container = (Container*)set;
        if (container->Items != null)
            NativeHeap.Free(container->Items, (int)container->Count * sizeof(void*));
        container->Items = null;
        container->Count = 0;
        if ((flags & 1) != 0)
            NativeHeap.Free(set, sizeof(Container));
    }
}
