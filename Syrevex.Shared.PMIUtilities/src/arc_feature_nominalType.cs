using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class arc_feature_nominalType
    {

        private center_pointType center_pointField;

        private normalType normalField;

        private double diameterField;

        private start_vectorType start_vectorField;

        private double angleField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private arc_feature_nominalTypeCoordinate_type coordinate_typeField;

        public arc_feature_nominalType()
        {
            this.coordinate_typeField = arc_feature_nominalTypeCoordinate_type.CARTESIAN;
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
        [System.ComponentModel.DefaultValueAttribute(arc_feature_nominalTypeCoordinate_type.CARTESIAN)]
        public arc_feature_nominalTypeCoordinate_type coordinate_type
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
