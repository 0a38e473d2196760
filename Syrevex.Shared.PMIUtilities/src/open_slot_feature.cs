namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class open_slot_feature_actualType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double widthField;
        
        private double width_minField;
        
        private bool width_minFieldSpecified;
        
        private double width_maxField;
        
        private bool width_maxFieldSpecified;
        
        private object[] itemsField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public open_slot_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        public center_pointType center_point {
            get {
                return this.center_pointField;
            }
            set {
                this.center_pointField = value;
            }
        }
        
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public double width_min {
            get {
                return this.width_minField;
            }
            set {
                this.width_minField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool width_minSpecified {
            get {
                return this.width_minFieldSpecified;
            }
            set {
                this.width_minFieldSpecified = value;
            }
        }
        
        public double width_max {
            get {
                return this.width_maxField;
            }
            set {
                this.width_maxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool width_maxSpecified {
            get {
                return this.width_maxFieldSpecified;
            }
            set {
                this.width_maxFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("feature_id", typeof(feature_idType))]
        [System.Xml.Serialization.XmlElementAttribute("plane_feature_actual", typeof(plane_feature_actualType))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type {
            get {
                return this.coordinate_typeField;
            }
            set {
                this.coordinate_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class open_slot_feature_nominalType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double widthField;
        
        private object[] itemsField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public open_slot_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        public center_pointType center_point {
            get {
                return this.center_pointField;
            }
            set {
                this.center_pointField = value;
            }
        }
        
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("feature_id", typeof(feature_idType))]
        [System.Xml.Serialization.XmlElementAttribute("plane_feature_nominal", typeof(plane_feature_nominalType))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type {
            get {
                return this.coordinate_typeField;
            }
            set {
                this.coordinate_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class open_slot_featureType {
        
        private open_slot_feature_nominalType open_slot_feature_nominalField;
        
        private open_slot_feature_actualType open_slot_feature_actualField;

        private open_slot_featureTypeType typeField;

        public open_slot_feature_nominalType open_slot_feature_nominal {
            get {
                return this.open_slot_feature_nominalField;
            }
            set {
                this.open_slot_feature_nominalField = value;
            }
        }
        
        public open_slot_feature_actualType open_slot_feature_actual {
            get {
                return this.open_slot_feature_actualField;
            }
            set {
                this.open_slot_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public open_slot_featureTypeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
