namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ellipse_feature_actualType {
        
        private focus_pointType[] focus_pointField;
        
        private normalType normalField;
        
        private double minor_diameterField;
        
        private bool minor_diameterFieldSpecified;
        
        private double major_diameterField;
        
        private bool major_diameterFieldSpecified;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public ellipse_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("focus_point")]
        public focus_pointType[] focus_point {
            get {
                return this.focus_pointField;
            }
            set {
                this.focus_pointField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minor_diameterSpecified {
            get {
                return this.minor_diameterFieldSpecified;
            }
            set {
                this.minor_diameterFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool major_diameterSpecified {
            get {
                return this.major_diameterFieldSpecified;
            }
            set {
                this.major_diameterFieldSpecified = value;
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
    public partial class ellipse_feature_nominalType {
        
        private focus_pointType[] focus_pointField;
        
        private normalType normalField;
        
        private double minor_diameterField;
        
        private bool minor_diameterFieldSpecified;
        
        private double major_diameterField;
        
        private bool major_diameterFieldSpecified;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public ellipse_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("focus_point")]
        public focus_pointType[] focus_point {
            get {
                return this.focus_pointField;
            }
            set {
                this.focus_pointField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minor_diameterSpecified {
            get {
                return this.minor_diameterFieldSpecified;
            }
            set {
                this.minor_diameterFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool major_diameterSpecified {
            get {
                return this.major_diameterFieldSpecified;
            }
            set {
                this.major_diameterFieldSpecified = value;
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
    public partial class ellipse_featureType {
        
        private ellipse_feature_nominalType ellipse_feature_nominalField;
        
        private ellipse_feature_actualType ellipse_feature_actualField;

        private ellipse_featureTypeType typeField;

        public ellipse_feature_nominalType ellipse_feature_nominal {
            get {
                return this.ellipse_feature_nominalField;
            }
            set {
                this.ellipse_feature_nominalField = value;
            }
        }
        
        public ellipse_feature_actualType ellipse_feature_actual {
            get {
                return this.ellipse_feature_actualField;
            }
            set {
                this.ellipse_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ellipse_featureTypeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
