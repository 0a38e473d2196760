/*
 * Holds the native pointers behind a GD&T creation object and provides indexed reads of them,
 * error conversion and cleanup, while every create and add member is left abstract for a subclass
 * to implement. All state sits in protected unsafe pointer fields that subclasses share. The
 * feature, tolerance and callout accessors read the native lists held in those fields and turn
 * each zero-based index into a one-based native position. PMIEscape converts a native message into
 * a managed exception. Dispose() calls Dispose(true), which calls ReleaseResources to free each
 * non-null container.
 */
using System;
using Geo = Syrevex.Shared.PMIUtilities;


/// <summary>
/// Because the class is abstract it cannot be created directly; it is reached only through a
/// subclass that supplies the abstract create and add members of the IPMICreator contract.
/// </summary>
public abstract class PMICreator : Geo.IPMICreator, IDisposable
{
    // fields
    protected unsafe IGeoObject* obj_;
    /// <summary>
    /// ReleaseResources does not free this pointer, and it leaves obj_, frecr_ and builder_ alone
    /// as well.
    /// </summary>
    protected unsafe IGeoGDTSession* sess_;
    protected unsafe IGeoFeatureRecreationModifier* frecr_;
    /// <summary>
    /// The feature accessor reads this set after casting it to FeatureGeoObjSetData, and
    /// ReleaseResources frees it with a single native release call.
    /// </summary>
    protected unsafe FeatureList* explicitFeatures_;
    /// <summary>
    /// The tolerance accessor reads this list after casting it to ToleranceOutputArray.
    /// </summary>
    protected unsafe ToleranceList* tolerances_;
    /// <summary>
    /// The callout accessor reads this list after casting it to GeoGdtCalloutArray, and
    /// ReleaseResources frees it with CalloutArray_Release.
    /// </summary>
    protected unsafe CalloutList* callouts_;
    /// <summary>
    /// Unlike the list fields, the map is freed in two steps: its contents are destroyed first, and
    /// then its 24-byte block is deleted.
    /// </summary>
    protected unsafe CalloutMap* calloutsMap_;
    protected unsafe DatumFrameList* datumReferenceFrames_;
    /// <summary>
    /// Freed the same way as calloutsMap_, by a destroy call followed by a 24-byte delete, after a
    /// cast to DatumReferenceFrameIdArray.
    /// </summary>
    protected unsafe DatumFrameIdMap* datumReferenceFrameIds_;
    protected unsafe IGeoGdtBuilder* builder_;
    /// <summary>
    /// ReleaseResources frees this pointer through explicitCoordinateSystemSetData_Release when it
    /// is non-null.
    /// </summary>
    protected unsafe CoordinateSystem* explicitCSys_;
    /// <summary>
    /// Freed in two steps: PMICreatorFeatureSelection_Release runs first, and then the 24-byte
    /// block is deleted.
    /// </summary>
    protected unsafe Selection* currSelection_;
    /// <summary>
    /// This is a plain int stored next to currSelection_, so being a value field it needs no native
    /// release.
    /// </summary>
    protected int currSelectionType_;
    /// <summary>
    /// Frees each native container that exists; a null field is skipped.
    /// </summary>
    private unsafe void ReleaseResources()
    {
     
        // Each container gets its own null check, so cleanup still works when only some of them
        // were ever created, and a null pointer is never passed to a native release or delete
        // call.
        if (explicitFeatures_ != null)
        {
            // The list-style containers need only one native release call each. By contrast, the
            // map, the id map and the selection each need a release or destroy call followed by a
            // separate delete.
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
            // The byte count given to delete is 24. The same count is used for the datum frame id
            // map and the current selection.
            NativeMethods.delete(calloutsMap_, 24ul);
        }

        if (datumReferenceFrames_ != null)
        {
            // The datum reference frame list is freed the same way as explicitFeatures_ and
            // callouts_, with one release call and an argument of 1u.
            NativeMethods.DatumReferenceFrameArray_Release(datumReferenceFrames_, 1u);
        }

        if (datumReferenceFrameIds_ != null)
        {
            // The id map is cast to DatumReferenceFrameIdArray for its destroy call. Its contents
            // must be destroyed before the delete on the next line, for the same reason as with
            // calloutsMap_.
            NativeMethods.DatumReferenceFrameIdArray_Destroy((DatumReferenceFrameIdArray*)datumReferenceFrameIds_);
            NativeMethods.delete(datumReferenceFrameIds_, 24ul);
        }

        if (explicitCSys_ != null)
        {
            // The explicit coordinate system is released here as well, which is the last
            // single-call release before the selection's two-step release.
            NativeMethods.explicitCoordinateSystemSetData_Release(explicitCSys_, 1u);
        }

        if (currSelection_ != null)
        {
            // The release call must run before the delete, because it works on the block that the
            // delete frees.
            NativeMethods.PMICreatorFeatureSelection_Release((PMICreatorFeatureSelection*)currSelection_);
            NativeMethods.delete(currSelection_, 24ul);
        }
    }
    // methods
    public static unsafe void PMIEscape(GeoString* mess)
    {
        // Always throws, turning the native error message into a PMIException; it never returns.
        throw new Geo.PMIException(new string(NativeMethods.getString(mess)));
    }
    /// <summary>
    /// The native getter returns the address of a stored element, and that address is dereferenced
    /// to give back the stored IGeoFeatureSubObject pointer. explicitFeatures_ must be non-null,
    /// and index must run from zero to one less than the set's size, because the value goes
    /// straight to the native getter.
    /// </summary>
    public unsafe IGeoFeatureSubObject* feature(int index)
    {
        // Callers index from zero but the native set is one-based, so index 0 reads native element
        // 1.
        return *(IGeoFeatureSubObject**)NativeMethods.FeatureGeoObjSetData_get((FeatureGeoObjSetData*)explicitFeatures_, index + 1);
    }
    /// <summary>
    /// This method is virtual and its body is empty. Unless a subclass overrides it, a call does
    /// nothing and all four arguments are ignored.
    /// </summary>
    public virtual void createMeasuredPointSet(string datumReferenceFrameID, double tolerance, string deviation, System.Array locationReferenceArray)
    {
    }
    /// <summary>
    /// The element address returned by the native getter is dereferenced to give back the stored
    /// PMIToleranceInfo pointer. tolerances_ must be non-null, and index must be in range before
    /// the call.
    /// </summary>
    public unsafe PMIToleranceInfo* tolerance(int index)
    {
        // Same zero-to-one-based shift as feature: index 2 reads native element 3.
        return *(PMIToleranceInfo**)NativeMethods.ToleranceOutputArray_get((ToleranceOutputArray*)tolerances_, index + 1);
    }
    /// <summary>
    /// The GeoGdtCalloutArray getter's result is dereferenced to give the stored IGeoGDTCallout
    /// pointer. For example, with three callouts, valid indexes are 0 to 2, which read native
    /// elements 1 to 3.
    /// </summary>
    public unsafe IGeoGDTCallout* callout(int index)
    {
        // Same zero-to-one-based shift: index 0 reads native callout 1.
        return *(IGeoGDTCallout**)NativeMethods.GeoGdtCalloutArray_get((GeoGdtCalloutArray*)callouts_, index + 1);
    }
    // The other IPMICreator members build GD&T objects in the native engine; the host that
    // loads this class supplies them.
    public abstract void createPoint(string id, string name, System.Array origin, bool isExplicit);
    public abstract void createCircle(string id, string name, System.Array center, System.Array normal, double radius, bool isExplicit);
    public abstract void createOvalSlot(string id, string name, System.Array center, System.Array xAxis, System.Array yAxis, double width, double length, bool isExplicit);
    public abstract void createRectangularSlot(string id, string name, System.Array center, System.Array xAxis, System.Array yAxis, double width, double length, bool isExplicit);
    public abstract void createRoundedSlot(string id, string name, System.Array center, System.Array xAxis, System.Array yAxis, double width, double length, double radius, bool isExplicit);
    public abstract void createLine(string id, string name, System.Array start, System.Array end, System.Array range, bool isExplicit);
    public abstract void createPlane(string id, string name, System.Array origin, System.Array normal, System.Array uDir, System.Array uRange, System.Array vRange, bool isExplicit);
    public abstract void createCylinder(string id, string name, System.Array center, System.Array axis, System.Array radialDir, double radius, System.Array angularRange, System.Array heightRange, bool solid, bool isExplicit);
    public abstract void createCone(string id, string name, System.Array apex, System.Array xAxis, System.Array zAxis, double halfAngle, System.Array angularRange, System.Array heightRange, bool solid, bool isExplicit);
    public abstract void createTorus(string id, string name, System.Array center, System.Array zAxis, System.Array xAxis, double centerRadius, double profileRadius, bool isLemon, bool solid, bool isExplicit);
    public abstract void createSphere(string id, string name, System.Array center, System.Array xAxis, System.Array zAxis, double radius, System.Array longitudeRange, System.Array latitudeRange, bool isExplicit);
    public abstract void createParallelPlanes(string id, string name, System.Array origin, System.Array normal, System.Array uDir, double width, System.Array uRange, System.Array vRange, bool isExplicit);
    /// <summary>
    /// Every builder from createPoint through createParallelPlanes takes an isExplicit flag. This
    /// one has none and takes a selid string instead.
    /// </summary>
    public abstract void createTargetPoint(string id, string name, System.Array pos, System.Array contactDir, double radius, string selid);
    /// <summary>
    /// Takes an origin and three axis arrays, each paired with a feature id and a sub-name string
    /// for that origin or axis.
    /// </summary>
    public abstract void createCoordinateSystem(string id, string name, System.Array ori, System.Array xAxis, System.Array yAxis, System.Array zAxis, string ofeatID, string osubName, string xfeatID, string xsubName, string yfeatID, string ysubName, string zfeatID, string zsubName);
    public abstract void createSubFeature(string id, string name, string featureRef, string subName, bool isExplicit);
    public abstract void createConstructedFeature(string id, string name, string constructionType, System.Array paramNames, System.Array paramVals, bool isExplicit);
    public abstract void mapDatumLabelToFeature(string id, string name, string featureId);
    public abstract void createDiameterLimit(string id, string name, string featureId, double lowerLimit, double upperLimit, double nominal, bool contact);
    public abstract void createDistanceBetweenLimit(string id, string name, string featureId1, string featureId2, double lowerLimit, double upperLimit, double nominal);
    public abstract void createDatumReferenceFrame(string id, int features, System.Array labelArray, System.Array materialConditionArray);
    public abstract void createPerpendicularity(string id, string name, System.Array consideredFeatureIds, string materialCondition, string datumReferenceFrameId, bool tangentPlane, bool separate, double tolerance, string shape, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createFlatness(string id, string name, System.Array consideredFeatureIds, bool separate, double tolerance, double width, double height, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createCylindricity(string id, string name, System.Array consideredFeatureIds, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createParallelism(string id, string name, System.Array consideredFeatureIds, string materialCondition, string datumReferenceFrameId, bool tangentPlane, bool separate, double tolerance, string shape, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createAngularity(string id, string name, System.Array consideredFeatureIds, string materialCondition, string datumReferenceFrameId, bool tangentPlane, bool separate, double tolerance, string shape, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createPosition(string id, string name, System.Array consideredFeatureIds, string materialCondition, string datumReferenceFrameId, bool separate, double tolerance, string shape, int perfectForm, int pointDistribution, bool useCurrentAlignment, string dimensionCallout);
    public abstract void createTotalRunout(string id, string name, System.Array consideredFeatureIds, string datumReferenceFrameId, bool tangentPlane, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment);
    public abstract void createSurfaceProfile(string id, string name, System.Array consideredFeatureIds, string datumReferenceFrameId, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment, double outerTolerance);
    public abstract void createCircularRunout(string id, string name, System.Array consideredFeatureIds, string datumReferenceFrameId, bool tangentPlane, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment);
    public abstract void createConcentricity(string id, string name, System.Array consideredFeatureIds, string datumReferenceFrameId, bool tangentPlane, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment);
    public abstract void createCircularity(string id, string name, System.Array consideredFeatureIds, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createStraightness(string id, string name, System.Array consideredFeatureIds, bool separate, double tolerance, int perfectForm, int pointDistribution, bool useCurrentAlignment, bool statisticalTolerance);
    public abstract void createDimension(string id, string name, System.Array consideredFeatureIds, double tolerance, double nominal, double outertolerance, string shape, int perfectForm, int pointDistribution, bool useCurrentAlignment);
    /// <summary>
    /// There are two createView overloads. This one takes only an id and a name, and the next adds
    /// from, to and up vectors along with projection values.
    /// </summary>
    public abstract void createView(string id, string name);
    public abstract void createView(string id, string name, System.Array from, System.Array to, System.Array up, bool perspective, double nearPlane, double farPlane, double width, double height, double fov);
    public abstract void setAutoPlaceAnnotations(string viewName, bool autoPlace);
    /// <summary>
    /// Unlike most members, this one takes no id or name and is given only numeric tolerances and a
    /// flag.
    /// </summary>
    public abstract void addCorrespondence(double maxDev, double critAngle, int alignmentFlag);
    public abstract void addAnnotation(string viewId, string queryId, string name, System.Array boxLocation, bool is3D, System.Array anchorPt);
    public abstract void createSelection(string featureId, string selectName, System.Array selectionGroupIds);
    public abstract void createSelectionGroup(string groupId, string selectionType, bool partialFaceSelection);
    public abstract void createSelectionFromSelectionGroups(string id, string name, System.Array selectionGroupIds);
    public abstract void createSelectionFromCADFace(string featureId, string featureName, string pickModeStr, bool contactFeature, string selectionId);
    public abstract void createLocationSet(string locationSetId);
    public abstract void createLocation(string locationSetId, string locationId, System.Array locationNormal, System.Array locationPosition);
    public abstract void addDeviation(string id, string name, int type, double radius, double minTol, double maxTol, string featureId);
    public abstract void startAlignmentDef(string id, string name, int aligmentFlag, double tolerance, System.Array selIds, string createCSYSRefId, string createCSYSTestName);
    public abstract void setRPSAlignmentDef(int iterations);
    public abstract void addAlignmentPairDef(string refFeatId, string refFeatSubName, string testFeatId, string testFeatName, string testFeatSubName, double weight, double distTol, double angleTolRad);
    public abstract void createSection(string id, string name, System.Array origin, System.Array normal, string featureName, string subName, double thickness, System.Array selIds, string viewid);
    public abstract void createFeatureFromCADFace(string id, string name, bool isExplicit, string pickModeStr, bool contactFeature);
    public abstract void createFeatureFromCADEdge(string id, string name, bool isExplicit);
    public abstract void clearPickPoints();
    public abstract void addPickPoint(double x, double y, double z, double r);
    public abstract void clearFeatureReferences();
    public abstract void addFeatureReference(string featRef);
    public abstract void addFeatureTolerance(string featureId, string parname, int type, bool isAngle, System.Array minTol, System.Array maxTol);
    public abstract void addFeatureAutoCreateTolerance(string featureId, double degrees, double dist, bool relative);
    public abstract void addSpectrum(string id, string name, double minLimit, double minZero, double maxZero, double maxLimit, int segments, int flag);
    public abstract void addCompare3D(string id, string name, bool edit, string objectName, int comparisonMode, System.Array compDir, int detail, double maxDeviation, double criticalAngle, System.Array viewId, string spectrumId, int selectionMode, System.Array selIds);
    public abstract void addCompare2D(string id, string name, bool edit, string sectionId, double maxDeviation, double criticalAngle, System.Array viewId, string spectrumId, double whiskerScale);
    public abstract void addWallThicknessViewReference(string viewId, bool viewDataOnly, int viewMode, string refspref, string testspref, string devspref, string minspref);
    public abstract void addWallThickness(string id, string name, bool edit, double maxThickness, int targetModel, System.Array viewId, string spectrumId);
    public abstract void addCompareFeatures(string id, string name, bool edit, int targetModel);
    public abstract void addSetActiveCSYS(string id, string name, string csysid);
    public abstract void addAlignmentRef(string id, string name, bool edit, string alignid);
    public abstract void setDisplayUnits(int units);
    // dispose methods
    protected virtual void Dispose(bool disposing)
    {
        // Native data is released only when called from Dispose().
        if (disposing)
        {
            // ReleaseResources is private and is called only here. An override of Dispose(bool)
            // must therefore call this base version, or the native containers are not freed.
            ReleaseResources();
        }
    }
    public void Dispose()
    {
        // true is the only argument under which Dispose(bool) frees the native containers, so this
        // call is what triggers cleanup.
        Dispose(true);
        // Tells the runtime not to run a finalizer for this object, because cleanup has already
        // been done on the line above.
        GC.SuppressFinalize(this);
    }
}
