#pragma warning disable 1591

namespace Syrevex.Shared.PMIUtilities {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class cylinder_feature_actualType {
        
        private axis_pointType axis_pointField;
        
        private axis_vectorType axis_vectorField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private double diameterField;
        
        private double diameter_minField;
        
        private bool diameter_minFieldSpecified;
        
        private double diameter_maxField;
        
        private bool diameter_maxFieldSpecified;
        
        private start_vectorType start_vectorField;
        
        private double angleField;
        
        private bool angleFieldSpecified;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public cylinder_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public axis_pointType axis_point {
            get {
                return this.axis_pointField;
            }
            set {
                this.axis_pointField = value;
            }
        }
        
        /// <remarks/>
        public axis_vectorType axis_vector {
            get {
                return this.axis_vectorField;
            }
            set {
                this.axis_vectorField = value;
            }
        }
        
        /// <remarks/>
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        /// <remarks/>
        public double diameter_min {
            get {
                return this.diameter_minField;
            }
            set {
                this.diameter_minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_minSpecified {
            get {
                return this.diameter_minFieldSpecified;
            }
            set {
                this.diameter_minFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double diameter_max {
            get {
                return this.diameter_maxField;
            }
            set {
                this.diameter_maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_maxSpecified {
            get {
                return this.diameter_maxFieldSpecified;
            }
            set {
                this.diameter_maxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public start_vectorType start_vector {
            get {
                return this.start_vectorField;
            }
            set {
                this.start_vectorField = value;
            }
        }
        
        /// <remarks/>
        public double angle {
            get {
                return this.angleField;
            }
            set {
                this.angleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleSpecified {
            get {
                return this.angleFieldSpecified;
            }
            set {
                this.angleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_circle_featureType {
        
        private object[] itemsField;
        
        private constructed_circle_featureTypeNominals_calculated nominals_calculatedField;
        
        private constructed_point_featureTypeMethod methodField;
        
        public constructed_circle_featureType() {
            this.nominals_calculatedField = constructed_circle_featureTypeNominals_calculated.YES;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_feat", typeof(base_featType))]
        [System.Xml.Serialization.XmlElementAttribute("circle_feature", typeof(circle_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("report_data_list", typeof(report_data_listType))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_circle_featureTypeNominals_calculated.YES)]
        public constructed_circle_featureTypeNominals_calculated nominals_calculated {
            get {
                return this.nominals_calculatedField;
            }
            set {
                this.nominals_calculatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class circle_featureType {
        
        private circle_feature_nominalType circle_feature_nominalField;
        
        private circle_feature_actualType circle_feature_actualField;
        
        private circle_featureTypeType typeField;
        
        /// <remarks/>
        public circle_feature_nominalType circle_feature_nominal {
            get {
                return this.circle_feature_nominalField;
            }
            set {
                this.circle_feature_nominalField = value;
            }
        }
        
        /// <remarks/>
        public circle_feature_actualType circle_feature_actual {
            get {
                return this.circle_feature_actualField;
            }
            set {
                this.circle_feature_actualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public circle_featureTypeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class circle_feature_nominalType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double diameterField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public circle_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public center_pointType center_point {
            get {
                return this.center_pointField;
            }
            set {
                this.center_pointField = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        public double diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class circle_feature_actualType {
        
        private center_pointType center_pointField;
        
        private normalType normalField;
        
        private double diameterField;
        
        private double diameter_minField;
        
        private bool diameter_minFieldSpecified;
        
        private double diameter_maxField;
        
        private bool diameter_maxFieldSpecified;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public circle_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public center_pointType center_point {
            get {
                return this.center_pointField;
            }
            set {
                this.center_pointField = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        public double diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        /// <remarks/>
        public double diameter_min {
            get {
                return this.diameter_minField;
            }
            set {
                this.diameter_minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_minSpecified {
            get {
                return this.diameter_minFieldSpecified;
            }
            set {
                this.diameter_minFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double diameter_max {
            get {
                return this.diameter_maxField;
            }
            set {
                this.diameter_maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_maxSpecified {
            get {
                return this.diameter_maxFieldSpecified;
            }
            set {
                this.diameter_maxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("report_data_list", Namespace="", IsNullable=false)]
    public partial class report_data_listType {
        
        private report_dataType[] report_dataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("report_data")]
        public report_dataType[] report_data {
            get {
                return this.report_dataField;
            }
            set {
                this.report_dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_plane_featureType {
        
        private base_featType[] base_featField;
        
        private plane_featureType plane_featureField;
        
        private report_dataType[] report_data_listField;
        
        private constructed_plane_featureTypeNominals_calculated nominals_calculatedField;
        
        private constructed_point_featureTypeMethod methodField;
        
        public constructed_plane_featureType() {
            this.nominals_calculatedField = constructed_plane_featureTypeNominals_calculated.YES;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat {
            get {
                return this.base_featField;
            }
            set {
                this.base_featField = value;
            }
        }
        
        /// <remarks/>
        public plane_featureType plane_feature {
            get {
                return this.plane_featureField;
            }
            set {
                this.plane_featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_plane_featureTypeNominals_calculated.YES)]
        public constructed_plane_featureTypeNominals_calculated nominals_calculated {
            get {
                return this.nominals_calculatedField;
            }
            set {
                this.nominals_calculatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class plane_featureType {
        
        private plane_feature_nominalType plane_feature_nominalField;
        
        private plane_feature_actualType plane_feature_actualField;
        
        /// <remarks/>
        public plane_feature_nominalType plane_feature_nominal {
            get {
                return this.plane_feature_nominalField;
            }
            set {
                this.plane_feature_nominalField = value;
            }
        }
        
        /// <remarks/>
        public plane_feature_actualType plane_feature_actual {
            get {
                return this.plane_feature_actualField;
            }
            set {
                this.plane_feature_actualField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class plane_feature_nominalType {
        
        private pointType pointField;
        
        private normalType normalField;
        
        private pointType[] poly_lineField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public plane_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public pointType point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("point", IsNullable=false)]
        public pointType[] poly_line {
            get {
                return this.poly_lineField;
            }
            set {
                this.poly_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class plane_feature_actualType {
        
        private pointType pointField;
        
        private normalType normalField;
        
        private pointType[] poly_lineField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public plane_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public pointType point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("point", IsNullable=false)]
        public pointType[] poly_line {
            get {
                return this.poly_lineField;
            }
            set {
                this.poly_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_line_featureType {
        
        private base_featType[] base_featField;
        
        private line_featureType line_featureField;
        
        private report_dataType[] report_data_listField;
        
        private constructed_line_featureTypeNominals_calculated nominals_calculatedField;
        
        private constructed_point_featureTypeMethod methodField;
        
        public constructed_line_featureType() {
            this.nominals_calculatedField = constructed_line_featureTypeNominals_calculated.YES;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat {
            get {
                return this.base_featField;
            }
            set {
                this.base_featField = value;
            }
        }
        
        /// <remarks/>
        public line_featureType line_feature {
            get {
                return this.line_featureField;
            }
            set {
                this.line_featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_line_featureTypeNominals_calculated.YES)]
        public constructed_line_featureTypeNominals_calculated nominals_calculated {
            get {
                return this.nominals_calculatedField;
            }
            set {
                this.nominals_calculatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class line_featureType {
        
        private line_feature_nominalType line_feature_nominalField;
        
        private line_feature_actualType line_feature_actualField;
        
        /// <remarks/>
        public line_feature_nominalType line_feature_nominal {
            get {
                return this.line_feature_nominalField;
            }
            set {
                this.line_feature_nominalField = value;
            }
        }
        
        /// <remarks/>
        public line_feature_actualType line_feature_actual {
            get {
                return this.line_feature_actualField;
            }
            set {
                this.line_feature_actualField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class line_feature_nominalType {
        
        private pointType pointField;
        
        private directionType directionField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private normalType normalField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public line_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public pointType point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public directionType direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class directionType {
        
        private double iField;
        
        private bool iFieldSpecified;
        
        private double jField;
        
        private bool jFieldSpecified;
        
        private double kField;
        
        private bool kFieldSpecified;
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class line_feature_actualType {
        
        private pointType pointField;
        
        private directionType directionField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private normalType normalField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public line_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public pointType point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public directionType direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_point_featureType {
        
        private base_featType[] base_featField;
        
        private point_featureType point_featureField;
        
        private report_dataType[] report_data_listField;
        
        private constructed_point_featureTypeNominals_calculated nominals_calculatedField;
        
        private constructed_point_featureTypeMethod methodField;
        
        public constructed_point_featureType() {
            this.nominals_calculatedField = constructed_point_featureTypeNominals_calculated.YES;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat {
            get {
                return this.base_featField;
            }
            set {
                this.base_featField = value;
            }
        }
        
        /// <remarks/>
        public point_featureType point_feature {
            get {
                return this.point_featureField;
            }
            set {
                this.point_featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_point_featureTypeNominals_calculated.YES)]
        public constructed_point_featureTypeNominals_calculated nominals_calculated {
            get {
                return this.nominals_calculatedField;
            }
            set {
                this.nominals_calculatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_featureType {
        
        private point_feature_nominalType point_feature_nominalField;
        
        private point_feature_actualType point_feature_actualField;
        
        /// <remarks/>
        public point_feature_nominalType point_feature_nominal {
            get {
                return this.point_feature_nominalField;
            }
            set {
                this.point_feature_nominalField = value;
            }
        }
        
        /// <remarks/>
        public point_feature_actualType point_feature_actual {
            get {
                return this.point_feature_actualField;
            }
            set {
                this.point_feature_actualField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_feature_nominalType {
        
        private pointType pointField;
        
        private normalType normalField;
        
        private adj_normalType adj_normalField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public point_feature_nominalType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public pointType point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        public adj_normalType adj_normal {
            get {
                return this.adj_normalField;
            }
            set {
                this.adj_normalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_feature_actualType {
        
        private pointType pointField;
        
        private normalType normalField;
        
        private report_dataType[] report_data_listField;
        
        private string sequence_idField;
        
        private string reporting_transformField;
        
        private tolerance_nominalTypeCoordinate_type coordinate_typeField;
        
        public point_feature_actualType() {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
        
        /// <remarks/>
        public pointType point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        /// <remarks/>
        public normalType normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable=false)]
        public report_dataType[] report_data_list {
            get {
                return this.report_data_listField;
            }
            set {
                this.report_data_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id {
            get {
                return this.sequence_idField;
            }
            set {
                this.sequence_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string reporting_transform {
            get {
                return this.reporting_transformField;
            }
            set {
                this.reporting_transformField = value;
            }
        }
        
        /// <remarks/>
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
}
