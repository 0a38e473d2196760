using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class arc_featureType
    {

        private arc_feature_nominalType arc_feature_nominalField;

        private arc_feature_actualType arc_feature_actualField;

        private arc_featureTypeType typeField;

        public arc_feature_nominalType arc_feature_nominal
        {
            get
            {
                return this.arc_feature_nominalField;
            }
            set
            {
                this.arc_feature_nominalField = value;
            }
        }

        public arc_feature_actualType arc_feature_actual
        {
            get
            {
                return this.arc_feature_actualField;
            }
            set
            {
                this.arc_feature_actualField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public arc_featureTypeType type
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
}
