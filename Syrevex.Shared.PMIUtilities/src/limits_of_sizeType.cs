using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class limits_of_sizeType
    {

        private limits_of_sizeTypeSetting settingField;

        private bool settingFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public limits_of_sizeTypeSetting setting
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
