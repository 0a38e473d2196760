namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class torus_feature_actualType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double minor_diameterField;
        
        private double major_diameterField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public torus_feature_actualType() {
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
        
        public double minor_diameter {
            get {
                return this.minor_diameterField;
            }
            set {
                this.minor_diameterField = value;
            }
        }
        
        public double major_diameter {
            get {
                return this.major_diameterField;
            }
            set {
                this.major_diameterField = value;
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
    public partial class torus_feature_nominalType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double minor_diameterField;
        
        private double major_diameterField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public torus_feature_nominalType() {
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
        
        public double minor_diameter {
            get {
                return this.minor_diameterField;
            }
            set {
                this.minor_diameterField = value;
            }
        }
        
        public double major_diameter {
            get {
                return this.major_diameterField;
            }
            set {
                this.major_diameterField = value;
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
    public partial class torus_featureType {
        
        private torus_feature_nominalType torus_feature_nominalField;
        
        private torus_feature_actualType torus_feature_actualField;

        private torus_featureTypeType typeField;

        public torus_feature_nominalType torus_feature_nominal {
            get {
                return this.torus_feature_nominalField;
            }
            set {
                this.torus_feature_nominalField = value;
            }
        }
        
        public torus_feature_actualType torus_feature_actual {
            get {
                return this.torus_feature_actualField;
            }
            set {
                this.torus_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public torus_featureTypeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
