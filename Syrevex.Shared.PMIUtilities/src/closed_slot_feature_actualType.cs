namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class closed_slot_feature_actualType
    {

        private center_pointType center_pointField;

        private axis_vectorType axis_vectorField;

        private length_vectorType length_vectorField;

        private double widthField;

        private double width_minField;

        private bool width_minFieldSpecified;

        private double width_maxField;

        private bool width_maxFieldSpecified;

        private double lengthField;

        private double length_minField;

        private bool length_minFieldSpecified;

        private double length_maxField;

        private bool length_maxFieldSpecified;

        private double depthField;

        private bool depthFieldSpecified;

        private normalType normalField;

        private double offsetField;

        private bool offsetFieldSpecified;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private tolerance_nominalTypeCoordinate_type coordinate_typeField;

        public closed_slot_feature_actualType()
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

        /// <remarks/>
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

        /// <remarks/>
        public double width_min
        {
            get
            {
                return this.width_minField;
            }
            set
            {
                this.width_minField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool width_minSpecified
        {
            get
            {
                return this.width_minFieldSpecified;
            }
            set
            {
                this.width_minFieldSpecified = value;
            }
        }

        /// <remarks/>
        public double width_max
        {
            get
            {
                return this.width_maxField;
            }
            set
            {
                this.width_maxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool width_maxSpecified
        {
            get
            {
                return this.width_maxFieldSpecified;
            }
            set
            {
                this.width_maxFieldSpecified = value;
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
        public double length_min
        {
            get
            {
                return this.length_minField;
            }
            set
            {
                this.length_minField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool length_minSpecified
        {
            get
            {
                return this.length_minFieldSpecified;
            }
            set
            {
                this.length_minFieldSpecified = value;
            }
        }

        /// <remarks/>
        public double length_max
        {
            get
            {
                return this.length_maxField;
            }
            set
            {
                this.length_maxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool length_maxSpecified
        {
            get
            {
                return this.length_maxFieldSpecified;
            }
            set
            {
                this.length_maxFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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
