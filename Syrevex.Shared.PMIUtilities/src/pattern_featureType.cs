namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class pattern_featureType {
        
        private feature_idType[] feature_idField;
        
        [System.Xml.Serialization.XmlElementAttribute("feature_id")]
        public feature_idType[] feature_id {
            get {
                return this.feature_idField;
            }
            set {
                this.feature_idField = value;
            }
        }
    }
}
