namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class sphere_featureType
    {

        private sphere_feature_nominalType sphere_feature_nominalField;

        private sphere_feature_actualType sphere_feature_actualField;

        private sphere_featureTypeType typeField;

        /// <remarks/>
        public sphere_feature_nominalType sphere_feature_nominal
        {
            get
            {
                return this.sphere_feature_nominalField;
            }
            set
            {
                this.sphere_feature_nominalField = value;
            }
        }

        /// <remarks/>
        public sphere_feature_actualType sphere_feature_actual
        {
            get
            {
                return this.sphere_feature_actualField;
            }
            set
            {
                this.sphere_feature_actualField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sphere_featureTypeType type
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
