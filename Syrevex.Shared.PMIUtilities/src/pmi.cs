namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class surface_profile_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private composite_profileType composite_profileField;
        
        private double tolerance_valueField;
        
        private double outer_dispositionField;
        
        private bool outer_dispositionFieldSpecified;
        
        private surface_profile_zoneTypeGrouping_requirement grouping_requirementField;
        
        private surface_profile_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public surface_profile_zoneType() {
            this.grouping_requirementField = surface_profile_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = surface_profile_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        public composite_profileType composite_profile {
            get {
                return this.composite_profileField;
            }
            set {
                this.composite_profileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outer_disposition {
            get {
                return this.outer_dispositionField;
            }
            set {
                this.outer_dispositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outer_dispositionSpecified {
            get {
                return this.outer_dispositionFieldSpecified;
            }
            set {
                this.outer_dispositionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(surface_profile_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public surface_profile_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(surface_profile_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public surface_profile_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
        
       
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class parallel_pln_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private parallel_pln_zoneTypeMaterial_condition material_conditionField;
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
        private parallel_pln_zoneTypeGrouping_requirement grouping_requirementField;
        
        private parallel_pln_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public parallel_pln_zoneType() {
            this.material_conditionField = parallel_pln_zoneTypeMaterial_condition.NONE;
            this.grouping_requirementField = parallel_pln_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = parallel_pln_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(parallel_pln_zoneTypeMaterial_condition.NONE)]
        public parallel_pln_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double i {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iSpecified {
            get {
                return this.iFieldSpecified;
            }
            set {
                this.iFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(parallel_pln_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public parallel_pln_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(parallel_pln_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public parallel_pln_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
        
       
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class parallel_cyl_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private angularity_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private angularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public parallel_cyl_zoneType() {
            this.material_conditionField = angularity_cyl_zoneTypeMaterial_condition.RFS;
            this.grouping_requirementField = angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeMaterial_condition.RFS)]
        public angularity_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public angularity_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
        
       
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class angularity_pln_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private angularity_pln_zoneTypeMaterial_condition material_conditionField;
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
        private angularity_pln_zoneTypeGrouping_requirement grouping_requirementField;
        
        private angularity_pln_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public angularity_pln_zoneType() {
            this.material_conditionField = angularity_pln_zoneTypeMaterial_condition.NONE;
            this.grouping_requirementField = angularity_pln_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = angularity_pln_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_pln_zoneTypeMaterial_condition.NONE)]
        public angularity_pln_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double i {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iSpecified {
            get {
                return this.iFieldSpecified;
            }
            set {
                this.iFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_pln_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public angularity_pln_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_pln_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public angularity_pln_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
        
      
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class angularity_cyl_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private angularity_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private angularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public angularity_cyl_zoneType() {
            this.material_conditionField = angularity_cyl_zoneTypeMaterial_condition.RFS;
            this.grouping_requirementField = angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeMaterial_condition.RFS)]
        public angularity_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public angularity_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class perpendicularity_pln_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private double tolerance_valueField;
        
        private perpendicularity_pln_zoneTypeTangent_plane tangent_planeField;
        
        private perpendicularity_pln_zoneTypeMaterial_condition material_conditionField;
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
        private perpendicularity_pln_zoneTypeGrouping_requirement grouping_requirementField;
        
        private perpendicularity_pln_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public perpendicularity_pln_zoneType() {
            this.tangent_planeField = perpendicularity_pln_zoneTypeTangent_plane.NO;
            this.material_conditionField = perpendicularity_pln_zoneTypeMaterial_condition.NONE;
            this.grouping_requirementField = perpendicularity_pln_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = perpendicularity_pln_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_pln_zoneTypeTangent_plane.NO)]
        public perpendicularity_pln_zoneTypeTangent_plane tangent_plane {
            get {
                return this.tangent_planeField;
            }
            set {
                this.tangent_planeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_pln_zoneTypeMaterial_condition.NONE)]
        public perpendicularity_pln_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double i {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iSpecified {
            get {
                return this.iFieldSpecified;
            }
            set {
                this.iFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_pln_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public perpendicularity_pln_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_pln_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public perpendicularity_pln_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
        
       
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class perpendicularity_cyl_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private double tolerance_valueField;
        
        private double tolerance_max_valueField;
        
        private bool tolerance_max_valueFieldSpecified;
        
        private perpendicularity_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private perpendicularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private perpendicularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public perpendicularity_cyl_zoneType() {
            this.material_conditionField = perpendicularity_cyl_zoneTypeMaterial_condition.RFS;
            this.grouping_requirementField = perpendicularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = perpendicularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        /// <remarks/>
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        /// <remarks/>
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_max_value {
            get {
                return this.tolerance_max_valueField;
            }
            set {
                this.tolerance_max_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tolerance_max_valueSpecified {
            get {
                return this.tolerance_max_valueFieldSpecified;
            }
            set {
                this.tolerance_max_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_cyl_zoneTypeMaterial_condition.RFS)]
        public perpendicularity_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public perpendicularity_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(perpendicularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public perpendicularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
        
       
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class circularityType {
        
        private double tolerance_valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cylindricityType {
        
        private double tolerance_valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class flatnessType {
        
        private double tolerance_valueField;
        
        private double unit_tolerance_valueField;
        
        private bool unit_tolerance_valueFieldSpecified;
        
        private double unit_area_x_valueField;
        
        private bool unit_area_x_valueFieldSpecified;
        
        private double unit_area_y_valueField;
        
        private bool unit_area_y_valueFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_tolerance_value {
            get {
                return this.unit_tolerance_valueField;
            }
            set {
                this.unit_tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_tolerance_valueSpecified {
            get {
                return this.unit_tolerance_valueFieldSpecified;
            }
            set {
                this.unit_tolerance_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_area_x_value {
            get {
                return this.unit_area_x_valueField;
            }
            set {
                this.unit_area_x_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_area_x_valueSpecified {
            get {
                return this.unit_area_x_valueFieldSpecified;
            }
            set {
                this.unit_area_x_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_area_y_value {
            get {
                return this.unit_area_y_valueField;
            }
            set {
                this.unit_area_y_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_area_y_valueSpecified {
            get {
                return this.unit_area_y_valueFieldSpecified;
            }
            set {
                this.unit_area_y_valueFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class straightness_cyl_zoneType {
        
        private double tolerance_valueField;
        
        private double unit_tolerance_valueField;
        
        private bool unit_tolerance_valueFieldSpecified;
        
        private double unit_length_valueField;
        
        private bool unit_length_valueFieldSpecified;
        
        private straightness_cyl_zoneTypeMaterial_condition material_conditionField;
        
        public straightness_cyl_zoneType() {
            this.material_conditionField = straightness_cyl_zoneTypeMaterial_condition.RFS;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_tolerance_value {
            get {
                return this.unit_tolerance_valueField;
            }
            set {
                this.unit_tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_tolerance_valueSpecified {
            get {
                return this.unit_tolerance_valueFieldSpecified;
            }
            set {
                this.unit_tolerance_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_length_value {
            get {
                return this.unit_length_valueField;
            }
            set {
                this.unit_length_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_length_valueSpecified {
            get {
                return this.unit_length_valueFieldSpecified;
            }
            set {
                this.unit_length_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(straightness_cyl_zoneTypeMaterial_condition.RFS)]
        public straightness_cyl_zoneTypeMaterial_condition material_condition {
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
    public class straightnessType {
        
        private double tolerance_valueField;
        
        private double unit_tolerance_valueField;
        
        private bool unit_tolerance_valueFieldSpecified;
        
        private double unit_length_valueField;
        
        private bool unit_length_valueFieldSpecified;
        
        private straightnessTypeMaterial_condition material_conditionField;
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
        public straightnessType() {
            this.material_conditionField = straightnessTypeMaterial_condition.NONE;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_tolerance_value {
            get {
                return this.unit_tolerance_valueField;
            }
            set {
                this.unit_tolerance_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_tolerance_valueSpecified {
            get {
                return this.unit_tolerance_valueFieldSpecified;
            }
            set {
                this.unit_tolerance_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unit_length_value {
            get {
                return this.unit_length_valueField;
            }
            set {
                this.unit_length_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unit_length_valueSpecified {
            get {
                return this.unit_length_valueFieldSpecified;
            }
            set {
                this.unit_length_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(straightnessTypeMaterial_condition.NONE)]
        public straightnessTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double i {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iSpecified {
            get {
                return this.iFieldSpecified;
            }
            set {
                this.iFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
            }
        }
    }
}
