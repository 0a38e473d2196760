namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cone_featureType
    {

        private cone_feature_nominalType cone_feature_nominalField;

        private cone_feature_actualType cone_feature_actualField;

        private cone_featureTypeType typeField;

        /// <remarks/>
        public cone_feature_nominalType cone_feature_nominal
        {
            get
            {
                return this.cone_feature_nominalField;
            }
            set
            {
                this.cone_feature_nominalField = value;
            }
        }

        /// <remarks/>
        public cone_feature_actualType cone_feature_actual
        {
            get
            {
                return this.cone_feature_actualField;
            }
            set
            {
                this.cone_feature_actualField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public cone_featureTypeType type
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
