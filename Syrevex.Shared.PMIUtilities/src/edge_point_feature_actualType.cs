using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class edge_point_feature_actualType
    {

        private pointType pointField;

        private normalType normalField;

        private adj_normalType adj_normalField;

        private report_dataType[] report_data_listField;

        private string sequence_idField;

        private string reporting_transformField;

        private edge_point_feature_actualTypeCoordinate_type coordinate_typeField;

        public edge_point_feature_actualType()
        {
            this.coordinate_typeField = edge_point_feature_actualTypeCoordinate_type.CARTESIAN;
        }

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
        [System.ComponentModel.DefaultValueAttribute(edge_point_feature_actualTypeCoordinate_type.CARTESIAN)]
        public edge_point_feature_actualTypeCoordinate_type coordinate_type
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
