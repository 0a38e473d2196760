namespace Syrevex.Shared.PMIUtilities
{
    /// <summary>
    /// The IPMICreator interface serves as the basis
    /// for the interface used in the PMI Interop Layer.
    /// The PMI Interop layer is C# code that implements
    /// this interface that is directly compatible with the
    /// PMI C++, PMI LCI, PMI MFC, and PMI Win32 libraries.
    /// <para></para>
    /// The PMI XML readers write out PMI XML data via the
    /// methods in this interface. There is one IPMICreator method
    /// for each PMI API function. For example, for the creation
    /// of the "point" PMI primitive, there is IPMICreator method
    /// named "CreatePoint".
    /// </summary>
    public interface IPMICreator
    {

        /// <summary>
        /// Create a point
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="origin"></param>
        /// <param name="isExplicit"></param>
        void createPoint (
            string id,
            string name,
            System.Array origin,
            bool isExplicit );


        /// <summary>
        /// Create a circle
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="normal"></param>
        /// <param name="radius"></param>
        /// <param name="isExplicit"></param>
        void createCircle (
            string id,
            string name,
            System.Array center,
            System.Array normal,
            double radius,
            bool isExplicit );


        /// <summary>
        /// Create an oval slot
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="xAxis"></param>
        /// <param name="yAxis"></param>
        /// <param name="width"></param>
        /// <param name="length"></param>
        /// <param name="isExplicit"></param>
        void createOvalSlot (
            string id,
            string name,
            System.Array center,
            System.Array xAxis,
            System.Array yAxis,
            double width,
            double length,
            bool isExplicit );


        /// <summary>
        /// Create a rectangular slot
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="xAxis"></param>
        /// <param name="yAxis"></param>
        /// <param name="width"></param>
        /// <param name="length"></param>
        /// <param name="isExplicit"></param>
        void createRectangularSlot (
            string id,
            string name,
            System.Array center,
            System.Array xAxis,
            System.Array yAxis,
            double width,
            double length,
            bool isExplicit );


        /// <summary>
        /// Create a rounded end slot
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="xAxis"></param>
        /// <param name="yAxis"></param>
        /// <param name="width"></param>
        /// <param name="length"></param>
        /// <param name="radius"></param>
        /// <param name="isExplicit"></param>
        void createRoundedSlot (
            string id,
            string name,
            System.Array center,
            System.Array xAxis,
            System.Array yAxis,
            double width,
            double length,
            double radius,
            bool isExplicit );


        /// <summary>
        /// Create a line
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="range"></param>
        /// <param name="isExplicit"></param>
        void createLine (
            string id,
            string name,
            System.Array start,
            System.Array end,
            System.Array range,
            bool isExplicit );


        /// <summary>
        /// Create a plane
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="origin"></param>
        /// <param name="normal"></param>
        /// <param name="uDir"></param>
        /// <param name="uRange"></param>
        /// <param name="vRange"></param>
        /// <param name="isExplicit"></param>
        void createPlane (
            string id,
            string name,
            System.Array origin,
            System.Array normal,
            System.Array uDir,
            System.Array uRange,
            System.Array vRange,
            bool isExplicit );


        /// <summary>
        /// Create a cylinder
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="axis"></param>
        /// <param name="radialDir"></param>
        /// <param name="radius"></param>
        /// <param name="angularRange"></param>
        /// <param name="heightRange"></param>
        /// <param name="solid"></param>
        /// <param name="isExplicit"></param>
        void createCylinder (
            string id,
            string name,
            System.Array center,
            System.Array axis,
            System.Array radialDir,
            double radius,
            System.Array angularRange,
            System.Array heightRange,
            bool solid,
            bool isExplicit );


        /// <summary>
        /// Create a cone
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="apex"></param>
        /// <param name="xAxis"></param>
        /// <param name="zAxis"></param>
        /// <param name="halfAngle"></param>
        /// <param name="angularRange"></param>
        /// <param name="heightRange"></param>
        /// <param name="solid"></param>
        /// <param name="isExplicit"></param>
        void createCone (
            string id,
            string name,
            System.Array apex,
            System.Array xAxis,
            System.Array zAxis,
            double halfAngle,
            System.Array angularRange,
            System.Array heightRange,
            bool solid,
            bool isExplicit );


        /// <summary>
        /// Create a torus
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="zAxis"></param>
        /// <param name="xAxis"></param>
        /// <param name="centerRadius"></param>
        /// <param name="profileRadius"></param>
        /// <param name="isLemon"></param>
        /// <param name="solid"></param>
        /// <param name="isExplicit"></param>
        void createTorus (
            string id,
            string name,
            System.Array center,
            System.Array zAxis,
            System.Array xAxis,
            double centerRadius,
            double profileRadius,
            bool isLemon,
            bool solid,
            bool isExplicit);


        /// <summary>
        /// Create a sphere
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="center"></param>
        /// <param name="xAxis"></param>
        /// <param name="zAxis"></param>
        /// <param name="radius"></param>
        /// <param name="longitudeRange"></param>
        /// <param name="latitudeRange"></param>
        /// <param name="isExplicit"></param>
        void createSphere (
            string id,
            string name,
            System.Array center,
            System.Array xAxis,
            System.Array zAxis,
            double radius,
            System.Array longitudeRange,
            System.Array latitudeRange,
            bool isExplicit );


        /// <summary>
        /// Create parallel planes
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="origin"></param>
        /// <param name="normal"></param>
        /// <param name="uDir"></param>
        /// <param name="width"></param>
        /// <param name="uRange"></param>
        /// <param name="vRange"></param>
        /// <param name="isExplicit"></param>
        void createParallelPlanes (
            string id,
            string name,
            System.Array origin,
            System.Array normal,
            System.Array uDir,
            double width,
            System.Array uRange,
            System.Array vRange,
            bool isExplicit );


        /// <summary>
        /// Create a target point
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="pos"></param>
        /// <param name="contactDir"></param>
        /// <param name="radius"></param>
        /// <param name="selid"></param>
        void createTargetPoint (
            string id,
            string name,
            System.Array pos,
            System.Array contactDir,
            double radius,
            string selid);


        /// <summary>
        /// Create a coordinate system
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="ori"></param>
        /// <param name="xAxis"></param>
        /// <param name="yAxis"></param>
        /// <param name="zAxis"></param>
        /// <param name="ofeatID"></param>
        /// <param name="osubName"></param>
        /// <param name="xfeatID"></param>
        /// <param name="xsubName"></param>
        /// <param name="yfeatID"></param>
        /// <param name="ysubName"></param>
        /// <param name="zfeatID"></param>
        /// <param name="zsubName"></param>
        void createCoordinateSystem (
            string id,
            string name,
            System.Array ori,
            System.Array xAxis,
            System.Array yAxis,
            System.Array zAxis,
            string ofeatID,
            string osubName,
            string xfeatID,
            string xsubName,
            string yfeatID,
            string ysubName,
            string zfeatID,
            string zsubName );


        /// <summary>
        /// Create a sub feature (point features only).
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="featureRef"></param>
        /// <param name="subName"></param>
        /// <param name="isExplicit"></param>
        void createSubFeature (
            string id,
            string name,
            string featureRef,
            string subName,
            bool isExplicit);


        /// <summary>
        /// Create a construction feature
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="constructionType"></param>
        /// <param name="paramNames"></param>
        /// <param name="paramVals"></param>
        /// <param name="isExplicit"></param>
        void createConstructedFeature (
            string id,
            string name,
            string constructionType,
            System.Array paramNames,
            System.Array paramVals,
            bool isExplicit );


        /// <summary>
        /// Map a feature to a datum label.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="featureId"></param>
        void mapDatumLabelToFeature (
            string id,
            string name,
            string featureId );


        /// <summary>
        /// Create a limit on a cylinder diameter
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="featureId"></param>
        /// <param name="lowerLimit"></param>
        /// <param name="upperLimit"></param>
        /// <param name="nominal"></param>
        /// <param name="contact"></param>
        void createDiameterLimit (
            string id, 
            string name,
            string featureId, 
            double lowerLimit,
            double upperLimit, 
            double nominal,
            bool contact );


        /// <summary>
        /// Create a limit on the distance between two features
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="featureId1"></param>
        /// <param name="featureId2"></param>
        /// <param name="lowerLimit"></param>
        /// <param name="upperLimit"></param>
        /// <param name="nominal"></param>
        void createDistanceBetweenLimit (
            string id,
            string name,
            string featureId1,
            string featureId2,
            double lowerLimit,
            double upperLimit, 
            double nominal );


        /// <summary>
        /// Create a measured point set
        /// </summary>
        /// <param name="datumReferenceFrameID"></param>
        /// <param name="tolerance"></param>
        /// <param name="deviation"></param>
        /// <param name="locationReferenceArray"></param>
        void createMeasuredPointSet (
            string datumReferenceFrameID,
            double tolerance,
            string deviation,
            System.Array locationReferenceArray );


        /// <summary>
        /// Create a datum reference frame
        /// </summary>
        /// <param name="id"></param>
        /// <param name="features"></param>
        /// <param name="labelArray"></param>
        /// <param name="materialConditionArray"></param>
        void createDatumReferenceFrame (
            string id,
            int features, 
            System.Array labelArray,
            System.Array materialConditionArray);


        /// <summary>
        /// Create a geometric tolerance for perpendicularity
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="materialCondition"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="tangentPlane"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="shape"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createPerpendicularity (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string materialCondition,
            string datumReferenceFrameId,
            bool tangentPlane,
            bool separate,
            double tolerance,
            string shape, 
            int perfectForm, 
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance);


        /// <summary>
        /// Create a geometric tolerance for flatness
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createFlatness (
            string id,
            string name,
            System.Array consideredFeatureIds,
            bool separate,
            double tolerance,
            double width,
            double height,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance);


        /// <summary>
        /// Create a geometric tolerance for cylindricity
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createCylindricity (
            string id,
            string name,
            System.Array consideredFeatureIds,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance);


        /// <summary>
        /// Create a geometric tolerance for parallelism
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="materialCondition"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="tangentPlane"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="shape"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createParallelism (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string materialCondition,
            string datumReferenceFrameId,
            bool tangentPlane,
            bool separate,
            double tolerance,
            string shape,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance );


        /// <summary>
        /// Create a geometric tolerance for angularity
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="materialCondition"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="tangentPlane"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="shape"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createAngularity (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string materialCondition,
            string datumReferenceFrameId,
            bool tangentPlane,
            bool separate,
            double tolerance,
            string shape,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance );


        /// <summary>
        /// Create a geometric tolerance for position
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="materialCondition"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="shape"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        /// <param name="dimensionCallout"></param>
        void createPosition (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string materialCondition,
            string datumReferenceFrameId,
            bool separate,
            double tolerance,
            string shape,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            string dimensionCallout );


        /// <summary>
        /// Create a geometric tolerance for total runout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="tangentPlane"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createTotalRunout (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string datumReferenceFrameId,
            bool tangentPlane,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment );


        /// <summary>
        /// Create a geometric tolerance for surface profile
        /// </summary>
        /// <param name="id"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        /// <param name="outerTolerance"></param>
        void createSurfaceProfile (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string datumReferenceFrameId,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            double outerTolerance );


        /// <summary>
        /// Create a geometric tolerance for circular runout
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="tangentPlane"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createCircularRunout (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string datumReferenceFrameId,
            bool tangentPlane,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment );


        /// <summary>
        /// Create a geometric tolerance for concentricity
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="datumReferenceFrameId"></param>
        /// <param name="tangentPlane"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createConcentricity (
            string id,
            string name,
            System.Array consideredFeatureIds,
            string datumReferenceFrameId,
            bool tangentPlane,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment );


        /// <summary>
        /// Create a geometric tolerance for circularity
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createCircularity (
            string id,
            string name,
            System.Array consideredFeatureIds,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance);


        /// <summary>
        /// Create a geometric tolerance for straightness
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="separate"></param>
        /// <param name="tolerance"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createStraightness (
            string id,
            string name,
            System.Array consideredFeatureIds,
            bool separate,
            double tolerance,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment,
            bool statisticalTolerance);


        /// <summary>
        /// Create a general dimension.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="consideredFeatureIds"></param>
        /// <param name="tolerance"></param>
        /// <param name="nominal"></param>
        /// <param name="outertolerance"></param>
        /// <param name="shape"></param>
        /// <param name="perfectForm"></param>
        /// <param name="pointDistribution"></param>
        /// <param name="useCurrentAlignment"></param>
        void createDimension(
            string id,
            string name,
            System.Array consideredFeatureIds,
            double tolerance,
            double nominal,
            double outertolerance,
            string shape,
            int perfectForm,
            int pointDistribution,
            bool useCurrentAlignment);


        /// <summary>
        /// Create a view.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        void createView (
            string id,
            string name);


        /// <summary>
        /// Create a view.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="up"></param>
        /// <param name="perspective"></param>
        /// <param name="nearPlane"></param>
        /// <param name="farPlane"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="fov"></param>
        void createView (
            string id,
            string name,
            System.Array from,
            System.Array to,
            System.Array up,
            bool perspective,
            double nearPlane,
            double farPlane,
            double width,
            double height,
            double fov);


        /// <summary>
        /// Set the autoplacement of annotations for the given view
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="autoPlace"></param>
        void setAutoPlaceAnnotations(
            string viewName, 
            bool autoPlace);


        /// <summary>
        /// Add the geometry correspondence
        /// </summary>
        /// <param name="maxDev"></param>
        /// <param name="critAngle"></param>
        /// <param name="alignmentFlag"></param>
        void addCorrespondence(double maxDev, double critAngle, int alignmentFlag);


        /// <summary>
        /// Add viewing annotation.
        /// </summary>
        /// <param name="viewId"></param>
        /// <param name="queryId"></param>
        /// <param name="name"></param>
        /// <param name="boxLocation"></param>
        /// <param name="is3D" ></param>
        /// <param name="anchorPt" ></param>
        void addAnnotation(string viewId, string queryId, string name, System.Array boxLocation, bool is3D, System.Array anchorPt);


        /// <summary>
        /// Create a selection
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="selectName"></param>	
        /// <param name="selectionGroupIds"></param>
        void createSelection(string featureId, string selectName, System.Array selectionGroupIds);


        /// <summary>
        /// Create a selection group
        /// </summary>
        /// <param name="groupId" ></param>
        /// <param name="selectionType" ></param>
        /// <param name="partialFaceSelection" ></param>
        void createSelectionGroup(string groupId, string selectionType, bool partialFaceSelection );


        /// <summary>
        /// Create a selection from a selection group.
        /// </summary>
        /// <param name="id" ></param>
        /// <param name="name" ></param>
        /// <param name="selectionGroupIds" ></param>
        void createSelectionFromSelectionGroups (string id, string name, System.Array selectionGroupIds );


        /// <summary>
        /// Create a selection from CAD face
        /// </summary>
        /// <param name="featureId" ></param>
        /// <param name="featureName" ></param>
        /// <param name="pickModeStr"></param>
        /// <param name="contactFeature"></param>
        /// <param name="selectionId" ></param>
        void createSelectionFromCADFace(string featureId, string featureName, string pickModeStr, bool contactFeature, string selectionId);

				
		/// <summary>
        /// Create a new location set with the specified location set id
        /// </summary>
        /// <param name="locationSetId"></param>
        void createLocationSet(string locationSetId);
		
		/// <summary>
        /// Adds a location to the location set
        /// </summary>
        /// <param name="locationSetId"></param>
        /// <param name="locationId"></param>
        /// <param name="locationNormal"></param>
        /// <param name="locationPosition"></param>
        void createLocation(string locationSetId, string locationId, System.Array locationNormal, System.Array locationPosition);

        /// <summary>
        /// Add deviation
        /// </summary>
        /// <param name="id" ></param>
        /// <param name="name" ></param>
        /// <param name="type" ></param>
        /// <param name="radius" ></param>
        /// <param name="minTol" ></param>
        /// <param name="maxTol" ></param>
        /// <param name="featureId" ></param>
		void addDeviation(string id, string name, int type, double radius, double minTol, double maxTol, string featureId);
		
		/// <summary>
		/// Start an alignment definition
		/// </summary>
		/// <param name="id" ></param>
		/// <param name="name" ></param>
		/// <param name="aligmentFlag" ></param>
		/// <param name="tolerance" ></param>
		/// <param name="selIds" ></param>
        /// <param name="createCSYSRefId" ></param>
        /// <param name="createCSYSTestName" ></param>
		void startAlignmentDef(string id, string name, int aligmentFlag, double tolerance, System.Array selIds, string createCSYSRefId, string createCSYSTestName);

        /// <summary>
        /// Add rps alignment definition
        /// </summary>
        /// <param name="iterations" ></param>
        void setRPSAlignmentDef(int iterations);

        /// <summary>
        /// Add alignment pair to alignment
        /// </summary>
        /// <param name="refFeatId" ></param>
        /// <param name="refFeatSubName" ></param>
        /// <param name="testFeatId" ></param>
        /// <param name="testFeatName" ></param>
        /// <param name="testFeatSubName" ></param>
        /// <param name="weight" ></param>
        /// <param name="distTol" ></param>
        /// <param name="angleTolRad" ></param>
		void addAlignmentPairDef(string refFeatId, string refFeatSubName, string testFeatId, string testFeatName, string testFeatSubName, double weight, double distTol, double angleTolRad);

		/// <summary>
		/// Add Section
		/// </summary>
		/// <param name="id" ></param>
		/// <param name="name" ></param>
		/// <param name="origin" ></param>
		/// <param name="normal" ></param>
		/// <param name="featureName" ></param>
		/// <param name="subName" ></param>
		/// <param name="thickness" ></param>
        /// <param name="selIds" ></param>
        /// <param name="viewid" ></param>
        void createSection(string id, string name, System.Array origin, System.Array normal, string featureName, string subName, double thickness, System.Array selIds, string viewid);

        /// <summary>
        /// Creates an aelpr feature based on a CAD Face in the model.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="isExplicit"></param>
        /// <param name="pickModeStr"></param>
        /// <param name="contactFeature"></param>
        void createFeatureFromCADFace(string id, string name, bool isExplicit, string pickModeStr, bool contactFeature);

        /// <summary>
        /// Creates an aelpr feature based on a CAD edge in the model.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="isExplicit"></param>
        void createFeatureFromCADEdge(string id, string name, bool isExplicit);

        /// <summary>
        /// Resets the list of pick points
        /// </summary>
		void clearPickPoints();

        /// <summary>
        /// Adds a point to the list of pick points
        /// </summary>
        void addPickPoint(double x, double y, double z, double r);

        /// <summary>
        /// Clear past set of Feature References
        /// </summary>
		void clearFeatureReferences();

        /// <summary>
        /// Add feature reference
        /// </summary>
        /// <param name="featRef"></param>
        void addFeatureReference(string featRef );

        /// <summary>
        /// Add tolerance
        /// </summary>
        /// <param name="featureId"></param>
		/// <param name="parname"></param>
		/// <param name="type"></param>
		/// <param name="isAngle"></param>
		/// <param name="minTol"></param>
		/// <param name="maxTol"></param>
		void addFeatureTolerance(string featureId, string parname, int type, bool isAngle, System.Array minTol, System.Array maxTol);

        /// <summary>
        /// Adds an automatically created feature tolerance.
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="degrees"></param>
        /// <param name="dist"></param>
        /// <param name="relative"></param>
        void addFeatureAutoCreateTolerance(string featureId, double degrees, double dist, bool relative);

        /// <summary>
        /// Add spectrum
        /// </summary>
        void addSpectrum(string id, string name, double minLimit, double minZero, double maxZero, double maxLimit, int segments, int flag);

        /// <summary>
        /// Add compare 3d
        /// </summary>
        void addCompare3D(string id, string name, bool edit, string objectName, int comparisonMode, System.Array compDir, int detail, double maxDeviation, double criticalAngle, System.Array viewId, string spectrumId, int selectionMode, System.Array selIds);

        /// <summary>
        /// Add compare 2d
        /// </summary>
        void addCompare2D(string id, string name, bool edit, string sectionId, double maxDeviation, double criticalAngle, System.Array viewId, string spectrumId, double whiskerScale );

        ///<summary>
        ///Adds a wall thickness viewing references
        ///</summary>
        void addWallThicknessViewReference(string viewId, bool viewDataOnly, int viewMode, string refspref, string testspref, string devspref, string minspref);

        /// <summary>
        /// Adds a wall thickness.
        /// </summary>
        void addWallThickness(string id, string name, bool edit, double maxThickness, int targetModel, System.Array viewId, string spectrumId);

        /// <summary>
        /// Adds a feature comparison.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="edit"></param>
        void addCompareFeatures(string id, string name, bool edit, int targetModel);

        /// <summary>
        /// Adds a Set Active CSYS.
        /// </summary>
        void addSetActiveCSYS(string id, string name, string csysid);

        /// <summary>
        /// Adds a Alignment
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="edit"></param>
        void addAlignmentRef(string id, string name, bool edit, string alignid);

        /// <summary>
        /// Sets the display units to English (inches) or metric (millimeters).
        /// </summary>
        void setDisplayUnits(int units);
    }
}
