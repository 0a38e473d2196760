using System;
using Geo = Syrevex.Shared.PMIUtilities;


public class PMICreator : Geo.IPMICreator, IDisposable
{
    // fields
    protected unsafe IGeoObject* obj_;
    protected unsafe IGeoGDTSession* sess_;
    protected unsafe IGeoFeatureRecreationModifier* frecr_;
    protected unsafe FeatureList* explicitFeatures_;
    protected unsafe ToleranceList* tolerances_;
    protected unsafe CalloutList* callouts_;
    protected unsafe OpaqueRecord24_09* calloutsMap_;
    protected unsafe DatumFrameList* datumReferenceFrames_;
    protected unsafe DatumFrameIdMap* datumReferenceFrameIds_;
    protected unsafe IGeoGdtBuilder* builder_;
    protected unsafe CoordinateSystem* explicitCSys_;
    protected unsafe Selection* currSelection_;
    protected int currSelectionType_;
    /// <summary>
    /// Frees each native container that exists; a null field is skipped.
    /// </summary>
    private unsafe void ReleaseResources()
    {
     
        if (explicitFeatures_ != null)
        {
            NativeMethods.FeatureSet_Release(explicitFeatures_, 1u);
        }

        if (callouts_ != null)
        {
            NativeMethods.CalloutArray_Release(callouts_, 1u);
        }

        if (calloutsMap_ != null)
        {
            // The map's contents are destroyed before its 24-byte block is deleted, because
            // deleting first would leave the destroy call working on freed memory.
            NativeMethods.Callout_Map_Destroy(calloutsMap_);
            NativeMethods.delete((void*)calloutsMap_, 24ul);
        }

        if (datumReferenceFrames_ != null)
        {
            NativeMethods.DatumReferenceFrameArray_Release(datumReferenceFrames_, 1u);
        }

        if (datumReferenceFrameIds_ != null)
        {
            NativeMethods.DatumReferenceFrameIdArray_Destroy((OpaqueRecord16_26*)datumReferenceFrameIds_);
            NativeMethods.delete((void*)datumReferenceFrameIds_, 24ul);
        }

        if (explicitCSys_ != null)
        {
            NativeMethods.explicitCoordinateSystemSetData_Release(explicitCSys_, 1u);
        }

        if (currSelection_ != null)
        {
            NativeMethods.PMICreatorFeatureSelection_Release((OpaqueRecord16_24*)currSelection_);
            NativeMethods.delete((void*)currSelection_, 24ul);
        }
    }
    // methods
    public static unsafe void PMIEscape(GeoString* mess)
    {
        // Always throws, turning the native error message into a PMIException; it never returns.
        throw new Geo.PMIException(new string(NativeMethods.getString(mess)));
    }
    public unsafe IGeoFeatureSubObject* feature(int index)
    {
        // Callers index from zero but the native set is one-based, so index 0 reads native element
        // 1.
        return *(IGeoFeatureSubObject**)NativeMethods.FeatureGeoObjSetData_get((OpaqueRecord16_33*)explicitFeatures_, index + 1);
    }
    public virtual void createMeasuredPointSet(string datumReferenceFrameID, double tolerance, string deviation, System.Array locationReferenceArray)
    {
    }
    public unsafe PMIToleranceInfo* tolerance(int index)
    {
        // Same zero-to-one-based shift as feature: index 2 reads native element 3.
        return *(PMIToleranceInfo**)NativeMethods.ToleranceOutputArray_get((Record16G*)tolerances_, index + 1);
    }
    public unsafe IGeoGDTCallout* callout(int index)
    {
        // Same zero-to-one-based shift: index 0 reads native callout 1.
        return *(IGeoGDTCallout**)NativeMethods.GeoGdtCalloutArray_get((OpaqueRecord16_34*)callouts_, index + 1);
    }
    // dispose methods
    protected virtual void Dispose(bool disposing)
    {
        // Native data is released only when called from Dispose().
        if (disposing)
        {
            ReleaseResources();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
