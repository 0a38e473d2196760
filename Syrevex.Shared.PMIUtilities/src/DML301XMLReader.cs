/*
 * Reads dimensional inspection results from a file or string and replays them as calls on an
 * IPMICreator. The base class can first validate the data against an XSD, and the data is then
 * deserialized into model_. ComputeScale then picks length and angle scales from the header. Every
 * later create call applies those scales through pointToArray, rangeToArray or direct
 * multiplication. readXML or readXMLFromString must therefore succeed before any create method
 * does real work. Each checked create method resets validationStatus_ and the error message on
 * entry, while helpers such as createPlane_ can append errors and mark failure during a run.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Syrevex.Shared.PMIUtilities
{
    /// <summary>
    /// Reader for dimensional inspection result files below version 4.0. Coordinates and lengths
    /// are scaled into metres and angles into radians before they reach the creator.
    /// </summary>
    public class DML301XMLReader : PMIXMLReader, IPMIXMLReader
    {
        /// <summary>
        /// Null until readXML or readXMLFromString succeeds. Each create method that checks it
        /// reports ValidationFailure while it is null.
        /// </summary>
        protected dimensional_inspection_results model_;

        /// <summary>
        /// Forwards each tolerance entry to createTolerance_. createTolerance_ never changes the
        /// status, so the result is Success whenever a model is loaded, including when the list is
        /// null and no creator call happens.
        /// </summary>
        public ReadStatus createTolerances(IPMICreator creator)
        {
            // Resetting here means a failure from an earlier create call or read does not leak
            // into this call's result.
            validationStatus_ = ReadStatus.Success;
            validationErrorMessage_ = "";
            if (model_ == null)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = "Invalid model";
            }
            // Returns before model_ is dereferenced. Without this early exit the loop below would
            // throw on a null model.
            if (validationStatus_ != ReadStatus.Success)
                return validationStatus_;


            // Unlike feature_list, this list is itself the array being walked, not a wrapper with
            // an inner member.
            if (model_.tolerance_nominal_list != null)
            {
                foreach (tolerance_nominalType t in model_.tolerance_nominal_list)
                {
                    createTolerance_(creator, model_, t);
                }
            }
            return validationStatus_;
        }
        /// <summary>
        /// Reports ValidationFailure before a successful read and Success after one. No creator
        /// call is made either way.
        /// </summary>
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

            return validationStatus_;
        }
        /// <summary>
        /// Returns Success even when no model is loaded, unlike the methods that check model_, so
        /// it cannot signal a missing read.
        /// </summary>
        public ReadStatus createSpectrums(IPMICreator creator)
        {
            return ReadStatus.Success;
        }
        public ReadStatus createAnalysis(IPMICreator creator)
        {
            return ReadStatus.Success;
        }
        public ReadStatus setDisplayUnits(IPMICreator creator)
        {
            return ReadStatus.Success;
        }
        /// <summary>
        /// Has the same model check as createMeasuredPointSets, with no creator calls after it.
        /// </summary>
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

            return validationStatus_;
        }
        /// <summary>
        /// Fails only when no model is loaded. Nothing is sent to the creator.
        /// </summary>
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

            return validationStatus_;
        }
        /// <summary>
        /// Fails only when no model is loaded. Nothing is sent to the creator.
        /// </summary>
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

            return validationStatus_;
        }
        /// <summary>
        /// Fails only when no model is loaded. Nothing is sent to the creator.
        /// </summary>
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

            return validationStatus_;
        }

        /// <summary>
        /// Works in three passes: geometric features, then datum reference frames from tolerances,
        /// then datum labels. The result can be ValidationFailure even though other features were
        /// created, because createPlane_ marks failure for a short polyline and the loop carries on
        /// to the remaining features.
        /// </summary>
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

            if (model_.feature_list != null)
            {
                foreach (featureType f in model_.feature_list.feature)
                {
                    // An item matching none of the seven types below gets no creator call and no
                    // status change.
                    if (f.Item is plane_featureType)
                    {
                        createPlane_(creator, model_, f, (plane_featureType)f.Item);
                    }
                    else if (f.Item is cylinder_featureType)
                    {
                        createCylinder_(creator, model_, f, (cylinder_featureType)f.Item);
                    }
                    else if (f.Item is point_featureType)
                    {
                        createPoint_(creator, model_, f, (point_featureType)f.Item);
                    }
                    else if (f.Item is sphere_featureType)
                    {
                        createSphere_(creator, model_, f, (sphere_featureType)f.Item);
                    }
                    else if (f.Item is circle_featureType)
                    {
                        createCircle_(creator, model_, f, (circle_featureType)f.Item);
                    }
                    else if (f.Item is closed_slot_featureType)
                    {
                        createSlot_(creator, model_, f, (closed_slot_featureType)f.Item);
                    }
                    else if (f.Item is cone_featureType)
                    {
                        createCone_(creator, model_, f, (cone_featureType)f.Item);
                    }
                }
            }
            // go over the tolerance region and add DRF (Datum Reference Frames to the appropriate features)
            if (model_.tolerance_nominal_list != null)
            {
                // Only perpendicularity plane zones contribute a datum reference frame here. Every
                // other tolerance kind is passed over in this pass.
                foreach (tolerance_nominalType tolerance in model_.tolerance_nominal_list)
                {
                    if (tolerance.Item is perpendicularity_pln_zoneType)
                    {
                        perpendicularity_pln_zoneType pt = (perpendicularity_pln_zoneType)tolerance.Item;
                        // tolerance.features is passed as the featureId argument and
                        // tolerance.name as the toleranceName argument.
                        createDatumReferenceFrame_(creator, model_,pt.datum_reference_frame,
                            tolerance.features, tolerance.name);
                    }
                }
            }
            // Datum labels are mapped last, once their features exist.
            if (model_.datum_definition_list != null)
            {
                // Each label is forwarded as it appears in the file, without checking that the
                // referenced feature was created.
                foreach (datum_labelType dl in model_.datum_definition_list)
                {
                    mapLabelToFeature_(creator, model_, dl);
                }
            }
            return validationStatus_;
        }
        public ReadStatus createSections(IPMICreator creator)
        {
            return ReadStatus.Success;
        }
        public ReadStatus createSelections(IPMICreator creator)
        {
            return ReadStatus.Success;
        }

        //
        // lengthConversionScale is usually set to meters
        //
        protected double lengthConversionScale_ = 1.0;
        /// <summary>
        /// Multiplies angles read in file units. ComputeScale sets it to π/180 for degree files, so
        /// 90 becomes about 1.5708.
        /// </summary>
        protected double angularConversionScale_ = 1.0;

        /// <summary>
        /// Multiplies every coordinate by lengthConversionScale_. In a millimetre file, (10, 20,
        /// 30) becomes (0.01, 0.02, 0.03). A new array is built on each call.
        /// </summary>
        protected double[] pointToArray(double x, double y, double z)
        {
            double[] p = new double[3];
            p[0] = lengthConversionScale_ * x;
            p[1] = lengthConversionScale_ * y;
            p[2] = lengthConversionScale_ * z;
            return p;
        }

        /// <summary>
        /// Direction components are copied as given, with no unit scaling and no normalisation. A
        /// non-unit vector in the file reaches the creator unchanged.
        /// </summary>
        protected double[] normalToArray(double x, double y, double z)
        {
            double[] p = new double[3];
            p[0] = x;
            p[1] = y;
            p[2] = z;
            return p;
        }

        /// <summary>
        /// The caller picks the scale: lengthConversionScale_ for lengths and 1.0 for angles
        /// already in radians. For example, (0, 50, 0.001) gives [0, 0.05].
        /// </summary>
        protected double[] rangeToArray(double min, double max, double scale)
        {
            double[] p = new double[2];
            p[0] = scale * min;
            p[1] = scale * max;
            return p;
        }

        /// <summary>
        /// A pure pass-through of id, label and feature_ref. No lookup is done against the model.
        /// </summary>
        protected void mapLabelToFeature_(IPMICreator creator, dimensional_inspection_results xmlModel, datum_labelType dl)
        {
            creator.mapDatumLabelToFeature(dl.id, dl.label, dl.feature_ref);
        }




        /// <summary>
        /// Turns a polyline outline into a centre, normal, in-plane direction and two symmetric
        /// extents. The ranges are centred on plane.point, so the polyline contributes only its
        /// first two edge lengths and the first edge's direction, not its position.
        /// </summary>
        protected void createPlane_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, plane_featureType p)
        {
            plane_feature_nominalType plane = p.plane_feature_nominal;

            // With fewer than three points, no creator call happens. Each such plane appends its
            // own text to the shared message.
            if (plane.poly_line.Length < 3)
            {
                validationStatus_ = ReadStatus.ValidationFailure;
                validationErrorMessage_ = validationErrorMessage_ + "Plane " + feature.id + "needs to have at least 3 points in it's polyline ";
            }
            else
            {
                // The first edge (point 0 to point 1) gives the in-plane direction and the first
                // extent. The edge from point 1 to point 2 gives the second extent. For a 2 by 4
                // rectangle, the ranges are [-1, 1] and [-2, 2] before unit scaling.
                double dx1 = plane.poly_line[1].x - plane.poly_line[0].x;
                double dy1 = plane.poly_line[1].y - plane.poly_line[0].y;
                double dz1 = plane.poly_line[1].z - plane.poly_line[0].z;
                double dx2 = plane.poly_line[2].x - plane.poly_line[1].x;
                double dy2 = plane.poly_line[2].y - plane.poly_line[1].y;
                double dz2 = plane.poly_line[2].z - plane.poly_line[1].z;
                // A zero-length first edge makes len1 zero, and the direction then comes out as
                // NaN.
                double len1 = Math.Sqrt(dx1 * dx1 + dy1 * dy1 + dz1 * dz1);
                double len2 = Math.Sqrt(dx2 * dx2 + dy2 * dy2 + dz2 * dz2);
                // The polyline lengths are still in file units, so rangeToArray applies the scale
                // here. The centre point is scaled inside pointToArray.
                creator.createPlane(feature.id, feature.name, pointToArray(plane.point.x, plane.point.y, plane.point.z),
                    normalToArray(plane.normal.i, plane.normal.j, plane.normal.k),
                    normalToArray(dx1 / len1, dy1 / len1, dz1 / len1),
                    rangeToArray(-len1 * 0.5, len1 * 0.5, lengthConversionScale_),
                    rangeToArray(-len2 * 0.5, len2 * 0.5, lengthConversionScale_), true);
            }
        }


        /// <summary>
        /// Converts the radius from the diameter. In a millimetre file, diameter 20 gives radius
        /// 0.01. The angular range starts at 0 and the axial range runs from 0 to the scaled length
        /// along the axis.
        /// </summary>
        protected void createCylinder_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, cylinder_featureType c)
        {
            cylinder_feature_nominalType cylinder = c.cylinder_feature_nominal;
            // When start_vector is absent, the creator receives a zero vector.
            double[] start_vector = new double[3];
            if (cylinder.start_vector != null)
            {
                start_vector[0] = cylinder.start_vector.i;
                start_vector[1] = cylinder.start_vector.j;
                start_vector[2] = cylinder.start_vector.k;
            }
            // With no angle given, the cylinder is a full 2π sweep. A given angle is converted to
            // radians with the file's angular scale.
            double angle = cylinder.angleSpecified ? (cylinder.angle * angularConversionScale_) : (2.0 * Math.PI);
            // With no length given, 1.0 is used and then scaled, so in an inch file the default is
            // 0.0254 m.
            double length = cylinder.lengthSpecified ? cylinder.length : 1.0;

            creator.createCylinder(feature.id, feature.name,
                pointToArray(cylinder.axis_point.x, cylinder.axis_point.y, cylinder.axis_point.z),
                normalToArray(cylinder.axis_vector.i, cylinder.axis_vector.j, cylinder.axis_vector.k),
                start_vector,
                cylinder.diameter * 0.5 * lengthConversionScale_,
                rangeToArray(0.0, angle, 1.0),
                rangeToArray(0.0, length, lengthConversionScale_), true, true);
        }

        /// <summary>
        /// Sends one scaled location and nothing else from the feature.
        /// </summary>
        protected void createPoint_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, point_featureType p)
        {
            point_feature_nominalType point = p.point_feature_nominal;
            creator.createPoint(feature.id, feature.name, pointToArray(point.point.x, point.point.y, point.point.z), true);
        }

        /// <summary>
        /// Passes the radius as half the scaled diameter, with both parametric ranges set to the
        /// full [0, 2π].
        /// </summary>
        protected void createSphere_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, sphere_featureType s)
        {
            sphere_feature_nominalType sphere = s.sphere_feature_nominal;

            // The sphere frame is fixed, not read from the file. The second vector is not
            // normalised.
            creator.createSphere(feature.id, feature.name, pointToArray(sphere.center_point.x, sphere.center_point.y, sphere.center_point.z),
                normalToArray(0.0, 0.0, 1.0), normalToArray(0.0, 1.0, 1.0), sphere.diameter * 0.5 * lengthConversionScale_,
                rangeToArray(0.0, 2.0 * Math.PI, 1.0), rangeToArray(0.0, 2.0 * Math.PI, 1.0), true);
        }

        /// <summary>
        /// The radius is half the diameter, scaled. In an inch file, diameter 1 gives 0.0127.
        /// </summary>
        protected void createCircle_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, circle_featureType c)
        {
            circle_feature_nominalType circle = c.circle_feature_nominal;
            creator.createCircle(feature.id, feature.name, pointToArray(circle.center_point.x, circle.center_point.y, circle.center_point.z),
                normalToArray(circle.normal.i, circle.normal.j, circle.normal.k),
                circle.diameter * 0.5 * lengthConversionScale_, true);
        }

        /// <summary>
        /// SQUARE and OVAL slots pass the same centre, axis, length direction and scaled width and
        /// length. Only the creator method differs.
        /// </summary>
        protected void createSlot_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, closed_slot_featureType s)
        {
            closed_slot_feature_nominalType slot = s.closed_slot_feature_nominal;

            // Slots whose end type is neither SQUARE nor OVAL are skipped without any status
            // change.
            if (s.end_type == closed_slot_featureTypeEnd_type.SQUARE)
            {
                creator.createRectangularSlot(feature.id, feature.name, pointToArray(slot.center_point.x, slot.center_point.y, slot.center_point.z),
                    normalToArray(slot.axis_vector.i, slot.axis_vector.j, slot.axis_vector.k),
                    normalToArray(slot.length_vector.i, slot.length_vector.j, slot.length_vector.k),
                    slot.width * lengthConversionScale_, slot.length * lengthConversionScale_, true);
            }
            else if (s.end_type == closed_slot_featureTypeEnd_type.OVAL)
            {
                creator.createOvalSlot(feature.id, feature.name, pointToArray(slot.center_point.x, slot.center_point.y, slot.center_point.z),
                    normalToArray(slot.axis_vector.i, slot.axis_vector.j, slot.axis_vector.k),
                    normalToArray(slot.length_vector.i, slot.length_vector.j, slot.length_vector.k),
                    slot.width * lengthConversionScale_, slot.length * lengthConversionScale_, true);
            }
        }

        /// <summary>
        /// Unlike createCylinder_, the start vector is passed before the axis vector, and the shape
        /// is given by a half-angle instead of a radius.
        /// </summary>
        protected void createCone_(IPMICreator creator, dimensional_inspection_results xmlModel, featureType feature, cone_featureType c)
        {
            cone_feature_nominalType cone = c.cone_feature_nominal;
            double[] start_vector = new double[3];
            if (cone.start_vector != null)
            {
                start_vector[0] = cone.start_vector.i;
                start_vector[1] = cone.start_vector.j;
                start_vector[2] = cone.start_vector.k;
            }
            // This defaults to a full 2π sweep, the same way createCylinder_ does.
            double angle = cone.angleSpecified ? (cone.angle * angularConversionScale_) : (2.0 * Math.PI);
            // start_length and end_length are in file units and are scaled together through
            // rangeToArray.
            double start_length = cone.start_lengthSpecified ? cone.start_length : 0.0;
            // The half-angle comes from the radius over end_length, both in the same file units,
            // so no scaling is needed. For example, diameter 10 and end_length 5 give atan2(5, 5),
            // which is π/4.
            double alpha = Math.Atan2(cone.diameter * 0.5, cone.end_length);

            // The length range is [start_length, end_length] after scaling. In a millimetre file,
            // start 0 and end 5 give [0, 0.005].
            creator.createCone(feature.id, feature.name, pointToArray(cone.axis_point.x, cone.axis_point.y, cone.axis_point.z),
                start_vector,
                normalToArray(cone.axis_vector.i, cone.axis_vector.j, cone.axis_vector.k),
                alpha, rangeToArray(0.0, angle, 1.0),
                rangeToArray(start_length, cone.end_length, lengthConversionScale_), true, true);
        }

        /// <summary>
        /// The three limits are scaled as lengths. In a millimetre file, lower 9.9, upper 10.1 and
        /// nominal 10 become 0.0099, 0.0101 and 0.01. The status is never changed here.
        /// </summary>
        protected void createTolerance_(IPMICreator creator, dimensional_inspection_results xmlModel, tolerance_nominalType t)
        {
            // Only diameter limits are passed on. All other tolerance kinds are ignored here.
            if (t.Item is diameter_limitType)
            {
                diameter_limitType diamZone = (diameter_limitType)t.Item;
                // The enum's name is compared as a string, so only the member named YES counts as
                // perfect form.
                bool perf = diamZone.perfect_form_at_mmc.ToString() == "YES" ? true : false;
                creator.createDiameterLimit(t.id, t.name, t.features, diamZone.lower_limit * lengthConversionScale_, diamZone.upper_limit * lengthConversionScale_, diamZone.nominal * lengthConversionScale_, perf);
            }
        }
        /// <summary>
        /// Builds two parallel arrays sized to the number of datum entries, one holding feature
        /// references and one holding material condition names.
        /// </summary>
        protected void createDatumReferenceFrame_(IPMICreator creator, dimensional_inspection_results xmlModel,
            datum_reference_frameType drf, string featureId, string toleranceName)
        {
            // A null Items array throws here. Each datum reference maps one-to-one with its
            // material condition by position.
            int size = drf.Items.Length;
            // Both arrays use the same index i, so entry n of each describes the same datum.
            string[] materialConditions = new string[size];
            string[] datumRefs = new string[size];

            int i = 0;
            foreach (datum_featureType df in drf.Items)
            {
                // The reference is copied unchanged, including when it is null.
                datumRefs[i] = df.feature_ref;
                switch(df.material_condition)
                {
                    case datum_featureTypeMaterial_condition.RFS:
                        materialConditions[i] = "RFS";
                        break;
                    case datum_featureTypeMaterial_condition.MMC:
                        materialConditions[i] = "MMC";
                        break;
                    case datum_featureTypeMaterial_condition.LMC:
                        materialConditions[i] = "LMC";
                        break;
                    // Any value not listed leaves its slot null.
                    case datum_featureTypeMaterial_condition.NONE:
                        materialConditions[i] = "none";
                        break;
                }
                // The index advances for every entry, so an entry whose condition matched no case
                // still keeps its position in both arrays.
                ++i;
            }
        }

        /// <summary>
        /// With a null xsdFile, validation is skipped and the string goes straight to
        /// deserialization. On a failed read, model_ keeps whatever an earlier successful read left
        /// there.
        /// </summary>
        public ReadStatus readXMLFromString(string xmlData, string xsdFile)
        {
            // On success the base class leaves reader_ open. Deserialization reads it and then
            // closes it.
            readXMLFromString_(xmlData, xsdFile);
            // Deserialization is attempted only after the base class has opened reader_ and
            // reported Success.
            if (validationStatus_ == ReadStatus.Success)
            {
                System.Xml.Serialization.XmlSerializer serializer;
                // A new serializer is built on every call.
                serializer = new System.Xml.Serialization.XmlSerializer(typeof(dimensional_inspection_results));

                // ComputeScale must run before any create call, because the create methods read
                // the scales it sets.
                model_ = (dimensional_inspection_results)serializer.Deserialize(reader_);
                ComputeScale();
                // Once closed, the reader cannot be read again. Loading the data again needs
                // another readXML or readXMLFromString call.
                reader_.Close();
            }
            return validationStatus_;
        }

        /// <summary>
        /// Follows the same sequence as readXMLFromString, but the base class opens the file path,
        /// once for validation when an XSD is given and again for reading.
        /// </summary>
        public ReadStatus readXML(string xmlFile, string xsdFile)
        {
            readXML_(xmlFile, xsdFile);
            if (validationStatus_ == ReadStatus.Success)
            {
                System.Xml.Serialization.XmlSerializer serializer;
                serializer = new System.Xml.Serialization.XmlSerializer(typeof(dimensional_inspection_results));

                // The result replaces any earlier model_ on this instance.
                model_ = (dimensional_inspection_results)serializer.Deserialize(reader_);
                ComputeScale();
                reader_.Close();
            }
            return validationStatus_;
        }

        /// <summary>
        /// Sets the two scales from the header's unit fields. In a FEET file, a length of 2 becomes
        /// 0.6096 m. The scales persist on the instance, so a later read whose header lacks unit
        /// info keeps the earlier file's scales.
        /// </summary>
        private void ComputeScale()
        {
            // If the header or the program info is missing, the scales keep their current values,
            // which start at 1.0 (metres and radians).
            if( model_ != null && model_.results_header != null && model_.results_header.part_program_info != null )
            {
                var info = model_.results_header.part_program_info;

                // Any unit not listed leaves the length scale unchanged.
                switch( info.linear_units )
                {
                    case part_program_infoTypeLinear_units.INCH:
                        // 0.0254 is the exact length of an inch in metres.
                        lengthConversionScale_ = 0.0254;
                        break;
                    case part_program_infoTypeLinear_units.MM:
                        lengthConversionScale_ = 0.001;
                        break;
                    case part_program_infoTypeLinear_units.FEET:
                        // 0.3048 is the exact length of a foot in metres.
                        lengthConversionScale_ = 0.3048;
                        break;
                    case part_program_infoTypeLinear_units.CM:
                        lengthConversionScale_ = 0.01;
                        break;
                    case part_program_infoTypeLinear_units.M:
                        lengthConversionScale_ = 1.0;
                        break;
                    default:
                        break;
                }

                switch( info.angular_units )
                {
                    case part_program_infoTypeAngular_units.DEGREES:
                        // π/180, which converts degrees to radians.
                        angularConversionScale_ = 0.017453292519943295;
                        break;
                    case part_program_infoTypeAngular_units.RADIANS:
                        // Radian files need no angle conversion, so their angles pass through at
                        // 1.0.
                        angularConversionScale_ = 1.0;
                        break;
                    // Any other angular unit leaves the angle scale unchanged.
                    default:
                        break;
                }
            }
        }
    }

}
