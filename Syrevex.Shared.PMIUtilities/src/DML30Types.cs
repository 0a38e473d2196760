// Types of the DML 3.x schema that the generated classes name under a second name: each name below
// stands for the same-valued type that already exists (coordinates: the CAD exchange point, x y z).
// Placed before the namespace as global aliases, they serve every file of this assembly.
global using tolerance_nominalTypeCoordinate_type = Syrevex.Shared.PMIUtilities.arc_feature_nominalTypeCoordinate_type;
global using edge_point_feature_nominalTypeCoordinate_type = Syrevex.Shared.PMIUtilities.arc_feature_nominalTypeCoordinate_type;
global using edge_point_feature_actualTypeCoordinate_type = Syrevex.Shared.PMIUtilities.arc_feature_nominalTypeCoordinate_type;
global using position_cyl_zoneTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using position_pln_zoneTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using parallel_pln_zoneTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using perpendicularity_pln_zoneTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using perpendicularity_cyl_zoneTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using straightness_cyl_zoneTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using straightnessTypeMaterial_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeMaterial_condition;
global using position_cyl_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using position_cyl_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using position_pln_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using position_pln_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using line_profile_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using line_profile_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using parallel_pln_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using parallel_pln_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using surface_profile_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using surface_profile_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using perpendicularity_pln_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using perpendicularity_pln_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using perpendicularity_cyl_zoneTypeGrouping_requirement = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeGrouping_requirement;
global using perpendicularity_cyl_zoneTypeDatums_virtual_condition = Syrevex.Shared.PMIUtilities.angularity_cyl_zoneTypeDatums_virtual_condition;
global using perpendicularity_pln_zoneTypeTangent_plane = Syrevex.Shared.PMIUtilities.compensated_defaultTypeCompensated;
global using measured_pointTypeCompensated = Syrevex.Shared.PMIUtilities.compensated_defaultTypeCompensated;
global using sphere_featureTypeType = Syrevex.Shared.PMIUtilities.cylinder_featureTypeType;
global using torus_featureTypeType = Syrevex.Shared.PMIUtilities.cylinder_featureTypeType;
global using ellipse_featureTypeType = Syrevex.Shared.PMIUtilities.cylinder_featureTypeType;
global using open_slot_featureTypeType = Syrevex.Shared.PMIUtilities.cylinder_featureTypeType;
global using position_pln_zoneTypeGeo_type = Syrevex.Shared.PMIUtilities.position_cyl_zoneTypeGeo_type;
global using unknown_feature_actualType = Syrevex.Shared.PMIUtilities.unknown_feature_nominalType;
global using pointType = Syrevex.Shared.PMIUtilities.point;
global using center_pointType = Syrevex.Shared.PMIUtilities.point;
global using axis_pointType = Syrevex.Shared.PMIUtilities.point;
global using focus_pointType = Syrevex.Shared.PMIUtilities.point;
global using normalType = Syrevex.Shared.PMIUtilities.directionType;
global using axis_vectorType = Syrevex.Shared.PMIUtilities.directionType;
global using start_vectorType = Syrevex.Shared.PMIUtilities.directionType;
global using length_vectorType = Syrevex.Shared.PMIUtilities.directionType;
global using north_pole_vectorType = Syrevex.Shared.PMIUtilities.directionType;
global using adj_normalType = Syrevex.Shared.PMIUtilities.directionType;
// Enumerations whose values no file of this part names: their text is kept as given.
global using limits_of_sizeTypeSetting = System.String;
global using surface_analysisTypeSetting = System.String;
global using extrapolate_axisTypeSetting = System.String;
global using edge_point_featureTypePoint_type = System.String;
global using featureTypeCommon_space = System.String;

namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class results_headerType {

        private part_program_infoType part_program_infoField;

        /// <remarks/>
        public part_program_infoType part_program_info {
            get {
                return this.part_program_infoField;
            }
            set {
                this.part_program_infoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class part_program_infoType {

        private part_program_infoTypeLinear_units linear_unitsField;

        private part_program_infoTypeAngular_units angular_unitsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public part_program_infoTypeLinear_units linear_units {
            get {
                return this.linear_unitsField;
            }
            set {
                this.linear_unitsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public part_program_infoTypeAngular_units angular_units {
            get {
                return this.angular_unitsField;
            }
            set {
                this.angular_unitsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class datum_labelType {

        private string idField;

        private string labelField;

        private string feature_refField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string feature_ref {
            get {
                return this.feature_refField;
            }
            set {
                this.feature_refField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class datum_reference_frameType {

        private object[] ItemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("datum_feature", typeof(datum_featureType))]
        public object[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class datum_featureType {

        private string feature_refField;

        private datum_featureTypeMaterial_condition material_conditionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string feature_ref {
            get {
                return this.feature_refField;
            }
            set {
                this.feature_refField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public datum_featureTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tolerance_nominalType {

        private object ItemField;

        private string featuresField;

        private string idField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("diameter_limit", typeof(diameter_limitType))]
        [System.Xml.Serialization.XmlElementAttribute("perpendicularity_pln_zone", typeof(perpendicularity_pln_zoneType))]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class diameter_limitType {

        private double lower_limitField;

        private double upper_limitField;

        private double nominalField;

        private diameter_limitTypePerfect_form_at_mmc perfect_form_at_mmcField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lower_limit {
            get {
                return this.lower_limitField;
            }
            set {
                this.lower_limitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double upper_limit {
            get {
                return this.upper_limitField;
            }
            set {
                this.upper_limitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double nominal {
            get {
                return this.nominalField;
            }
            set {
                this.nominalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public diameter_limitTypePerfect_form_at_mmc perfect_form_at_mmc {
            get {
                return this.perfect_form_at_mmcField;
            }
            set {
                this.perfect_form_at_mmcField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class report_dataType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class transformType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class transform_3dType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class dofType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class planar_optionType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class surface_profile_methodType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class surface_profile_offsetType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tolerance_actualType {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class model_nameType {
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum part_program_infoTypeLinear_units {
        INCH,
        MM,
        FEET,
        CM,
        M,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum part_program_infoTypeAngular_units {
        DEGREES,
        RADIANS,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum position_cyl_zoneTypeGeo_type {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("3D")]
        Item3D,
    }
}
