namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class unknown_feature_nominalType
    {

        private pointType pointField;

        private normalType normalField;

        private center_pointType center_pointField;

        private double diameterField;

        private bool diameterFieldSpecified;

        private double lengthField;

        private bool lengthFieldSpecified;

        private double widthField;

        private bool widthFieldSpecified;

        private axis_vectorType axis_vectorField;

        private length_vectorType length_vectorField;

        private double depthField;

        private bool depthFieldSpecified;

        private double offsetField;

        private bool offsetFieldSpecified;

        private axis_pointType axis_pointField;

        private double start_lengthField;

        private bool start_lengthFieldSpecified;

        private double end_lengthField;

        private bool end_lengthFieldSpecified;

        private start_vectorType start_vectorField;

        private double angleField;

        private bool angleFieldSpecified;

        private adj_normalType adj_normalField;

        private focus_pointType focus_pointField;

        private double minor_diameterField;

        private bool minor_diameterFieldSpecified;

        private double major_diameterField;

        private bool major_diameterFieldSpecified;

        private pointType[] poly_lineField;

        private north_pole_vectorType north_pole_vectorField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        public pointType point
        {
            get
            {
                return this.pointField;
            }
            set
            {
                this.pointField = value;
            }
        }

        public normalType normal
        {
            get
            {
                return this.normalField;
            }
            set
            {
                this.normalField = value;
            }
        }

        public center_pointType center_point
        {
            get
            {
                return this.center_pointField;
            }
            set
            {
                this.center_pointField = value;
            }
        }

        public double diameter
        {
            get
            {
                return this.diameterField;
            }
            set
            {
                this.diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameterSpecified
        {
            get
            {
                return this.diameterFieldSpecified;
            }
            set
            {
                this.diameterFieldSpecified = value;
            }
        }

        public double length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthSpecified
        {
            get
            {
                return this.lengthFieldSpecified;
            }
            set
            {
                this.lengthFieldSpecified = value;
            }
        }

        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }

        public axis_vectorType axis_vector
        {
            get
            {
                return this.axis_vectorField;
            }
            set
            {
                this.axis_vectorField = value;
            }
        }

        public length_vectorType length_vector
        {
            get
            {
                return this.length_vectorField;
            }
            set
            {
                this.length_vectorField = value;
            }
        }

        public double depth
        {
            get
            {
                return this.depthField;
            }
            set
            {
                this.depthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool depthSpecified
        {
            get
            {
                return this.depthFieldSpecified;
            }
            set
            {
                this.depthFieldSpecified = value;
            }
        }

        public double offset
        {
            get
            {
                return this.offsetField;
            }
            set
            {
                this.offsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetSpecified
        {
            get
            {
                return this.offsetFieldSpecified;
            }
            set
            {
                this.offsetFieldSpecified = value;
            }
        }

        public axis_pointType axis_point
        {
            get
            {
                return this.axis_pointField;
            }
            set
            {
                this.axis_pointField = value;
            }
        }

        public double start_length
        {
            get
            {
                return this.start_lengthField;
            }
            set
            {
                this.start_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_lengthSpecified
        {
            get
            {
                return this.start_lengthFieldSpecified;
            }
            set
            {
                this.start_lengthFieldSpecified = value;
            }
        }

        public double end_length
        {
            get
            {
                return this.end_lengthField;
            }
            set
            {
                this.end_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool end_lengthSpecified
        {
            get
            {
                return this.end_lengthFieldSpecified;
            }
            set
            {
                this.end_lengthFieldSpecified = value;
            }
        }

        public start_vectorType start_vector
        {
            get
            {
                return this.start_vectorField;
            }
            set
            {
                this.start_vectorField = value;
            }
        }

        public double angle
        {
            get
            {
                return this.angleField;
            }
            set
            {
                this.angleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleSpecified
        {
            get
            {
                return this.angleFieldSpecified;
            }
            set
            {
                this.angleFieldSpecified = value;
            }
        }

        public adj_normalType adj_normal
        {
            get
            {
                return this.adj_normalField;
            }
            set
            {
                this.adj_normalField = value;
            }
        }

        public focus_pointType focus_point
        {
            get
            {
                return this.focus_pointField;
            }
            set
            {
                this.focus_pointField = value;
            }
        }

        public double minor_diameter
        {
            get
            {
                return this.minor_diameterField;
            }
            set
            {
                this.minor_diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minor_diameterSpecified
        {
            get
            {
                return this.minor_diameterFieldSpecified;
            }
            set
            {
                this.minor_diameterFieldSpecified = value;
            }
        }

        public double major_diameter
        {
            get
            {
                return this.major_diameterField;
            }
            set
            {
                this.major_diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool major_diameterSpecified
        {
            get
            {
                return this.major_diameterFieldSpecified;
            }
            set
            {
                this.major_diameterFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("point", IsNullable = false)]
        public pointType[] poly_line
        {
            get
            {
                return this.poly_lineField;
            }
            set
            {
                this.poly_lineField = value;
            }
        }

        public north_pole_vectorType north_pole_vector
        {
            get
            {
                return this.north_pole_vectorField;
            }
            set
            {
                this.north_pole_vectorField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string reporting_transform
        {
            get
            {
                return this.reporting_transformField;
            }
            set
            {
                this.reporting_transformField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type
        {
            get
            {
                return this.coordinate_typeField;
            }
            set
            {
                this.coordinate_typeField = value;
            }
        }

        public unknown_feature_nominalType()
        {
            this.start_lengthField = 0D;
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class unknown_featureType
    {

        private unknown_feature_nominalType unknown_feature_nominalField;

        private unknown_feature_actualType unknown_feature_actualField;

        private string typeField;

        public unknown_feature_nominalType unknown_feature_nominal
        {
            get
            {
                return this.unknown_feature_nominalField;
            }
            set
            {
                this.unknown_feature_nominalField = value;
            }
        }

        public unknown_feature_actualType unknown_feature_actual
        {
            get
            {
                return this.unknown_feature_actualField;
            }
            set
            {
                this.unknown_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_point_curve_featureType
    {

        private base_featType[] base_featField;

        private point_curve_featureType point_curve_featureField;

        private report_dataType[] report_data_listField;

        private constructed_point_curve_featureTypeNominals_calculated nominals_calculatedField;

        private constructed_point_featureTypeMethod methodField;

        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat
        {
            get
            {
                return this.base_featField;
            }
            set
            {
                this.base_featField = value;
            }
        }

        public point_curve_featureType point_curve_feature
        {
            get
            {
                return this.point_curve_featureField;
            }
            set
            {
                this.point_curve_featureField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_point_curve_featureTypeNominals_calculated.YES)]
        public constructed_point_curve_featureTypeNominals_calculated nominals_calculated
        {
            get
            {
                return this.nominals_calculatedField;
            }
            set
            {
                this.nominals_calculatedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method
        {
            get
            {
                return this.methodField;
            }
            set
            {
                this.methodField = value;
            }
        }

        public constructed_point_curve_featureType()
        {
            this.nominals_calculatedField = constructed_point_curve_featureTypeNominals_calculated.YES;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class base_featType
    {

        private string featField;

        private base_featTypeUsing usingField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string feat
        {
            get
            {
                return this.featField;
            }
            set
            {
                this.featField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(base_featTypeUsing.ACTUAL)]
        public base_featTypeUsing @using
        {
            get
            {
                return this.usingField;
            }
            set
            {
                this.usingField = value;
            }
        }

        public base_featType()
        {
            this.usingField = base_featTypeUsing.ACTUAL;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_curve_featureType
    {

        private point_curve_feature_nominalType point_curve_feature_nominalField;

        private point_curve_feature_actualType point_curve_feature_actualField;

        public point_curve_feature_nominalType point_curve_feature_nominal
        {
            get
            {
                return this.point_curve_feature_nominalField;
            }
            set
            {
                this.point_curve_feature_nominalField = value;
            }
        }

        public point_curve_feature_actualType point_curve_feature_actual
        {
            get
            {
                return this.point_curve_feature_actualField;
            }
            set
            {
                this.point_curve_feature_actualField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_curve_feature_nominalType
    {

        private point_dataType[] point_listField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        [System.Xml.Serialization.XmlArrayItemAttribute("point_data", IsNullable = false)]
        public point_dataType[] point_list
        {
            get
            {
                return this.point_listField;
            }
            set
            {
                this.point_listField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string reporting_transform
        {
            get
            {
                return this.reporting_transformField;
            }
            set
            {
                this.reporting_transformField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type
        {
            get
            {
                return this.coordinate_typeField;
            }
            set
            {
                this.coordinate_typeField = value;
            }
        }

        public point_curve_feature_nominalType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_dataType
    {

        private nominal_pointType nominal_pointField;

        private measured_pointType measured_pointField;

        private string idField;

        private string sequence_idField;

        public nominal_pointType nominal_point
        {
            get
            {
                return this.nominal_pointField;
            }
            set
            {
                this.nominal_pointField = value;
            }
        }

        public measured_pointType measured_point
        {
            get
            {
                return this.measured_pointField;
            }
            set
            {
                this.measured_pointField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class nominal_pointType
    {

        private pointType pointField;

        private normalType normalField;

        public pointType point
        {
            get
            {
                return this.pointField;
            }
            set
            {
                this.pointField = value;
            }
        }

        public normalType normal
        {
            get
            {
                return this.normalField;
            }
            set
            {
                this.normalField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class measured_pointType
    {

        private pointType pointField;

        private normalType normalField;

        private double ball_radiusField;

        private bool ball_radiusFieldSpecified;

        private measured_pointTypeCompensated compensatedField;

        private bool compensatedFieldSpecified;

        public pointType point
        {
            get
            {
                return this.pointField;
            }
            set
            {
                this.pointField = value;
            }
        }

        public normalType normal
        {
            get
            {
                return this.normalField;
            }
            set
            {
                this.normalField = value;
            }
        }

        public double ball_radius
        {
            get
            {
                return this.ball_radiusField;
            }
            set
            {
                this.ball_radiusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ball_radiusSpecified
        {
            get
            {
                return this.ball_radiusFieldSpecified;
            }
            set
            {
                this.ball_radiusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public measured_pointTypeCompensated compensated
        {
            get
            {
                return this.compensatedField;
            }
            set
            {
                this.compensatedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compensatedSpecified
        {
            get
            {
                return this.compensatedFieldSpecified;
            }
            set
            {
                this.compensatedFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_curve_feature_actualType
    {

        private point_dataType[] point_listField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        [System.Xml.Serialization.XmlArrayItemAttribute("point_data", IsNullable = false)]
        public point_dataType[] point_list
        {
            get
            {
                return this.point_listField;
            }
            set
            {
                this.point_listField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string reporting_transform
        {
            get
            {
                return this.reporting_transformField;
            }
            set
            {
                this.reporting_transformField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type
        {
            get
            {
                return this.coordinate_typeField;
            }
            set
            {
                this.coordinate_typeField = value;
            }
        }

        public point_curve_feature_actualType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_point_surface_featureType
    {

        private base_featType[] base_featField;

        private point_surface_featureType point_surface_featureField;

        private report_dataType[] report_data_listField;

        private constructed_point_surface_featureTypeNominals_calculated nominals_calculatedField;

        private constructed_point_featureTypeMethod methodField;

        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat
        {
            get
            {
                return this.base_featField;
            }
            set
            {
                this.base_featField = value;
            }
        }

        public point_surface_featureType point_surface_feature
        {
            get
            {
                return this.point_surface_featureField;
            }
            set
            {
                this.point_surface_featureField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_point_surface_featureTypeNominals_calculated.YES)]
        public constructed_point_surface_featureTypeNominals_calculated nominals_calculated
        {
            get
            {
                return this.nominals_calculatedField;
            }
            set
            {
                this.nominals_calculatedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method
        {
            get
            {
                return this.methodField;
            }
            set
            {
                this.methodField = value;
            }
        }

        public constructed_point_surface_featureType()
        {
            this.nominals_calculatedField = constructed_point_surface_featureTypeNominals_calculated.YES;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_surface_featureType
    {

        private point_surface_feature_nominalType point_surface_feature_nominalField;

        private point_surface_feature_actualType point_surface_feature_actualField;

        public point_surface_feature_nominalType point_surface_feature_nominal
        {
            get
            {
                return this.point_surface_feature_nominalField;
            }
            set
            {
                this.point_surface_feature_nominalField = value;
            }
        }

        public point_surface_feature_actualType point_surface_feature_actual
        {
            get
            {
                return this.point_surface_feature_actualField;
            }
            set
            {
                this.point_surface_feature_actualField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_surface_feature_nominalType
    {

        private point_dataType[] point_listField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        [System.Xml.Serialization.XmlArrayItemAttribute("point_data", IsNullable = false)]
        public point_dataType[] point_list
        {
            get
            {
                return this.point_listField;
            }
            set
            {
                this.point_listField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string reporting_transform
        {
            get
            {
                return this.reporting_transformField;
            }
            set
            {
                this.reporting_transformField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type
        {
            get
            {
                return this.coordinate_typeField;
            }
            set
            {
                this.coordinate_typeField = value;
            }
        }

        public point_surface_feature_nominalType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class point_surface_feature_actualType
    {

        private point_dataType[] point_listField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        [System.Xml.Serialization.XmlArrayItemAttribute("point_data", IsNullable = false)]
        public point_dataType[] point_list
        {
            get
            {
                return this.point_listField;
            }
            set
            {
                this.point_listField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string reporting_transform
        {
            get
            {
                return this.reporting_transformField;
            }
            set
            {
                this.reporting_transformField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type
        {
            get
            {
                return this.coordinate_typeField;
            }
            set
            {
                this.coordinate_typeField = value;
            }
        }

        public point_surface_feature_actualType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class constructed_open_slot_featureType
    {

        private base_featType[] base_featField;

        private closed_slot_featureType open_slot_featureField;

        private report_dataType[] report_data_listField;

        private constructed_open_slot_featureTypeNominals_calculated nominals_calculatedField;

        private constructed_point_featureTypeMethod methodField;

        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat
        {
            get
            {
                return this.base_featField;
            }
            set
            {
                this.base_featField = value;
            }
        }

        public closed_slot_featureType open_slot_feature
        {
            get
            {
                return this.open_slot_featureField;
            }
            set
            {
                this.open_slot_featureField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_open_slot_featureTypeNominals_calculated.YES)]
        public constructed_open_slot_featureTypeNominals_calculated nominals_calculated
        {
            get
            {
                return this.nominals_calculatedField;
            }
            set
            {
                this.nominals_calculatedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method
        {
            get
            {
                return this.methodField;
            }
            set
            {
                this.methodField = value;
            }
        }

        public constructed_open_slot_featureType()
        {
            this.nominals_calculatedField = constructed_open_slot_featureTypeNominals_calculated.YES;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class closed_slot_featureType
    {

        private closed_slot_feature_nominalType closed_slot_feature_nominalField;

        private closed_slot_feature_actualType closed_slot_feature_actualField;

        private closed_slot_featureTypeType typeField;

        private closed_slot_featureTypeEnd_type end_typeField;

        public closed_slot_feature_nominalType closed_slot_feature_nominal
        {
            get
            {
                return this.closed_slot_feature_nominalField;
            }
            set
            {
                this.closed_slot_feature_nominalField = value;
            }
        }

        public closed_slot_feature_actualType closed_slot_feature_actual
        {
            get
            {
                return this.closed_slot_feature_actualField;
            }
            set
            {
                this.closed_slot_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public closed_slot_featureTypeType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(closed_slot_featureTypeEnd_type.ROUND)]
        public closed_slot_featureTypeEnd_type end_type
        {
            get
            {
                return this.end_typeField;
            }
            set
            {
                this.end_typeField = value;
            }
        }

        public closed_slot_featureType()
        {
            this.end_typeField = closed_slot_featureTypeEnd_type.ROUND;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class closed_slot_feature_nominalType
    {

        private center_pointType center_pointField;

        private axis_vectorType axis_vectorField;

        private length_vectorType length_vectorField;

        private double widthField;

        private double lengthField;

        private double depthField;

        private bool depthFieldSpecified;

        private normalType normalField;

        private double offsetField;

        private bool offsetFieldSpecified;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        public center_pointType center_point
        {
            get
            {
                return this.center_pointField;
            }
            set
            {
                this.center_pointField = value;
            }
        }

        public axis_vectorType axis_vector
        {
            get
            {
                return this.axis_vectorField;
            }
            set
            {
                this.axis_vectorField = value;
            }
        }

        public length_vectorType length_vector
        {
            get
            {
                return this.length_vectorField;
            }
            set
            {
                this.length_vectorField = value;
            }
        }

        public double width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        public double length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        public double depth
        {
            get
            {
                return this.depthField;
            }
            set
            {
                this.depthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool depthSpecified
        {
            get
            {
                return this.depthFieldSpecified;
            }
            set
            {
                this.depthFieldSpecified = value;
            }
        }

        public normalType normal
        {
            get
            {
                return this.normalField;
            }
            set
            {
                this.normalField = value;
            }
        }

        public double offset
        {
            get
            {
                return this.offsetField;
            }
            set
            {
                this.offsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetSpecified
        {
            get
            {
                return this.offsetFieldSpecified;
            }
            set
            {
                this.offsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sequence_id
        {
            get
            {
                return this.sequence_idField;
            }
            set
            {
                this.sequence_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "IDREF")]
        public string reporting_transform
        {
            get
            {
                return this.reporting_transformField;
            }
            set
            {
                this.reporting_transformField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tolerance_nominalTypeCoordinate_type.CARTESIAN)]
        public tolerance_nominalTypeCoordinate_type coordinate_type
        {
            get
            {
                return this.coordinate_typeField;
            }
            set
            {
                this.coordinate_typeField = value;
            }
        }

        public closed_slot_feature_nominalType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }
    }
}
