namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class surface_of_revolution_feature_actualType {
        
        private axis_pointType axis_pointField;
        
        private axis_vectorType axis_vectorField;
        
        private double lengthField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public surface_of_revolution_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        public axis_pointType axis_point {
            get {
                return this.axis_pointField;
            }
            set {
                this.axis_pointField = value;
            }
        }
        
        public axis_vectorType axis_vector {
            get {
                return this.axis_vectorField;
            }
            set {
                this.axis_vectorField = value;
            }
        }
        
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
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
    public partial class surface_of_revolution_feature_nominalType {
        
        private axis_pointType axis_pointField;
        
        private axis_vectorType axis_vectorField;
        
        private double lengthField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public surface_of_revolution_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        public axis_pointType axis_point {
            get {
                return this.axis_pointField;
            }
            set {
                this.axis_pointField = value;
            }
        }
        
        public axis_vectorType axis_vector {
            get {
                return this.axis_vectorField;
            }
            set {
                this.axis_vectorField = value;
            }
        }
        
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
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
    public partial class surface_of_revolution_featureType {
        
        private surface_of_revolution_feature_nominalType surface_of_revolution_feature_nominalField;

        private surface_of_revolution_feature_actualType surface_of_revolution_feature_actualField;

        public surface_of_revolution_feature_nominalType surface_of_revolution_feature_nominal {
            get {
                return this.surface_of_revolution_feature_nominalField;
            }
            set {
                this.surface_of_revolution_feature_nominalField = value;
            }
        }
        
        public surface_of_revolution_feature_actualType surface_of_revolution_feature_actual {
            get {
                return this.surface_of_revolution_feature_actualField;
            }
            set {
                this.surface_of_revolution_feature_actualField = value;
            }
        }
    }
}
