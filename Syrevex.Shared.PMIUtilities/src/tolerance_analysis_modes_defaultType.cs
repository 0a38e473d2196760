using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tolerance_analysis_modes_defaultType
    {

        private planar_optionType planar_optionField;

        private surface_profile_methodType surface_profile_methodField;

        private surface_profile_offsetType surface_profile_offsetField;

        public planar_optionType planar_option
        {
            get
            {
                return this.planar_optionField;
            }
            set
            {
                this.planar_optionField = value;
            }
        }

        public surface_profile_methodType surface_profile_method
        {
            get
            {
                return this.surface_profile_methodField;
            }
            set
            {
                this.surface_profile_methodField = value;
            }
        }

        public surface_profile_offsetType surface_profile_offset
        {
            get
            {
                return this.surface_profile_offsetField;
            }
            set
            {
                this.surface_profile_offsetField = value;
            }
        }
    }
}
