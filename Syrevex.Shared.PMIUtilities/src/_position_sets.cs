namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class position_elong_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private position_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private position_cyl_zoneTypeGeo_type geo_typeField;
        
        private position_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private position_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public position_elong_zoneType() {
            this.material_conditionField = position_cyl_zoneTypeMaterial_condition.RFS;
            this.geo_typeField = position_cyl_zoneTypeGeo_type.Item3D;
            this.grouping_requirementField = position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        
        public composite_positionType composite_position {
            get {
                return this.composite_positionField;
            }
            set {
                this.composite_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeMaterial_condition.RFS)]
        public position_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGeo_type.Item3D)]
        public position_cyl_zoneTypeGeo_type geo_type {
            get {
                return this.geo_typeField;
            }
            set {
                this.geo_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public position_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public position_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class projected_tol_zoneType {
        
        private double lengthField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class position_sph_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private angularity_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private angularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public position_sph_zoneType() {
            this.material_conditionField = angularity_cyl_zoneTypeMaterial_condition.RFS;
            this.grouping_requirementField = angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        public composite_positionType composite_position {
            get {
                return this.composite_positionField;
            }
            set {
                this.composite_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class position_ang_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private position_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private position_cyl_zoneTypeGeo_type geo_typeField;
        
        private position_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private position_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public position_ang_zoneType() {
            this.material_conditionField = position_cyl_zoneTypeMaterial_condition.RFS;
            this.geo_typeField = position_cyl_zoneTypeGeo_type.Item3D;
            this.grouping_requirementField = position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        
        public composite_positionType composite_position {
            get {
                return this.composite_positionField;
            }
            set {
                this.composite_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeMaterial_condition.RFS)]
        public position_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGeo_type.Item3D)]
        public position_cyl_zoneTypeGeo_type geo_type {
            get {
                return this.geo_typeField;
            }
            set {
                this.geo_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public position_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public position_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class position_rad_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private position_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private position_cyl_zoneTypeGeo_type geo_typeField;
        
        private position_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private position_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public position_rad_zoneType() {
            this.material_conditionField = position_cyl_zoneTypeMaterial_condition.RFS;
            this.geo_typeField = position_cyl_zoneTypeGeo_type.Item3D;
            this.grouping_requirementField = position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        
        public composite_positionType composite_position {
            get {
                return this.composite_positionField;
            }
            set {
                this.composite_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeMaterial_condition.RFS)]
        public position_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGeo_type.Item3D)]
        public position_cyl_zoneTypeGeo_type geo_type {
            get {
                return this.geo_typeField;
            }
            set {
                this.geo_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public position_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public position_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class position_pln_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private position_pln_zoneTypeMaterial_condition material_conditionField;
        
        private position_pln_zoneTypeGeo_type geo_typeField;
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
        private position_pln_zoneTypeGrouping_requirement grouping_requirementField;
        
        private position_pln_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public position_pln_zoneType() {
            this.material_conditionField = position_pln_zoneTypeMaterial_condition.NONE;
            this.geo_typeField = position_pln_zoneTypeGeo_type.Item3D;
            this.grouping_requirementField = position_pln_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = position_pln_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        
        public composite_positionType composite_position {
            get {
                return this.composite_positionField;
            }
            set {
                this.composite_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_pln_zoneTypeMaterial_condition.NONE)]
        public position_pln_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_pln_zoneTypeGeo_type.Item3D)]
        public position_pln_zoneTypeGeo_type geo_type {
            get {
                return this.geo_typeField;
            }
            set {
                this.geo_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double i {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iSpecified {
            get {
                return this.iFieldSpecified;
            }
            set {
                this.iFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_pln_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public position_pln_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_pln_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public position_pln_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class position_cyl_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private projected_tol_zoneType projected_tol_zoneField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private position_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private position_cyl_zoneTypeGeo_type geo_typeField;
        
        private position_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private position_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public position_cyl_zoneType() {
            this.material_conditionField = position_cyl_zoneTypeMaterial_condition.RFS;
            this.geo_typeField = position_cyl_zoneTypeGeo_type.Item3D;
            this.grouping_requirementField = position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        public projected_tol_zoneType projected_tol_zone {
            get {
                return this.projected_tol_zoneField;
            }
            set {
                this.projected_tol_zoneField = value;
            }
        }
        

        public composite_positionType composite_position {
            get {
                return this.composite_positionField;
            }
            set {
                this.composite_positionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeMaterial_condition.RFS)]
        public position_cyl_zoneTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGeo_type.Item3D)]
        public position_cyl_zoneTypeGeo_type geo_type {
            get {
                return this.geo_typeField;
            }
            set {
                this.geo_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public position_cyl_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(position_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public position_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class line_profile_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private double outer_dispositionField;
        
        private bool outer_dispositionFieldSpecified;
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
        private line_profile_zoneTypeGrouping_requirement grouping_requirementField;
        
        private line_profile_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public line_profile_zoneType() {
            this.grouping_requirementField = line_profile_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = line_profile_zoneTypeDatums_virtual_condition.VIRTUAL;
        }
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outer_disposition {
            get {
                return this.outer_dispositionField;
            }
            set {
                this.outer_dispositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outer_dispositionSpecified {
            get {
                return this.outer_dispositionFieldSpecified;
            }
            set {
                this.outer_dispositionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double i {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iSpecified {
            get {
                return this.iFieldSpecified;
            }
            set {
                this.iFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jSpecified {
            get {
                return this.jFieldSpecified;
            }
            set {
                this.jFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double k {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kSpecified {
            get {
                return this.kFieldSpecified;
            }
            set {
                this.kFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(line_profile_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public line_profile_zoneTypeGrouping_requirement grouping_requirement {
            get {
                return this.grouping_requirementField;
            }
            set {
                this.grouping_requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(line_profile_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public line_profile_zoneTypeDatums_virtual_condition datums_virtual_condition {
            get {
                return this.datums_virtual_conditionField;
            }
            set {
                this.datums_virtual_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class composite_profileType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private double outer_dispositionField;
        
        private bool outer_dispositionFieldSpecified;
        
        public datum_reference_frameType datum_reference_frame {
            get {
                return this.datum_reference_frameField;
            }
            set {
                this.datum_reference_frameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value {
            get {
                return this.tolerance_valueField;
            }
            set {
                this.tolerance_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outer_disposition {
            get {
                return this.outer_dispositionField;
            }
            set {
                this.outer_dispositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outer_dispositionSpecified {
            get {
                return this.outer_dispositionFieldSpecified;
            }
            set {
                this.outer_dispositionFieldSpecified = value;
            }
        }
    }
}
