namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class symmetry_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private composite_positionType composite_positionField;
        
        private double tolerance_valueField;
        
        private angularity_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private angularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public symmetry_zoneType() {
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
    public class composite_positionType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private composite_positionTypeType typeField;
        
        private double tolerance_valueField;
        
        private composite_positionTypeMaterial_condition material_conditionField;
        
        public composite_positionType() {
            this.material_conditionField = composite_positionTypeMaterial_condition.RFS;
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
        public composite_positionTypeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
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
        [System.ComponentModel.DefaultValueAttribute(composite_positionTypeMaterial_condition.RFS)]
        public composite_positionTypeMaterial_condition material_condition {
            get {
                return this.material_conditionField;
            }
            set {
                this.material_conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class concentricity_zoneType {
        
        private datum_reference_frameType datum_reference_frameField;
        
        private double tolerance_valueField;
        
        private angularity_cyl_zoneTypeMaterial_condition material_conditionField;
        
        private angularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;
        
        private angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;
        
        public concentricity_zoneType() {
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
}
