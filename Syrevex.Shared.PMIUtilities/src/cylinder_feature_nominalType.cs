namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cylinder_feature_nominalType
    {

        private axis_pointType axis_pointField;

        private axis_vectorType axis_vectorField;

        private double lengthField;

        private bool lengthFieldSpecified;

        private double diameterField;

        private start_vectorType start_vectorField;

        private double angleField;

        private bool angleFieldSpecified;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        public cylinder_feature_nominalType()
        {
            this.coordinate_typeField = tolerance_nominalTypeCoordinate_type.CARTESIAN;
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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
