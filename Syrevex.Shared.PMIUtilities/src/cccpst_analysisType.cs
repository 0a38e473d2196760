using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class cccpst_analysisType
    {

        private cccpst_analysisTypeSetting settingField;

        private bool settingFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public cccpst_analysisTypeSetting setting
        {
            get
            {
                return this.settingField;
            }
            set
            {
                this.settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool settingSpecified
        {
            get
            {
                return this.settingFieldSpecified;
            }
            set
            {
                this.settingFieldSpecified = value;
            }
        }
    }
}
