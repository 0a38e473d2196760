namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cylinder_featureType
    {

        private cylinder_feature_nominalType cylinder_feature_nominalField;

        private cylinder_feature_actualType cylinder_feature_actualField;

        private cylinder_featureTypeType typeField;

        /// <remarks/>
        public cylinder_feature_nominalType cylinder_feature_nominal
        {
            get
            {
                return this.cylinder_feature_nominalField;
            }
            set
            {
                this.cylinder_feature_nominalField = value;
            }
        }

        /// <remarks/>
        public cylinder_feature_actualType cylinder_feature_actual
        {
            get
            {
                return this.cylinder_feature_actualField;
            }
            set
            {
                this.cylinder_feature_actualField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public cylinder_featureTypeType type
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
