using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class feature_listType
    {

        private feature_analysis_modes_defaultType feature_analysis_modes_defaultField;

        private tolerance_analysis_modes_defaultType tolerance_analysis_modes_defaultField;

        private analysis_dofs_defaultType analysis_dofs_defaultField;

        private featureType[] featureField;

        public feature_analysis_modes_defaultType feature_analysis_modes_default
        {
            get
            {
                return this.feature_analysis_modes_defaultField;
            }
            set
            {
                this.feature_analysis_modes_defaultField = value;
            }
        }

        public tolerance_analysis_modes_defaultType tolerance_analysis_modes_default
        {
            get
            {
                return this.tolerance_analysis_modes_defaultField;
            }
            set
            {
                this.tolerance_analysis_modes_defaultField = value;
            }
        }

        public analysis_dofs_defaultType analysis_dofs_default
        {
            get
            {
                return this.analysis_dofs_defaultField;
            }
            set
            {
                this.analysis_dofs_defaultField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("feature")]
        public featureType[] feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }
    }
}
