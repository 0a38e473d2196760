using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syrevex.Shared;
using Syrevex.Shared.Interop;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Shared.PMIUtilities
{
    /// <summary><see cref="CADExchangeXMLReader"/> contains logic to load a CADExchange XML file.</summary>
    public class CADExchangeXMLReader: PMIXMLReader, IPMIXMLReader
    {
        /// <summary>The <see cref="CADExchangeXMLReader"/> constructor.</summary>
        public CADExchangeXMLReader()
        {
        }

        #region Public Methods

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create locationSets specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createLocationSets(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.locationSets != null)
                foreach (locationSet ls in model_.locationSets)
                    createLocationSet_(creator, model_, ls);

            return validationStatus_;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create selectionGroups specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createSelectionGroups(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.selectionGroupSet != null)
                foreach (selectionGroup sg in model_.selectionGroupSet)
                    createSelectionGroup_(creator, model_, sg);

            return validationStatus_;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create selections specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createSelections(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;
            validationStatus_ = createSelectionGroups(creator);
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.selectionSet != null)
                foreach (selection s in model_.selectionSet)
                    createSelection_(creator, model_, s);

            if (model_.featureSet != null && model_.featureSet.Items != null)
                foreach (feature f in model_.featureSet.Items)
                    if (f.Item is selection)
                        createSelection_(creator, model_, (selection)f.Item);

            if (model_.surfaceSet != null)
                foreach (feature f in model_.surfaceSet)
                    if (f.Item is selection)
                        createSelection_(creator, model_, (selection)f.Item);
                    else if (f is face)
                        createCADFaceSelection_(creator, model_, (face)f);

            return validationStatus_;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create dimensions specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createDimensions(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.dimensionSet != null)
                foreach (dimension d in model_.dimensionSet)
                    createDimension_(creator, model_, d);

            return validationStatus_;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create features specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createFeatures(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            Queue<feature> featuresToCreate = new Queue<feature>();
            if (model_.featureSet != null && model_.featureSet.Items != null)
                foreach (feature f in model_.featureSet.Items)
                    featuresToCreate.Enqueue(f);
            if (model_.surfaceSet != null)
                foreach (feature f in model_.surfaceSet)
                    featuresToCreate.Enqueue(f);

            // Retry budget for features whose dependencies are not yet created: each failed
            // feature goes back to the end of the queue, so with 3 features at most 300 attempts
            // are made before giving up.
            int maxAttempts = 100 * featuresToCreate.Count;
            int i = 0;
            // Order in the file does not matter: a constructed or sub feature that names an id not
            // yet in createdFeatureIds fails, is requeued, and succeeds on a later pass once that
            // id exists.
            while (featuresToCreate.Count > 0 && i < maxAttempts)
            {
                feature f = featuresToCreate.Dequeue();
                bool created = createFeature_(creator, model_, f);
                if (!created)
                    featuresToCreate.Enqueue(f);

                i++;
            }
            // Anything left after the budget is spent has a dependency that never resolved, such
            // as a cycle or a missing id; their ids are listed in the error message.
            if (featuresToCreate.Count > 0)
            {
                string ids = "";
                foreach (feature f in featuresToCreate)
                    ids += "\n " + f.id;
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = I18n.Value("Could not resolve dependencies for the following features: %1", ids);
            }

            // Datum reference frames are built after all features so the groups and features they
            // name exist.
            if (model_.datumReferenceFrameSet != null)
                foreach (datumReferenceFrame drf in model_.datumReferenceFrameSet)
                    createDatumReferenceFrame_(creator, model_, drf);

            //featureGroups for datums
            if (model_.featureGroupSet != null)
            {
                foreach (featureGroup featureGroup in model_.featureGroupSet)
                {
                    // Strip leading or trailing dashes.
                    if (featureGroup.id != null)
                        featureGroup.id = featureGroup.id.Trim('-');

                    if (featureGroup.label != null)
                        featureGroup.label = featureGroup.label.Trim('-');

                    // Only groups whose label is all letters and whose first item is a feature
                    // reference are aliased as datums; other groups are skipped silently.
                    if (IsValidDatumLabel(featureGroup.label) && featureGroup.Items.Length > 0 && featureGroup.Items[0] is featureReference)
                    {
                        featureReference featureReference = (featureReference)featureGroup.Items[0];

                        // Strip leading or trailing dashes.
                        if (featureReference.featureID != null)
                            featureReference.featureID = featureReference.featureID.Trim('-');

                        // alias label to feature
                        creator.mapDatumLabelToFeature(featureGroup.label, featureGroup.id, featureReference.featureID);
                    }
                }
            }

            return validationStatus_;
        }

        public ReadStatus addFeatureTolerances_(IPMICreator creator)
        {
            if (model_.featureToleranceSet != null)
            {
                // These arrays are shared across all featureParameterTolerance items and reset to
                // 1e+42 per item, so the creator receives the same array instances each call.
                double[] negative = new double[4];
                double[] positive = new double[4];

                foreach (featureTolerance ft in model_.featureToleranceSet)
                {
                    if (ft.Items != null)
                    {
                        int numAutoCreateTolerances = ft.Items.Length;
                        // -1 marks angle or distance as not given; the values carry over between
                        // autocreateDistance items within one featureTolerance.
                        double angle = -1;
                        double distance = -1;
                        bool relative = false;
                        for (int i = 0; i < numAutoCreateTolerances; i++)
                        {
                            object item = ft.Items[i];

                            if (item is autocreateDistance)
                            {
                                autocreateDistance d = (autocreateDistance)item;

                                if (d.relativeSpecified)
                                    relative = d.relative;

                                if (d.angleSpecified)
                                    angle = d.angle * angularConversionToDegreesScale_;

                                if (d.distanceSpecified)
                                {
                                    distance = d.distance;
                                    // Relative distances are a ratio and stay unscaled; only
                                    // positive absolute distances are converted to metres, so -1
                                    // stays -1.
                                    if (distance > 0 && !relative)
                                        distance *= lengthConversionScale_;
                                }

                                creator.addFeatureAutoCreateTolerance(ft.featureID, angle, distance, relative);
                            }

                            if (item is featureParameterTolerance)
                            {
                                featureParameterTolerance fpt = (featureParameterTolerance)item;

                                // 1e+42 in every slot means that component is unbounded; slot 3 is
                                // the scalar or d value, slots 0-2 are x, y and z.
                                for (int j = 0; j <= 3; ++j)
                                    positive[j] = negative[j] = 1e+42;

                                bool isAngle = false;
                                int type = -1;

                                // The element name, not the value type, tells whether a scalar or
                                // plus/minus tolerance is angular or a length.
                                string name = fpt.ItemElementName.ToString();

                                if (fpt.Item is double)
                                {
                                    double value = (double)fpt.Item;

                                    if (name == "angleTolerance")
                                    {
                                        isAngle = true;
                                        value *= angularConversionToRadiansScale_;
                                    }
                                    else if (name == "distanceTolerance")
                                        value *= lengthConversionScale_;

                                    positive[3] = value;
                                }

                                else if (fpt.Item is plusMinusTolerance)
                                {
                                    double toleranceConversion = lengthConversionScale_;
                                    if (name == "plusMinusAngleTolerance")
                                    {
                                        toleranceConversion = angularConversionToRadiansScale_;
                                        isAngle = true;
                                    }

                                    plusMinusTolerance t = (plusMinusTolerance)fpt.Item;

                                    if (t.deltaPlusSpecified)
                                        positive[3] = t.deltaPlus * toleranceConversion;

                                    if (t.deltaMinusSpecified)
                                        negative[3] = t.deltaMinus * toleranceConversion;
                                }

                                else if (fpt.Item is plusMinusVectorTolerance)
                                {
                                    double toleranceConversion = lengthConversionScale_;
                                    plusMinusVectorTolerance t = (plusMinusVectorTolerance)fpt.Item;

                                    if (name == "plusMinusAngleVectorTolerance")
                                    {
                                        toleranceConversion = angularConversionToRadiansScale_;
                                        isAngle = true;
                                    }

                                    // k = 0 fills positive from deltaPlus, k = 1 fills negative
                                    // from deltaMinus.
                                    for (int k = 0; k <= 1; ++k)
                                    {
                                        vectorTolerance tol = k == 1 ? t.deltaMinus : t.deltaPlus;
                                        double[] data = k == 1 ? negative : positive;

                                        if (tol.xSpecified)
                                            data[0] = tol.x * toleranceConversion;
                                        if (tol.ySpecified)
                                            data[1] = tol.y * toleranceConversion;
                                        if (tol.zSpecified)
                                            data[2] = tol.z * toleranceConversion;
                                        if (tol.dSpecified)
                                            data[3] = tol.d * toleranceConversion;
                                    }
                                }

                                if (fpt.typeSpecified)
                                    type = fpt.type;

                                creator.addFeatureTolerance(ft.featureID, fpt.name, type, isAngle, negative, positive);
                            }
                        }
                    }
                }
            }

            return validationStatus_;
        }

        /// <summary>
        /// Returns false only when a constructed or sub feature's dependencies are not created yet;
        /// the caller retries it later. Ids and names have dashes trimmed, and an empty name falls
        /// back to the id.
        /// </summary>
        public bool createFeature_(IPMICreator creator, model xmlModel, feature feature)
        {
            bool created = true;

            // Strip leading or trailing dashes.
            if (feature.id != null)
                feature.id = feature.id.Trim('-');

            // Strip leading or trailing dashes.
            if (feature.name != null)
                feature.name = feature.name.Trim('-');

            // Assign the id if no name is specified
            if (string.IsNullOrEmpty(feature.name))
                feature.name = feature.id;

            // Pick points are per feature in the creator, so the previous feature's points are
            // cleared before adding these, with a radius of -1 when none is given.
            creator.clearPickPoints();
            if (feature.pickPointSet != null)
                for (int i = 0; i < feature.pickPointSet.Length; ++i)
                {
                    pickPoint pt = feature.pickPointSet[i];
                    creator.addPickPoint(pt.x * lengthConversionScale_, pt.y * lengthConversionScale_, pt.z * lengthConversionScale_, pt.rSpecified ? pt.r * lengthConversionScale_ : -1);
                }

            // A constructed or sub feature payload takes precedence over the feature's own
            // geometric type.
            if (feature.Item1 != null)
                created = createConstructedFeature_(creator, model_, feature);
            else if (feature is edge)
                createCADFeature_(creator, model_, feature);
            else if (feature is pointFeature)
                createPoint_(creator, model_, (pointFeature)feature);
            else if (feature is circle)
                createCircle_(creator, model_, (circle)feature);
            else if (feature is ovalSlot)
                createOvalSlot_(creator, model_, (ovalSlot)feature);
            else if (feature is rectangularSlot)
                createRectangularSlot_(creator, model_, (rectangularSlot)feature);
            else if (feature is roundedSlot)
                createRoundedSlot_(creator, model_, (roundedSlot)feature);
            else if (feature is line)
                createLine_(creator, model_, (line)feature);
            else if (feature is face)
                createCADFeature_(creator, model_, feature);
            else if (feature is cylinder)
                createCylinder_(creator, model_, (cylinder)feature);
            else if (feature is plane)
                createPlane_(creator, model_, (plane)feature);
            else if (feature is cone)
                createCone_(creator, model_, (cone)feature);
            else if (feature is torus)
                createTorus_(creator, model_, (torus)feature);
            else if (feature is sphere)
                createSphere_(creator, model_, (sphere)feature);
            else if (feature is parallelPlanes)
                createParallelPlanes_(creator, model_, (parallelPlanes)feature);
            else if (feature is targetPoint)
                createTargetPoint_(creator, model_, (targetPoint)feature);
            else if (feature is coordinateSystem)
                createCoordinateSystem_(creator, model_, (coordinateSystem)feature);

            // Recording the id lets later constructed features that refer to it by string resolve.
            if (created)
                createdFeatureIds.Add(feature.id);

            return created;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create measuredPointSets specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createMeasuredPointSets(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.measuredPointSets != null)
                foreach (measuredPointSet mps in model_.measuredPointSets)
                    createMeasuredPointSet_(creator, model_, mps);

            return validationStatus_;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create tolerances specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus createTolerances(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            addFeatureTolerances_(creator);

            return validationStatus_;
        }

        public ReadStatus addDeviations(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.deviationSet != null)
                foreach (deviation dev in model_.deviationSet)
                {
                    double nominal = -1;
                    // 1e+20 stands for no limit when no plus/minus tolerance is given; nominal -1
                    // means none given.
                    double minus = 1e+20;
                    double plus = 1e+20;
                    string featureID = null;

                    if (dev.Items != null)
                        for (int i = 0, n = dev.Items.Length; i < n; i++)
                        {
                            object item = dev.Items[i];

                            if (item is double)
                                nominal = ((double)item) * lengthConversionScale_;

                            else if (item is plusMinusTolerance)
                            {
                                plusMinusTolerance tolerance = (plusMinusTolerance)item;
                                minus = tolerance.deltaMinus * lengthConversionScale_;
                                plus = tolerance.deltaPlus * lengthConversionScale_;
                            }

                            else if (item is featureReference && dev.type == deviationTypes.FeatureCompare)
                            {
                                featureReference featureRef = (featureReference)item;
                                featureID = featureRef.featureID;
                            }
                        }

                    creator.addDeviation(dev.id, dev.name, (int)dev.type, nominal, minus, plus, featureID);
                    // Deviations count as initialized queries, so callouts sharing their ids are
                    // skipped and views may annotate them.
                    initializedQueryIDs.Add(dev.id);
                }

            return validationStatus_;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create units specified with the <see cref="CADExchangeXMLReader"/>'s <see cref="model"></see>.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <returns>The status of the read.</returns>
        public ReadStatus setDisplayUnits(IPMICreator creator)
        {
            if (model_.units != null)
            {
                int lengthUnit = (int)model_.units.length;
                creator.setDisplayUnits(lengthUnit);
            }
            return ReadStatus.Success;
        }

        #region Analysis

        public ReadStatus createAnalysis(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";

            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";

            if (model_.correspondenceSet != null)
            {
                correspondence c = model_.correspondenceSet.Item;
                if (c != null)
                {
                    double maxDeviation = -1;
                    if (c.maxDeviationSpecified)
                        maxDeviation = c.maxDeviation * lengthConversionScale_;

                    double criticalAngle = -1;
                    if (c.criticalAngleSpecified)
                        criticalAngle = c.criticalAngle * angularConversionToDegreesScale_;

                    //Create bestfits
                    int alignmentType = 1; // default
                    if (c.alignment != null && c.alignment.bestfitAlignment != null)
                    {
                        alignmentType = 0;
                        bestfitAlignmentParameters bfap = c.alignment.bestfitAlignment;
                        // An absent enable flag counts as enabled; an explicit false leaves 0.
                        if (!bfap.enableSpecified || bfap.enable == true)
                        {
                            alignmentType = 1;

                            if (bfap.fineTuneSpecified && bfap.fineTune == true)
                                alignmentType |= 2;

                            if (bfap.exhaustiveSpecified && bfap.exhaustive == true)
                                alignmentType |= 4;
                        }
                    }

                    creator.addCorrespondence(maxDeviation, criticalAngle, alignmentType);
                }
            }


            if (model_.alignmentSet != null && model_.alignmentSet.Items != null)
                foreach (alignment a in model_.alignmentSet.Items)
                    createAlignment_(creator, a);


            if (model_.analysisSet != null)
            {
                foreach (analysis a in model_.analysisSet)
                {
                    bool edit = (a.editSpecified && a.edit);

                    if (a is setactiveCSYS)
                    {
                        setactiveCSYS sac = (setactiveCSYS)a;
                        if (sac.featureReference != null)
                        {
                            string csysid = sac.featureReference.featureID;
                            creator.addSetActiveCSYS(sac.id, sac.name, csysid);
                        }
                    }
                    else if (a is usealignment)
                    {
                        usealignment ual = (usealignment)a;
                        if (ual.alignmentReference != null)
                        {
                            string alignid = ual.alignmentReference.alignmentID;
                            creator.addAlignmentRef(ual.id, ual.name, edit, alignid);
                        }
                    }
                    else if (a is comparefeatures)
                    {
                        comparefeatures c = (comparefeatures)a;
                        creator.addCompareFeatures(c.id, c.name, edit, c.targetModel);
                    }
                    else if (a is wallthickness)
                    {
                        wallthickness wt = (wallthickness)a;
                        creator.addWallThickness(wt.id, wt.name, edit, wt.maxThickness * lengthConversionScale_, wt.targetModel, wt.viewId, wt.spectrumId);
                        if (wt.wallthicknessViewReferenceSet != null)
                        {
                            foreach (wallthicknessViewReference wtvr in wt.wallthicknessViewReferenceSet)
                            {
                                string refThicknessSpectrumId = null;
                                string testDeviationSpectrumId = null;
                                string testThicknessSpectrumId = null;
                                string minThicknessSpectrumId = null;
                                if (wtvr.spectrumReference != null)
                                {
                                    foreach (wallThicknessSpectrumReference stref in wtvr.spectrumReference)
                                    {
                                        if (stref.mode == "refThickness")
                                            refThicknessSpectrumId = stref.spectrumId;
                                        else if (stref.mode == "testThickness")
                                            testThicknessSpectrumId = stref.spectrumId;
                                        else if (stref.mode == "testDeviation")
                                            testDeviationSpectrumId = stref.spectrumId;
                                        else if (stref.mode == "minThickness")
                                            minThicknessSpectrumId = stref.spectrumId;
                                    }
                                }
                                creator.addWallThicknessViewReference(wtvr.id, wtvr.viewDataOnly, wtvr.viewMode, refThicknessSpectrumId, testThicknessSpectrumId, testDeviationSpectrumId, minThicknessSpectrumId);
                            }
                        }
                    }
                    else if (a is compare3d)
                    {
                        compare3d c = (compare3d)a;

                        int mode = 0;
                        if (c.comparisonModeSpecified)
                            mode = (int)c.comparisonMode;

                        // Selection mode
                        int selectionMode = 0;
                        if (c.selectionModeSpecified)
                            selectionMode = c.selectionMode;

                        // List of selection ids
                        object[] selections = null;
                        // Selection ids are only passed when a non-zero selection mode is given.
                        if (selectionMode != 0 && c.selectionReference != null)
                        {
                            ArrayList selectionIds = new ArrayList();
                            foreach (selectionReference selectionRef in c.selectionReference)
                                selectionIds.Add(selectionRef.selectionID);
                            selections = selectionIds.ToArray();
                        }

                        // Vector
                        normal vector = c.comparisonVector;
                        double[] vec = vector == null ? null : normalToArray(vector);

                        creator.addCompare3D(c.id, c.name, edit, c.objectName, mode, vec, c.detailSpecified ? c.detail : -1, c.maxDeviation * lengthConversionScale_, c.criticalAngleSpecified ? c.criticalAngle * angularConversionToDegreesScale_ : -1, c.viewId, c.spectrumId, selectionMode, selections);
                    }
                    else if (a is compare2d)
                    {
                        compare2d c = (compare2d)a;
                        creator.addCompare2D(c.id, c.name, edit, c.sectionId, c.maxDeviation * lengthConversionScale_, c.criticalAngleSpecified ? c.criticalAngle * angularConversionToDegreesScale_ : -1, c.viewId, c.spectrumId, c.whiskerScaleSpecified ? c.whiskerScale : 1.0);
                    }
                }
            }

            return validationStatus_;
        }

        public ReadStatus createSpectrums(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";

            if (model_.spectrumSet != null)
            {
                foreach (spectrum s in model_.spectrumSet)
                {
                    int flags = 0;
                    if (s.horizontalSpecified && s.horizontal)
                        flags |= 0x01;
                    if (s.continuousSpecified && s.continuous)
                        flags |= 0x02;
                    if (s.distributionSpecified && s.distribution)
                        flags |= 0x04;

                    creator.addSpectrum(s.id, s.name, s.lowerLimit * lengthConversionScale_, s.lowerZero * lengthConversionScale_, s.upperZero * lengthConversionScale_, s.upperLimit * lengthConversionScale_, s.segmentsSpecified ? s.segments : -1, flags);
                }
            }
            return validationStatus_;
        }

        public ReadStatus createCallouts(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            // Query ids are rebuilt on each call; deviations are added first so their ids are
            // known before callouts and views.
            initializedQueryIDs.Clear();
            addDeviations(creator);
            //Make/fix GDT callouts
            if (model_.querySet != null)
            {
                List<string> unknownCallouts = new List<string>();
                foreach (object query in model_.querySet)
                {
                    try
                    {
                        // Every query is assumed to be a callout; the cast throws for other types,
                        // which the PMIException handler below does not catch.
                        callout c = (callout)query;
                        if (String.IsNullOrEmpty(c.name))
                            c.name = c.id;

                        // A callout whose id was already initialized, for example by a deviation,
                        // is not created again.
                        if (!initializedQueryIDs.Contains(c.id))
                        {
                            bool createFailed = false;
                            switch (c.type)
                            {
                                case calloutTypes.perpendicularity:
                                    createPerpendicularity_(creator, model_, c);
                                    break;
                                case calloutTypes.flatness:
                                    createFlatness_(creator, model_, c);
                                    break;
                                case calloutTypes.cylindricity:
                                    createCylindricity_(creator, model_, c);
                                    break;
                                case calloutTypes.parallelism:
                                    createParallelism_(creator, model_, c);
                                    break;
                                case calloutTypes.angularity:
                                    createAngularity_(creator, model_, c);
                                    break;
                                case calloutTypes.position:
                                    createPosition_(creator, model_, c);
                                    break;
                                case calloutTypes.totalRunout:
                                    createTotalRunout_(creator, model_, c);
                                    break;
                                case calloutTypes.surfaceProfile:
                                    createSurfaceProfile_(creator, model_, c);
                                    break;
                                case calloutTypes.circularRunout:
                                    createCircularRunout_(creator, model_, c);
                                    break;
                                case calloutTypes.circularity:
                                    createCircularity_(creator, model_, c);
                                    break;
                                case calloutTypes.concentricity:
                                    createConcentricity_(creator, model_, c);
                                    break;
                                case calloutTypes.straightness:
                                    createStraightness_(creator, model_, c);
                                    break;
                                // Callout types not supported when creating from an xml file
                                case calloutTypes.symmetry:
                                default:
                                    string calloutName = Syrevex.Shared.Interop.Services.I18n.Value("Unknown Callout %1", c.name);
                                    if (c.type == calloutTypes.lineProfile)
                                        calloutName = c.name;
                                    else if (c.type == calloutTypes.symmetry)
                                        calloutName = c.name;

                                    unknownCallouts.Add(calloutName);
                                    createFailed = true;
                                    break;
                            }
                            // Only created callouts are recorded, so views annotate only queries
                            // that exist in the host.
                            if (!createFailed)
                                initializedQueryIDs.Add(c.id);
                        }
                    }
                    catch (PMIException e)
                    {
                        warningMessage_ = warningMessage_ + e.Message;
                    }
                }
                if (unknownCallouts.Count > 0)
                {
                    string calloutNames = "The following callouts were not imported as they are not currently supported through the CAD Importer:\n";
                    foreach (string name in unknownCallouts)
                    { 
                        calloutNames += "\n" + name;
                    }
                    warningMessage_ = warningMessage_ + calloutNames;
                }
            }

            // Cleared so each query is annotated in at most one view per import.
            utilizedQueryIDs.Clear();
            if (model_.viewSet != null)
            {
                foreach (object vc in model_.viewSet)
                {
                    if (vc is view)
                        createView_(creator, model_, (view)vc);
                }
            }

            return validationStatus_;
        }

        public ReadStatus createSections(IPMICreator creator)
        {
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;

            if (model_.sectionSet != null)
                foreach (section s in model_.sectionSet)
                {
                    if (String.IsNullOrEmpty(s.name))
                        s.name = s.id;

                    object[] selectionIDs = null;
                    if (s.selectionReference != null)
                    {
                        ArrayList selections = new ArrayList();
                        foreach(selectionReference selectionRef in s.selectionReference)
                            selections.Add(selectionRef.selectionID);
                        selectionIDs = selections.ToArray();
                    }

                    double thickness = s.thickness * lengthConversionScale_;
                    double[] origin = s.origin == null ? null : pointToArray(s.origin);
                    double[] normal = s.normal == null ? null : normalToArray(s.normal);
                    string featureID = null;
                    string subName = null;
                    if (s.plane != null)
                    {
                        featureID = s.plane.featureID;
                        subName = s.plane.subName;
                    }

                    creator.createSection(s.id, s.name, origin, normal, featureID, subName, thickness, selectionIDs, s.view);
                }

            return validationStatus_;
        }

        #endregion

        public ReadStatus readXMLFromString(string xmlData, string xsdFile)
        {
            readXMLFromString_(xmlData, xsdFile);
            if (validationStatus_ == ReadStatus.Success)
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(model));
                try
                {
                    // XmlSerializer turns the validated XML into the generated schema classes; any
                    // failure is reported as an XML load failure with the exception text.
                    model_ = (model)serializer.Deserialize(reader_);
                    // Scale factors depend on the units in the loaded model, so they are computed
                    // only after deserialization succeeds.
                    ComputeScale();
                }
                catch (Exception e)
                {
                    validationStatus_ = ReadStatus.XMLLoadFailure;
                    validationErrorMessage_ = e.Message;
                }
                reader_.Close();
            }
            return validationStatus_;
        }

        public ReadStatus readXML(string xmlFile, string xsdFile )
        {
            readXML_(xmlFile,xsdFile);
            if (validationStatus_ == ReadStatus.Success)
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(model));
                try
                {
                    model_ = (model)serializer.Deserialize(reader_);
                    ComputeScale();
                }
                catch (Exception e)
                {
                    validationStatus_ = ReadStatus.XMLLoadFailure;
                    validationErrorMessage_ = e.Message;
                }
                reader_.Close();
            }
            return validationStatus_;
        }
        #endregion
        #region Protected Methods

        protected double distance_(point p1, point p2)
        {
            point v = new point();
            v.x = p2.x - p1.x;
            v.y = p2.y - p1.y;
            v.z = p2.z - p1.z;

            return (double)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
        }

        protected double[] pointToArray(point pt)
        {
            if (pt == null)
                return null;
            double[] p_Array = new double[3];
            p_Array[0] = lengthConversionScale_ * (double)pt.x;
            p_Array[1] = lengthConversionScale_ * (double)pt.y;
            p_Array[2] = lengthConversionScale_ * (double)pt.z;
            return p_Array;
        }

        protected double[] unscaledPointToArray(point pt)
        {
            if (pt == null)
                return null;
            double[] p_Array = new double[3];
            p_Array[0] = pt.x;
            p_Array[1] = pt.y;
            p_Array[2] = pt.z;
            return p_Array;
        }

        protected double[] normalToArray(normal n)
        {
            if (n == null)
                return null;
            double[] n_Array = new double[3];
            n_Array[0] = n.x;
            n_Array[1] = n.y;
            n_Array[2] = n.z;

            return n_Array;
        }

        protected double[] rangeToArray(range r, double scale)
        {
            if (r == null)
                return null;
            double[] r_Array = new double[2];
            r_Array[0] = scale * (double)r.min;
            r_Array[1] = scale * (double)r.max;
            return r_Array;
        }

        protected string getDeviationTypeString_(deviationType dt)
        {
            string val = "none";
            switch (dt)
            {
                case deviationType.x:
                    val = "x";
                    break;
                case deviationType.y:
                    val = "y";
                    break;
                case deviationType.z:
                    val = "z";
                    break;
            }
            return val;
        }

        protected string getMaterialConditionString_(materialCondition mc)
        {
            switch (mc)
            {
                case materialCondition.RFS:
                    return "RFS";
                case materialCondition.MMB:
                    return "MMB";
                case materialCondition.LMB:
                    return "LMB";
                case materialCondition.none:
                    return "none";
                default:
                    return "none";
            }
        }

        protected string getSelectionGeometry_(selectionType sg)
        {
            switch (sg)
            {
                case selectionType.CAD:
                    return "CAD";
                case selectionType.Triangle:
                    return "Triangle";
                case selectionType.Vertex:
                    return "Vertex";
                default:
                    return "none";
            }
        }

        protected bool separate_(grouping g)
        {
            bool separate = false;
            switch (g)
            {
                case grouping.separate:
                    separate = true;
                    break;
                case grouping.simultaneous:
                    separate = false;
                    break;
            }

            return separate;
        }

        /// <summary>
        /// Maps an optional XML bool to -1 when absent, 0 for false and 1 for true; callers compare
        /// == 1, so absent counts as false.
        /// </summary>
        protected int getBoolTriState_(bool value, bool specified)
        {
            if (!specified)
                return -1;

            if (value == false)
                return 0;

            return 1;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given selection.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="s">The <see cref="selection"></see> to create.</param>
        protected void createSelection_(IPMICreator creator, model xmlModel, selection s)
        {
            ArrayList selectionGroupIDs = new ArrayList();
            // Assumes Items is not null; a selection without group references would throw here.
            foreach (selectionGroupReference sgr in s.Items)
                selectionGroupIDs.Add(sgr.selectionGroupID);
            creator.createSelectionFromSelectionGroups(s.id, s.name, selectionGroupIDs.ToArray());
        }

        protected void createCADFaceSelection_(IPMICreator creator, model xmlModel, face f)
        {
            string featureID = "";
            pickMode pm = (f.pickModeSpecified ? f.pickMode : pickMode.single);
            string meshSelection = "single";
            switch (pm)
            {
                case pickMode.adjacent:
                    meshSelection = "adjacent";
                    break;
                case pickMode.all:
                    meshSelection = "all";
                    break;
                case pickMode.single:
                    break;
            }

            bool contactSelection = f.contactSpecified && f.contact;

            if (f.Item is selection)
                featureID = ((selection)f.Item).id;
            else if (f.Item1 is selectionReference)
                featureID = ((selectionReference)f.Item1).selectionID;

            creator.clearPickPoints();
            if (f.pickPointSet != null)
                for (int i = 0; i < f.pickPointSet.Length; ++i)
                {
                    pickPoint pt = f.pickPointSet[i];
                    creator.addPickPoint(pt.x * lengthConversionScale_, pt.y * lengthConversionScale_, pt.z * lengthConversionScale_, pt.rSpecified ? pt.r * lengthConversionScale_ : -1);
                }


            creator.createSelectionFromCADFace(f.id, f.name, meshSelection, contactSelection, featureID);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given locationSet.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="ls">The <see cref="locationSet"></see> to create.</param>
        protected void createLocationSet_(IPMICreator creator, model xmlModel, locationSet ls)
        {
            creator.createLocationSet(ls.id);
            foreach (location l in ls.Items)
            {
                ArrayList normal = new ArrayList();
                if (l.normal != null)
                {
                    normal.Add(l.normal.x);
                    normal.Add(l.normal.y);
                    normal.Add(l.normal.z);
                }
                else
                {
                    normal.Add(0.0);
                    normal.Add(0.0);
                    normal.Add(0.0);
                }

                ArrayList position = new ArrayList();
                if (l.position != null)
                {
                    position.Add(l.position.x);
                    position.Add(l.position.y);
                    position.Add(l.position.z);
                }
                else
                {
                    position.Add(0.0);
                    position.Add(0.0);
                    position.Add(0.0);
                }

                creator.createLocation(ls.id, l.id, normal.ToArray(), position.ToArray());
            }
        }

        protected void createSelectionGroup_(IPMICreator creator, model xmlModel, selectionGroup sg)
        {
            // References and pick points are collected in the creator, so they are cleared before
            // and after to keep one group from leaking into the next.
            creator.clearFeatureReferences();
            creator.clearPickPoints();

            if (sg.featureReference != null)
                for (int i = 0; i < sg.featureReference.Length; ++i)
                {
                    featureReference fr = sg.featureReference[i];
                    creator.addFeatureReference(fr.featureID);
                }

            if (sg.pickPointSet != null)
                for (int i = 0; i < sg.pickPointSet.Length; ++i)
                {
                    pickPoint pt = sg.pickPointSet[i];
                    creator.addPickPoint(pt.x * lengthConversionScale_, pt.y * lengthConversionScale_, pt.z * lengthConversionScale_, pt.rSpecified ? pt.r * lengthConversionScale_ : -1);
                }

            // Without a selection type the group defaults to CAD geometry.
            creator.createSelectionGroup(sg.id, sg.selectionTypeSpecified ? getSelectionGeometry_(sg.selectionType) : "CAD", sg.partialFaceSelectionSpecified ? sg.partialFaceSelection : false);

            creator.clearPickPoints();
            creator.clearFeatureReferences();
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the selection held by the given feature.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="f">The <see cref="feature"></see> to create.</param>
        protected void createFeatureSelection_(IPMICreator creator, model xmlModel, feature f)
        {
            if (f.Item is selection)
            {
                selection s = (selection)f.Item;
                ArrayList selectionGroupIDs = new ArrayList();

                if (s.Items != null)
                    for (int i = 0; i < s.Items.Length; ++i)
                        selectionGroupIDs.Add(s.Items[i].selectionGroupID);

                creator.createSelection(s.id, s.name, selectionGroupIDs.ToArray());
            }
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given CAD feature (faces, edges).</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="f">The <see cref="feature"></see> to create.</param>
        protected void createCADFeature_(IPMICreator creator, model xmlModel, feature f)
        {
            bool implicitField = true;

            if (f is face)
            {
                face ft = (face)f;

                // A face or edge with no pick points creates nothing, yet createFeature_ still
                // reports it as created.
                if (ft.pickPointSet == null)
                    return;

                pickMode pm = (ft.pickModeSpecified ? ft.pickMode : pickMode.single);
                string meshSelection = "single";
                switch (pm)
                {
                    case pickMode.adjacent:
                        meshSelection = "adjacent";
                        break;
                    case pickMode.all:
                        meshSelection = "all";
                        break;
                    case pickMode.single:
                        break;
                }

                bool contactSelection = ft.contactSpecified && ft.contact;

                creator.createFeatureFromCADFace(f.id, f.name, implicitField, meshSelection, contactSelection);
            }
            else if (f is edge)
            {
                edge et = (edge)f;

                if (et.pickPointSet == null)
                    return;

                creator.createFeatureFromCADEdge(f.id, f.name, implicitField);
            }
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given cylinder.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="c">The <see cref="cylinder"></see> to create.</param>
        protected void createCylinder_(IPMICreator creator, model xmlModel, cylinder c)
        {
            bool implicitField = true;

            // The XML flag is inverted: implicit="true" in the file gives implicitField false.
            if (c.implicitSpecified == true)
                implicitField = !c.@implicit;

            creator.createCylinder(c.id, c.name, pointToArray(c.center), normalToArray(c.zAxis), normalToArray(c.xAxis), (double)c.radius * lengthConversionScale_, rangeToArray(c.angularRange, angularConversionToRadiansScale_), rangeToArray(c.heightRange, lengthConversionScale_), c.solid, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given plane.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="p">The <see cref="plane"></see> to create.</param>
        protected void createPlane_(IPMICreator creator, model xmlModel, plane p)
        {
            bool implicitField = true;

            if (p.implicitSpecified == true)
                implicitField = !p.@implicit;

            creator.createPlane(p.id, p.name, pointToArray(p.origin), normalToArray(p.normal), normalToArray(p.uDir), rangeToArray(p.uRange, lengthConversionScale_), rangeToArray(p.vRange, lengthConversionScale_), implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given torus.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="t">The <see cref="torus"></see> to create.</param>
        protected void createTorus_(IPMICreator creator, model xmlModel, torus t)
        {
            bool implicitField = true;

            if (t.implicitSpecified == true)
                implicitField = !t.@implicit;

            bool lemonSpecified = (t.lemonSpecified && t.lemon);
            bool solidSpecified = !t.solidSpecified || t.solid;

            creator.createTorus(t.id, t.name, pointToArray(t.center), normalToArray(t.zAxis), normalToArray(t.xAxis), t.centerRadius * lengthConversionScale_, t.profileRadius * lengthConversionScale_, lemonSpecified, solidSpecified, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given cone.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="c">The <see cref="cone"></see> to create.</param>
        protected void createCone_(IPMICreator creator, model xmlModel, cone c)
        {
            bool implicitField = true;

            if (c.implicitSpecified == true)
                implicitField = !c.@implicit;

            // Without a height range, the height runs from 0 to the distance between centerTo and
            // centerFrom, e.g. 0 to 5 for points 5 apart.
            range heightRange;
            if (c.heightRange != null)
                heightRange = c.heightRange;
            else
            {
                heightRange = new range();
                heightRange.min = 0.0;
                heightRange.max = distance_(c.centerTo, c.centerFrom);
            }
            creator.createCone(c.id, c.name, pointToArray(c.apex), normalToArray(c.xAxis), normalToArray(c.zAxis), (double)c.halfAngle * angularConversionToRadiansScale_, rangeToArray(c.angularRange, angularConversionToRadiansScale_), rangeToArray(heightRange, lengthConversionScale_), c.solid, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given sphere.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="s">The <see cref="sphere"></see> to create.</param>
        protected void createSphere_(IPMICreator creator, model xmlModel, sphere s)
        {
            bool implicitField = true;

            if (s.implicitSpecified == true)
                implicitField = !s.@implicit;

            // Longitude and latitude ranges are converted to radians like other angular ranges.
            creator.createSphere(s.id, s.name, pointToArray(s.center), normalToArray(s.xAxis), normalToArray(s.zAxis), (double)s.radius * lengthConversionScale_, rangeToArray(s.longitudeRange, angularConversionToRadiansScale_), rangeToArray(s.latitudeRange, angularConversionToRadiansScale_), implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given parallelPlanes.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="p">The <see cref="parallelPlanes"></see> to create.</param>
        protected void createParallelPlanes_(IPMICreator creator, model xmlModel, parallelPlanes p)
        {
            bool implicitField = true;

            if (p.implicitSpecified == true)
                implicitField = !p.@implicit;

            creator.createParallelPlanes(p.id, p.name, pointToArray(p.origin), normalToArray(p.normal), normalToArray(p.uDir), p.width * lengthConversionScale_, rangeToArray(p.uRange, lengthConversionScale_), rangeToArray(p.vRange, lengthConversionScale_), implicitField);
        }

        protected void createTargetPoint_(IPMICreator creator, model xmlModel, targetPoint p)
        {
            string surfaceID = "";

            if (p.Item is selection)
                surfaceID = ((selection)p.Item).id;
            else if (p.Item is selectionReference)
                surfaceID = ((selectionReference)p.Item).selectionID;

            creator.createTargetPoint(p.id, p.name, pointToArray(p.position), normalToArray(p.contactDirection), (double)p.radius * lengthConversionScale_, surfaceID);
        }

        protected void createCoordinateSystem_(IPMICreator creator, model xmlModel, coordinateSystem cs)
        {
            creator.createCoordinateSystem(
                cs.id,
                cs.name,
                cs.origin != null ? pointToArray(cs.origin) : null,
                cs.xAxis != null ? normalToArray(cs.xAxis) : null,
                cs.yAxis != null ? normalToArray(cs.yAxis) : null,
                cs.zAxis != null ? normalToArray(cs.zAxis) : null,
                cs.originFeatureReference != null ? cs.originFeatureReference.featureID : null,
                cs.originFeatureReference != null ? cs.originFeatureReference.subName : null,
                cs.xAxisFeatureReference != null ? cs.xAxisFeatureReference.featureID : null,
                cs.xAxisFeatureReference != null ? cs.xAxisFeatureReference.subName : null,
                cs.yAxisFeatureReference != null ? cs.yAxisFeatureReference.featureID : null,
                cs.yAxisFeatureReference != null ? cs.yAxisFeatureReference.subName : null,
                cs.zAxisFeatureReference != null ? cs.zAxisFeatureReference.featureID : null,
                cs.zAxisFeatureReference != null ? cs.zAxisFeatureReference.subName : null
                );
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given constructed Feature (sub features and constructed features).</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="f">The <see cref="feature"></see> to create.</param>
        protected bool createConstructedFeature_(IPMICreator creator, model xmlModel, feature f)
        {
            bool implicitField = true;

            // implicitField is read through reflection on non-public fields; every feature type
            // reaching here must declare both implicitFieldSpecified and implicitField, or fi is
            // null and this throws.
            var fType = f.GetType();
            FieldInfo fi = fType.GetField("implicitFieldSpecified", BindingFlags.NonPublic | BindingFlags.Instance);
            if ((bool)fi.GetValue(f))
            {
                FieldInfo fInfo = fType.GetField("implicitField", BindingFlags.NonPublic | BindingFlags.Instance);
                implicitField = !(bool)fInfo.GetValue(f);
            }

            bool created = false;
            if (f.Item1 is subFeature)
            {
                subFeature inFeature = (subFeature)f.Item1;
                string subName = inFeature.subName;

                if (inFeature.Item is feature)
                {
                    feature internalFeature = inFeature.Item as feature;
                    var internalType = internalFeature.GetType();

                    FieldInfo infInfo = internalType.GetField("implicitFieldSpecified", BindingFlags.NonPublic | BindingFlags.Instance);
                    // A feature nested inside another is forced to implicit so it does not appear
                    // as a standalone feature.
                    infInfo.SetValue(internalFeature, true);

                    FieldInfo ifInfo = internalType.GetField("implicitField", BindingFlags.NonPublic | BindingFlags.Instance);
                    ifInfo.SetValue(internalFeature, true);

                    created = createFeature_(creator, xmlModel, internalFeature);
                    if (created)
                    {
                        string featureId = internalFeature.id;
                        creator.createSubFeature(f.id, f.name, featureId, subName, implicitField);
                    }
                }
                else if (inFeature.Item is string)
                {
                    string featureId = inFeature.Item as string;
                    if (createdFeatureIds.Contains(featureId))
                    {
                        creator.createSubFeature(f.id, f.name, featureId, subName, implicitField);
                        created = true;
                    }
                }
            }
            else if (f.Item1 is constructedFeature)
            {
                constructedFeature z = (constructedFeature)f.Item1;
                created = true;
                var constructionParameterIdStrings = z.constructionParameter.Where(p => p.Item is string).Select(p => p.Item as string);
                var constructionParameterFeatures = z.constructionParameter.Where(p => p.Item is feature).Select(p => p.Item as feature);

                bool parametersCreated = true;
                // Parameters named by id must already exist; otherwise the feature is retried
                // after other features are created.
                foreach (var id in constructionParameterIdStrings)
                {
                    if (!createdFeatureIds.Contains(id))
                    {
                        parametersCreated = false;
                        break;
                    }
                }
                if (!parametersCreated)
                {
                    created = false;
                    return false;
                }

                foreach (var parameterFeature in constructionParameterFeatures)
                {
                    var parameterType = parameterFeature.GetType();
                    FieldInfo iffsInfo = parameterType.GetField("implicitFieldSpecified", BindingFlags.NonPublic | BindingFlags.Instance);
                    iffsInfo.SetValue(parameterFeature, true);

                    FieldInfo ifieldInfo = parameterType.GetField("implicitField", BindingFlags.NonPublic | BindingFlags.Instance);
                    ifieldInfo.SetValue(parameterFeature, true);

                    // Nested parameter features are created first; a failure also defers the
                    // constructed feature.
                    parametersCreated = parametersCreated && createFeature_(creator, xmlModel, parameterFeature);
                    if (!parametersCreated)
                        break;
                }
                if (!parametersCreated)
                {
                    created = false;
                    return false;
                }

                string[] parameterNames = new string[z.constructionParameter.Length];
                object[] parameters = new object[z.constructionParameter.Length];
                for (int i = 0; i < z.constructionParameter.Length; ++i)
                {
                    constructedFeatureParameter parameter = z.constructionParameter[i];

                    parameterNames[i] = parameter.name;
                    if (parameter.Item != null)
                    {
                        if (parameter.Item is feature)
                            parameters[i] = (parameter.Item as feature).id;
                        else if (parameter.Item is string)
                            parameters[i] = parameter.Item;
                        else if (parameter.Item is point)
                            parameters[i] = pointToArray(parameter.Item as point);
                        else if (parameter.Item is normal)
                            parameters[i] = normalToArray(parameter.Item as normal);
                    }
                    else
                    {
                        // Plain value parameters become an int when they parse as one, else a
                        // double; otherwise the slot stays null. Numeric values are not
                        // unit-converted.
                        int intParam;
                        if (int.TryParse(parameter.value, out intParam))
                        {
                            parameters[i] = intParam;
                        }
                        else
                        {
                            double doubleParam;
                            if (double.TryParse(parameter.value, out doubleParam))
                            {
                                parameters[i] = doubleParam;
                            }
                        }
                    }
                }

                creator.createConstructedFeature(f.id, f.name, z.constructionType, parameterNames, parameters, implicitField);
            }

            return created;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given point.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="p">The <see cref="pointFeature"></see> to create.</param>
        protected void createPoint_(IPMICreator creator, model xmlModel, pointFeature p)
        {
            bool implicitField = true;

            if (p.implicitSpecified == true)
                implicitField = !p.@implicit;

            creator.createPoint(p.id, p.name, pointToArray(p.position), implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given circle.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="c">The <see cref="circle"></see> to create.</param>
        protected void createCircle_(IPMICreator creator, model xmlModel, circle c)
        {
            bool implicitField = true;

            if (c.implicitSpecified == true)
                implicitField = !c.@implicit;

            creator.createCircle(c.id, c.name, pointToArray(c.center), normalToArray(c.normal), (double)c.radius * lengthConversionScale_, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given ovalSlot.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="o">The <see cref="ovalSlot"></see> to create.</param>
        protected void createOvalSlot_(IPMICreator creator, model xmlModel, ovalSlot o)
        {
            bool implicitField = true;

            if (o.implicitSpecified == true)
                implicitField = !o.@implicit;

            creator.createOvalSlot(o.id, o.name, pointToArray(o.center), normalToArray(o.xAxis), normalToArray(o.yAxis), (double)o.width * lengthConversionScale_, (double)o.length * lengthConversionScale_, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given rectangularSlot.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="r">The <see cref="rectangularSlot"></see> to create.</param>
        protected void createRectangularSlot_(IPMICreator creator, model xmlModel, rectangularSlot r)
        {
            bool implicitField = true;

            if (r.implicitSpecified == true)
                implicitField = !r.@implicit;

            creator.createRectangularSlot(r.id, r.name, pointToArray(r.center), normalToArray(r.xAxis), normalToArray(r.yAxis), (double)r.width * lengthConversionScale_, (double)r.length * lengthConversionScale_, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given roundedSlot.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="r">The <see cref="roundedSlot"></see> to create.</param>
        protected void createRoundedSlot_(IPMICreator creator, model xmlModel, roundedSlot r)
        {
            bool implicitField = true;

            if (r.implicitSpecified == true)
                implicitField = !r.@implicit;

            creator.createRoundedSlot(r.id, r.name, pointToArray(r.center), normalToArray(r.xAxis), normalToArray(r.yAxis), (double)r.width * lengthConversionScale_, (double)r.length * lengthConversionScale_, (double)r.radius * lengthConversionScale_, implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given line.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="l">The <see cref="line"></see> to create.</param>
        protected void createLine_(IPMICreator creator, model xmlModel, line l)
        {
            bool implicitField = true;

            if (l.implicitSpecified == true)
                implicitField = !l.@implicit;

            creator.createLine(l.id, l.name, pointToArray(l.start), pointToArray(l.end), rangeToArray(l.range, 1), implicitField);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given dimension.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the feature.</param>
        /// <param name="d">The <see cref="dimension"></see> to create.</param>
        protected void createDimension_(IPMICreator creator, model xmlModel, dimension d)
        {
            double nominal = 0.0;
            double lower = 0.0;
            double upper = 0.0;
            if (d.nominalSpecified)
                nominal = d.nominal;

            if (d.plusMinusTolerance != null)
            {
                // Plus/minus is relative to the nominal, e.g. nominal 10 with -0.1/+0.2 gives
                // limits 9.9 and 10.2; an interval gives absolute limits.
                lower = nominal - d.plusMinusTolerance.deltaMinus;
                upper = nominal + d.plusMinusTolerance.deltaPlus;
            }
            else if (d.interval != null)
            {
                lower = d.interval.lower;
                upper = d.interval.higher;
            }

            double lengthTolerance = Math.Abs(upper - lower) * lengthConversionScale_;
            double center = 0.5 * (upper + lower);
            double lengthNominal = (d.nominalSpecified ? d.nominal : center) * lengthConversionScale_;
            // Upper tolerance relative to nominal: with limits 9.9 and 10.2 mm and nominal 10,
            // this is 0.0002 m.
            double lengthUpperTol = Math.Max(upper, lower) * lengthConversionScale_ - lengthNominal;
            int numDecimals = 1;
            int angularAccuracy = 0;
            bool lengthStandardDeviation = true;
            bool diameter = d.diameterSpecified ? d.diameter : false;
            string forceDiameter = diameter ? "diameter" : "square";

            if (d.featureGroupReference != null)
            {
                featureGroup fg = findFeatureGroup(d.featureGroupReference.featureGroupID);

                if (d.type == dimensionType.Distance)
                {
                    if (fg == null || fg.Items.Length != 2)
                    {
                        validationStatus_ = ReadStatus.ValidationFailure;
                        validationErrorMessage_ += "Invalid featureGroup for distance dimension '" + d.id + "': featureGroup must have exactly two feature references. \r\n";
                        return;
                    }

                    // Handle bug in MA xml export
                    string[] featureIDS = new string[2];

                    int fgItemIndex = 0;
                    foreach (Object fgItem in fg.Items)
                    {
                        if (!(fgItem is featureReference))
                        {
                            validationStatus_ = ReadStatus.ValidationFailure;
                            validationErrorMessage_ += "Invalid featureGroup for distance dimension '" + d.id + "': featureGroup must have exactly two featureReferences. \r\n";
                            return;
                        }
                        featureIDS[fgItemIndex] = ((featureReference)fgItem).featureID;
                        fgItemIndex++;
                    }

                    creator.createDistanceBetweenLimit(d.id, d.id, featureIDS[0], featureIDS[1], lower * lengthConversionScale_, upper * lengthConversionScale_, nominal * lengthConversionScale_);
                    // An extra dimension is created only when both references name the same
                    // feature.
                    if (featureIDS[0] == featureIDS[1])
                        creator.createDimension(d.id, d.id, featureIDS, lengthTolerance, lengthNominal, lengthUpperTol, forceDiameter, numDecimals, angularAccuracy, lengthStandardDeviation);
                }
                else if (d.type == dimensionType.Diameter)
                {
                    if (fg == null || fg.Items.Length != 1 || !(fg.Items[0] is featureReference))
                    {
                        validationStatus_ = ReadStatus.ValidationFailure;
                        validationErrorMessage_ += "Invalid featureGroup for diameter dimension '" + d.id + "': featureGroup must have exactly one feature references. \r\n";
                        return;
                    }

                    featureReference fr = (featureReference)fg.Items[0];

                    creator.createDiameterLimit(d.id, d.id, fr.featureID, lower * lengthConversionScale_, upper * lengthConversionScale_, nominal * lengthConversionScale_, false);
                    string[] strArray = new string[1];

                    strArray[0] = fr.featureID;
                    creator.createDimension(d.id, d.id, strArray, lengthTolerance, lengthNominal, lengthUpperTol, forceDiameter, numDecimals, angularAccuracy, lengthStandardDeviation);
                }
            }
        }

        /// <summary>Returns a featureGroup specified by the given id.</summary>
        /// <param name="id">String name of the desired featureGroup.</param>
        /// <returns>The selected featureGroup.</returns>
        protected featureGroup findFeatureGroup(string id)
        {
            // Assumes featureGroupSet is present; a model without groups throws here.
            foreach (featureGroup fg in model_.featureGroupSet)
                if (fg.id == id)
                    return fg;
            return null;
        }

        /// <summary>Returns a dimension specified by the given id.</summary>
        /// <param name="id">String name of the desired dimension.</param>
        /// <returns>The selected dimension.</returns>
        protected dimension findDimension(string id)
        {
            foreach (dimension d in model_.dimensionSet)
                if (d.id == id)
                    return d;

            return null;
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given measuredPointSet.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the measuredPointSet.</param>
        /// <param name="mps">The <see cref="measuredPointSet"></see> to create.</param>
        protected void createMeasuredPointSet_(IPMICreator creator, model xmlModel, measuredPointSet mps)
        {
            List<string> locationIDs = new List<string>();
            foreach (locationReference r in mps.locations.Items)
                locationIDs.Add(r.locationID);
            creator.createMeasuredPointSet(mps.datumReferenceFrame.datumReferenceFrameID, mps.tolerance, mps.deviationSpecified ? getDeviationTypeString_(mps.deviation) : "none", locationIDs.ToArray());
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given datumReferenceFrame.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the datumReferenceFrame.</param>
        /// <param name="drf">The <see cref="datumReferenceFrame"></see> to create.</param>
        protected void createDatumReferenceFrame_(IPMICreator creator, model xmlModel, datumReferenceFrame drf)
        {
            try
            {
                List<datumReference> datumReferences = new List<datumReference>();
                foreach (object o in drf.Items)
                    if (o is datumReference)
                        datumReferences.Add((datumReference)o);

                int length = datumReferences.Count;
                string[] datumReferenceFrames = new string[length];
                string[] datumMaterialModifiers = new string[length];
                int i = 0;

                foreach (datumReference dr in datumReferences)
                {
                    string featureGroupID = dr.featureGroupReference.featureGroupID;
                    featureGroup fg = findFeatureGroup(featureGroupID);
                    if (fg != null)
                    {
                        string label = fg.label;
                        // Labels may still carry a dash at either end here; one dash is removed
                        // from each end.
                        if (label.EndsWith("-"))
                            label = label.Substring(0, label.Length - 1);
                        if (label.StartsWith("-"))
                            label = label.Substring(1);

                        datumReferenceFrames[i] = label;
                    }
                    else
                        datumReferenceFrames[i] = featureGroupID;
                    datumMaterialModifiers[i] = getMaterialConditionString_(dr.materialCondition);
                    i++;
                }
                creator.createDatumReferenceFrame(drf.id, length, datumReferenceFrames, datumMaterialModifiers);
            }
            catch (PMIException e)
            {
                warningMessage_ += e.Message + " at DRF '" + drf.id + "'\n";
            }
        }

        /// <summary>Returns the feature IDs referenced by the featureGroup of the given callout.</summary>
        /// <param name="c"></param>
        /// <returns>The callout featureGroup.</returns>
        protected string[] getCalloutFeature_(callout c)
        {
            string id = "";
            string groupId = "";
            string[] fids = null;
            // Only the first feature group reference is used; a missing group or any non-feature
            // item throws, so the callout is skipped with a warning.
            foreach (object o in c.Items)
                if (o is featureGroupReference)
                {
                    groupId = ((featureGroupReference)o).featureGroupID;
                    featureGroup fg = findFeatureGroup(groupId);
                    if (fg == null || fg.Items == null || fg.Items.Length == 0)
                        break;
                    fids = new String[fg.Items.Length];
                    for (int i = 0; i < fg.Items.Length; i++)
                    {
                        if (fg.Items[i] is featureReference)
                        {
                            id = ((featureReference)fg.Items[i]).featureID;
                            fids[i] = id;
                        }
                        else
                        {
                            //Flag that the test failed
                            fids = null;
                            break;
                        }
                    }
                    break;
                }

            if (fids == null)
            {
                string nonFeaturePrefix = "Invalid featureGroup for callout '" + c.id + "': featureGroup '" + groupId + "' must have only feature references. \r\n";
                throw new PMIException(nonFeaturePrefix);
            }

            return fids;
        }

        protected grouping getCalloutGrouping_(callout c)
        {
            grouping gr = grouping.separate;
            foreach (object o in c.Items)
                if (o is grouping)
                {
                    gr = (grouping)o;
                    break;
                }
            return gr;
        }

        protected typelessFeatureControlFrame getCalloutFirstFCF_(callout c)
        {
            foreach (object o in c.Items)
                if (o is typelessFeatureControlFrame)
                    return (typelessFeatureControlFrame)o;
            return null;
        }

        protected toleranceBox getCalloutToleranceBox_(typelessFeatureControlFrame fcf)
        {
            foreach (object o in fcf.Items)
                if (o is toleranceBox)
                    return (toleranceBox)o;
            return null;
        }

        protected bool getCalloutUseCurrentAlignment_(typelessFeatureControlFrame fcf)
        {
            foreach (object o in fcf.Items)
                if (o is bool)
                {
                    bool useCurrentAlignment = (bool)o;
                    return useCurrentAlignment;
                }
            return false;
        }


        protected int getCalloutPerfectForm_(callout c)
        {
            int perfectForm = -1;
            for (int i = 0; i < c.Items.Length; ++i)
            {
                // Items and ItemsElementName are parallel arrays, so the element name at i
                // identifies the item at i.
                string s = c.ItemsElementName[i].ToString();
                if (s == "perfectForm")
                    perfectForm = (int)c.Items[i];
            }
            return perfectForm;
        }

        protected int getCalloutPointDistribution_(callout c)
        {
            int pointDistribution = -1;
            for (int i = 0; i < c.Items.Length; ++i)
            {
                string s = c.ItemsElementName[i].ToString();
                if (s == "pointDistribution")
                    pointDistribution = (int)c.Items[i];
            }
            return pointDistribution;
        }

        protected string getCalloutDimensionReference_(callout c)
        {
            for (int i = 0; i < c.Items.Length; ++i)
            {
                String id;
                string s = c.ItemsElementName[i].ToString();
                if (s == "dimensionReference")
                {
                    dimensionReference dr = (dimensionReference)c.Items[i];
                    id = dr.dimensionID;
                    return id;
                }
            }
            return "";
        }

        protected string getCalloutDRFReference_(typelessFeatureControlFrame fcf)
        {
            for (int i = 0; i < fcf.Items.Length; ++i)
            {
                if (fcf.Items[i] is datumReferenceFrameReference)
                {
                    string id = ((datumReferenceFrameReference)fcf.Items[i]).datumReferenceFrameID;
                    return id;
                }
            }
            return "";
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given perpendicularity callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createPerpendicularity_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;
            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            creator.createPerpendicularity(c.id, c.name, features, getMaterialConditionString_(tBox.materialCondition), drf, getBoolTriState_(tBox.tangentPlane, tBox.tangentPlaneSpecified) == 1, separate_(grouping), zone * lengthConversionScale_, "none", perfectForm, pointDistribution,
                false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given flatness callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createFlatness_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            creator.createFlatness(c.id, c.name, features, separate_(grouping), zone * lengthConversionScale_, 0.0, 0.0, perfectForm, pointDistribution,
                false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given cylindricity callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createCylindricity_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            creator.createCylindricity(c.id, c.name, features, separate_(grouping), zone * lengthConversionScale_, perfectForm, pointDistribution,
                false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given parallelism callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createParallelism_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;
            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            creator.createParallelism(c.id, c.name, features, getMaterialConditionString_(tBox.materialCondition), drf, getBoolTriState_(tBox.tangentPlane, tBox.tangentPlaneSpecified) == 1, separate_(grouping), zone * lengthConversionScale_, "none", perfectForm, pointDistribution,
                false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given angularity callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createAngularity_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;
            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            creator.createAngularity(c.id, c.name, features, getMaterialConditionString_(tBox.materialCondition), drf, getBoolTriState_(tBox.tangentPlane, tBox.tangentPlaneSpecified) == 1, separate_(grouping), zone * lengthConversionScale_, "square", perfectForm, pointDistribution,
                false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given position callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createPosition_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);
            string dimRef = getCalloutDimensionReference_(c);
            bool diameter = tBox.diameterSpecified ? tBox.diameter : false;

            creator.createPosition(c.id, c.name, features, getMaterialConditionString_(tBox.materialCondition), drf,
                separate_(grouping), zone * lengthConversionScale_, diameter ? "diameter" : "square", perfectForm, pointDistribution,
                getCalloutUseCurrentAlignment_(fcf), dimRef);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given total runout callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createTotalRunout_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            creator.createTotalRunout(c.id, c.name, features, drf, getBoolTriState_(tBox.tangentPlane, tBox.tangentPlaneSpecified) == 1, separate_(grouping), zone * lengthConversionScale_, perfectForm, pointDistribution,
                false);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given surface profile callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createSurfaceProfile_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;
            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            // Without an explicit outer tolerance the zone is split evenly, e.g. a 0.4 zone gives
            // 0.2 outside.
            double outerTolerance = zone / 2;
            if (tBox.tolerance.outerToleranceSpecified)
                outerTolerance = tBox.tolerance.outerTolerance;

            creator.createSurfaceProfile(c.id, c.name, features, drf, separate_(grouping), zone * lengthConversionScale_, perfectForm, pointDistribution, getCalloutUseCurrentAlignment_(fcf), outerTolerance * lengthConversionScale_);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given circular runout callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createCircularRunout_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            creator.createCircularRunout(c.id, c.name, features, drf, getBoolTriState_(tBox.tangentPlane, tBox.tangentPlaneSpecified) == 1, separate_(grouping), zone * lengthConversionScale_, perfectForm, pointDistribution,
                false);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given circularity callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createCircularity_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);

            creator.createCircularity(c.id, c.name, features, separate_(grouping), zone * lengthConversionScale_, perfectForm, pointDistribution,
                false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given concentricity callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createConcentricity_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            string drf = getCalloutDRFReference_(fcf);

            bool eitherFeatureToleranced = getBoolTriState_(tBox.tangentPlane, tBox.tangentPlaneSpecified) == 1;
            bool separate = separate_(grouping);

            creator.createConcentricity(c.id, c.name, features, drf, eitherFeatureToleranced, separate, zone * lengthConversionScale_, perfectForm, pointDistribution,
                false);
        }

        /// <summary>Calls the appropriate functions on the given <see cref="IPMICreator"></see> to create the given straightness callout.</summary>
        /// <param name="creator">An <see cref="IPMICreator"></see> used to create the objects in the <see cref="Syrevex"></see> tree.</param>
        /// <param name="xmlModel">The <see cref="model"></see> root of the xml document containing the callout.</param>
        /// <param name="c">The <see cref="callout"></see> to create.</param>
        protected void createStraightness_(IPMICreator creator, model xmlModel, callout c)
        {
            typelessFeatureControlFrame fcf = getCalloutFirstFCF_(c);
            toleranceBox tBox = getCalloutToleranceBox_(fcf);
            string[] features = getCalloutFeature_(c);
            grouping grouping = getCalloutGrouping_(c);
            double zone = tBox.tolerance.width;

            int perfectForm = getCalloutPerfectForm_(c);
            int pointDistribution = getCalloutPointDistribution_(c);
            creator.createStraightness(c.id, c.name, features, separate_(grouping), zone * lengthConversionScale_, perfectForm, pointDistribution,
                                       false, getBoolTriState_(tBox.statisticalTolerance, tBox.statisticalToleranceSpecified) == 1);
        }

        private void createAlignment_(IPMICreator creator, alignment al)
        {
            double tolerance = -1;
            int flags = 1;
            object[] workingTolerances = null;

            alignmentType alignmentType = al.typeSpecified ? al.type : alignmentType.feature;
            // A feature alignment with pairs becomes RPS when RPS parameters are present.
            if (alignmentType == alignmentType.feature && al.alignmentPair != null && al.alignmentPair.Length > 0)
            {
                if (al.rpsAlignment != null)
                    alignmentType = alignmentType.rps;
                else
                    alignmentType = alignmentType.feature;
            }

            // Feature alignment specific
            //////////////////////////////
            if (al.bestfitAlignment != null)
            {
                bestfitAlignmentParameters bfap = al.bestfitAlignment;

                // Same bit layout as in correspondence: 1 enable, 2 fine tune, 4 exhaustive; 8
                // marks edit.
                flags = 0;
                if (!bfap.enableSpecified || bfap.enable == true)
                    flags |= 1;

                if (bfap.fineTuneSpecified && bfap.fineTune == true)
                    flags |= 2;

                if (bfap.exhaustiveSpecified && bfap.exhaustive == true)
                    flags |= 4;

                if (bfap.toleranceSpecified)
                    tolerance = bfap.tolerance * lengthConversionScale_;

                if (bfap.selectionReference != null)
                {
                    ArrayList selections = new ArrayList();
                    foreach (selectionReference selectionRef in bfap.selectionReference)
                        selections.Add(selectionRef.selectionID);
                    workingTolerances = selections.ToArray();
                }
            }

            if (al.editSpecified && al.edit == true)
                flags |= 8;

            // A csys alignment overrides all other flags with 16.
            if (alignmentType == alignmentType.csys)
                flags = 16;

            string csysID = null;
            string csysName = null;
            if (al.createCSYS != null)
            {
                csysID = al.createCSYS.id;
                csysName = al.createCSYS.name;
            }

            creator.startAlignmentDef(al.id, al.name, flags, tolerance, workingTolerances, csysID, csysName);

            // RPS alignment specific
            //////////////////////////////

            if (alignmentType == alignmentType.rps)
            {
                int iterations = al.rpsAlignment != null ? al.rpsAlignment.iterations : -1;
                creator.setRPSAlignmentDef(iterations);
            }

            // Feature pair, CSYS specific
            //////////////////////////////

            if (al.alignmentPair != null)
            {
                if (alignmentType == alignmentType.rps || alignmentType == alignmentType.feature ||
                    alignmentType == alignmentType.csys)
                {
                    foreach (alignmentPair ap in al.alignmentPair)
                    {
                        if (ap.featureReference != null)
                        {
                            double distTol = ap.distanceToleranceSpecified ? ap.distanceTolerance * lengthConversionScale_ : -1;
                            double angleTol = ap.angleToleranceSpecified ? ap.angleTolerance * angularConversionToRadiansScale_ : -1;
                            double weight = ap.weightSpecified ? ap.weight : -1;
                            string f1id = ap.featureReference.featureID;
                            string f1subName = ap.featureReference.subName;
                            string f2id = null;
                            string f2subName = null;
                            string f2name = null;
                            if (ap.testFeatureReference != null)
                            {
                                f2id = ap.testFeatureReference.featureID;
                                f2subName = ap.testFeatureReference.subName;
                            }
                            // When both test references are given, the test name's subName
                            // replaces the reference's.
                            if (ap.testFeatureName != null)
                            {
                                f2name = ap.testFeatureName.name;
                                f2subName = ap.testFeatureName.subName;
                            }

                            creator.addAlignmentPairDef(f1id, f1subName, f2id, f2name, f2subName, weight, distTol, angleTol);
                        }
                    }
                }
            }
        }

        protected void createView_(IPMICreator creator, model xmlModel, view v)
        {
            Dictionary<string, List<queryAnnotation>> queryAnnotations = new Dictionary<string, List<queryAnnotation>>();
            annotationSet viewAnnotations = v.annotationSet;
            bool autoPlaceAnnotations = false;
            if (viewAnnotations != null)
            {
                autoPlaceAnnotations = !viewAnnotations.autoPlaceSpecified || viewAnnotations.autoPlace;
                if (viewAnnotations.Items != null)
                    foreach (object o in viewAnnotations.Items)
                        if (o is queryAnnotation)
                        {
                            queryAnnotation queryAnno = (queryAnnotation)o;
                            // Each initialized query is annotated only in the first view that
                            // lists it; later duplicates in any view are dropped.
                            if (!utilizedQueryIDs.Contains(queryAnno.queryID) && initializedQueryIDs.Contains(queryAnno.queryID))
                            {
                                List<queryAnnotation> currentQueryAnnotations = null;
                                if (!queryAnnotations.TryGetValue(queryAnno.queryID, out currentQueryAnnotations))
                                {
                                    currentQueryAnnotations = new List<queryAnnotation>();
                                    queryAnnotations[queryAnno.queryID] = currentQueryAnnotations;
                                }
                                currentQueryAnnotations.Add(queryAnno);
                            }
                        }
            }

            // Always true, so every view is created whether or not a section refers to it.
            bool containsSections = true;
            if (!containsSections && xmlModel.sectionSet != null)
                foreach (section s in xmlModel.sectionSet)
                    if (s.view == v.id)
                    {
                        containsSections = true;
                        break;
                    }

            if (containsSections)
            {
                if (v.camera != null)
                    creator.createView(v.id, v.name, pointToArray(v.camera.from), pointToArray(v.camera.to), normalToArray(v.camera.up), v.camera.projection == projection.perspective, v.camera.near, v.camera.far, v.camera.widthSpecified ? v.camera.width : 0, v.camera.heightSpecified ? v.camera.height : 0, v.camera.fovSpecified ? v.camera.fov : 0);
                else
                    creator.createView(v.id, v.name);
            }

            foreach (var pair in queryAnnotations)
            {
                // Only the first annotation for a query in this view is placed.
                queryAnnotation queryAnno = pair.Value[0];
                point boxLocation = queryAnno.boxLocation3D;
                bool isScaled = false;
                if (boxLocation == null)
                    boxLocation = queryAnno.boxLocation;
                else
                {
                    isScaled = true;
                    // The 3D box location is converted to metres in place on the model object, so
                    // it is flagged as scaled; the 2D location passes through unscaled.
                    boxLocation.x *= lengthConversionScale_;
                    boxLocation.y *= lengthConversionScale_;
                    boxLocation.z *= lengthConversionScale_;
                }

                // No box location at all forces auto placement for the whole view.
                if (boxLocation == null)
                    autoPlaceAnnotations = true;

                creator.addAnnotation(v.id, queryAnno.queryID, queryAnno.name, unscaledPointToArray(boxLocation), isScaled, pointToArray(queryAnno.anchorPt));
                utilizedQueryIDs.Add(queryAnno.queryID);
            }

            creator.setAutoPlaceAnnotations(v.id, autoPlaceAnnotations);
        }

        /// <summary>
        /// A datum label counts as valid only when it is non-empty and every character is a letter,
        /// so labels with digits or leftover dashes fail.
        /// </summary>
        private static bool IsValidDatumLabel(string DatumLabel)
        {
            bool isValid = !string.IsNullOrEmpty(DatumLabel);
            if (isValid)
            {
                foreach (char character in DatumLabel)
                {
                    if (!char.IsLetter(character))
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            return isValid;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Picks the factors that turn file units into metres and radians, plus a factor to
        /// degrees; an absent units element or an unlisted enum value leaves the previous factors
        /// in place (initially metres and degrees). Example: with millimetres, 25.4 in the file
        /// becomes 0.0254 m.
        /// </summary>
        private void ComputeScale()
        {
            if (model_ != null && model_.units != null)
            {
                switch (model_.units.length)
                {
                    case length.inches:
                        lengthConversionScale_ = 0.0254;
                        break;
                    case length.millimeters:
                        lengthConversionScale_ = 0.001;
                        break;
                    case length.feet:
                        lengthConversionScale_ = 0.3048;
                        break;
                    case length.centimeters:
                        lengthConversionScale_ = 0.01;
                        break;
                    case length.meters:
                        lengthConversionScale_ = 1.0;
                        break;
                    case length.kilometers:
                        lengthConversionScale_ = 1000.0;
                        break;
                    case length.microns:
                        lengthConversionScale_ = 0.000001;
                        break;
                }

                switch (model_.units.angular)
                {
                    case angular.radians:
                        angularConversionToRadiansScale_ = 1.0;
                        angularConversionToDegreesScale_ = 180.0 / Math.PI;
                        break;
                    case angular.degrees:
                        angularConversionToRadiansScale_ = Math.PI / 180.0;
                        angularConversionToDegreesScale_ = 1.0;
                        break;
                }
            }
        }

        #endregion

        #region Protected Members
        protected model model_;
        #endregion
        #region Private Members

        /// <summary>IDs that we call CreateFeature_ on.</summary>
        private HashSet<string> createdFeatureIds = new HashSet<string>();
        /// <summary>IDs that we use in a view.</summary>
        private List<string> utilizedQueryIDs = new List<string>();
        /// <summary>IDs that we call addDeviation or addCallout on. This should reference all the queries in the xml file.</summary>
        private List<string> initializedQueryIDs = new List<string>();

        /// <summary>Conversion value for any length to meters.</summary>
        protected double lengthConversionScale_ = 1.0;
        /// <summary>Conversion value for any angular unit to radians.</summary>
        protected double angularConversionToRadiansScale_ = Math.PI / 180.0;
        /// <summary>Conversion value for any angular unit to degrees.</summary>
        protected double angularConversionToDegreesScale_ = 1.0;

        #endregion

    }
}
