namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class arc_feature_actualType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double diameterField;
        
        private double diameter_minField;
        
        private bool diameter_minFieldSpecified;
        
        private double diameter_maxField;
        
        private bool diameter_maxFieldSpecified;
        
        private start_vectorType start_vectorField;
        
        private double angleField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private arc_feature_actualTypeCoordinate_type coordinate_typeField;
        
        public arc_feature_actualType() {
            this.coordinate_typeField = arc_feature_actualTypeCoordinate_type.CARTESIAN;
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
        
        public double diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        public double diameter_min {
            get {
                return this.diameter_minField;
            }
            set {
                this.diameter_minField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_minSpecified {
            get {
                return this.diameter_minFieldSpecified;
            }
            set {
                this.diameter_minFieldSpecified = value;
            }
        }
        
        public double diameter_max {
            get {
                return this.diameter_maxField;
            }
            set {
                this.diameter_maxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_maxSpecified {
            get {
                return this.diameter_maxFieldSpecified;
            }
            set {
                this.diameter_maxFieldSpecified = value;
            }
        }
        
        public start_vectorType start_vector {
            get {
                return this.start_vectorField;
            }
            set {
                this.start_vectorField = value;
            }
        }
        
        public double angle {
            get {
                return this.angleField;
            }
            set {
                this.angleField = value;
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
        [System.ComponentModel.DefaultValueAttribute(arc_feature_actualTypeCoordinate_type.CARTESIAN)]
        public arc_feature_actualTypeCoordinate_type coordinate_type {
            get {
                return this.coordinate_typeField;
            }
            set {
                this.coordinate_typeField = value;
            }
        }
    }
}
