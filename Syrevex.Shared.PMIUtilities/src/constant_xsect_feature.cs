namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constant_xsect_feature_actualType {
        
        private directionType directionField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public constant_xsect_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        public directionType direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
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
    public partial class constant_xsect_feature_nominalType {
        
        private directionType directionField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public constant_xsect_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        public directionType direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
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
    public partial class constant_xsect_featureType {
        
        private constant_xsect_feature_nominalType constant_xsect_feature_nominalField;

        private constant_xsect_feature_actualType constant_xsect_feature_actualField;

        public constant_xsect_feature_nominalType constant_xsect_feature_nominal {
            get {
                return this.constant_xsect_feature_nominalField;
            }
            set {
                this.constant_xsect_feature_nominalField = value;
            }
        }
        
        public constant_xsect_feature_actualType constant_xsect_feature_actual {
            get {
                return this.constant_xsect_feature_actualField;
            }
            set {
                this.constant_xsect_feature_actualField = value;
            }
        }
    }
}
