namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class sphere_feature_actualType
    {

        private center_pointType center_pointField;

        private double diameterField;

        private double diameter_minField;

        private bool diameter_minFieldSpecified;

        private double diameter_maxField;

        private bool diameter_maxFieldSpecified;

        private north_pole_vectorType north_pole_vectorField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        public sphere_feature_actualType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        public double diameter_min
        {
            get
            {
                return this.diameter_minField;
            }
            set
            {
                this.diameter_minField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_minSpecified
        {
            get
            {
                return this.diameter_minFieldSpecified;
            }
            set
            {
                this.diameter_minFieldSpecified = value;
            }
        }

        /// <remarks/>
        public double diameter_max
        {
            get
            {
                return this.diameter_maxField;
            }
            set
            {
                this.diameter_maxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diameter_maxSpecified
        {
            get
            {
                return this.diameter_maxFieldSpecified;
            }
            set
            {
                this.diameter_maxFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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
    }
}
