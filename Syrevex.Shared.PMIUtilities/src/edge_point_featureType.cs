using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class edge_point_featureType
    {

        private edge_point_feature_nominalType edge_point_feature_nominalField;

        private edge_point_feature_actualType edge_point_feature_actualField;

        private edge_point_featureTypePoint_type point_typeField;

        private bool point_typeFieldSpecified;

        public edge_point_feature_nominalType edge_point_feature_nominal
        {
            get
            {
                return this.edge_point_feature_nominalField;
            }
            set
            {
                this.edge_point_feature_nominalField = value;
            }
        }

        public edge_point_feature_actualType edge_point_feature_actual
        {
            get
            {
                return this.edge_point_feature_actualField;
            }
            set
            {
                this.edge_point_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public edge_point_featureTypePoint_type point_type
        {
            get
            {
                return this.point_typeField;
            }
            set
            {
                this.point_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool point_typeSpecified
        {
            get
            {
                return this.point_typeFieldSpecified;
            }
            set
            {
                this.point_typeFieldSpecified = value;
            }
        }
    }
}
