using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class feature_analysis_modesType
    {

        private aelpr_analysisType aelpr_analysisField;

        private cccpst_analysisType cccpst_analysisField;

        private curve_analysisType curve_analysisField;

        private surface_analysisType surface_analysisField;

        private limits_of_sizeType limits_of_sizeField;

        private axis_methodType axis_methodField;

        private extrapolate_axisType extrapolate_axisField;

        public aelpr_analysisType aelpr_analysis
        {
            get
            {
                return this.aelpr_analysisField;
            }
            set
            {
                this.aelpr_analysisField = value;
            }
        }

        public cccpst_analysisType cccpst_analysis
        {
            get
            {
                return this.cccpst_analysisField;
            }
            set
            {
                this.cccpst_analysisField = value;
            }
        }

        public curve_analysisType curve_analysis
        {
            get
            {
                return this.curve_analysisField;
            }
            set
            {
                this.curve_analysisField = value;
            }
        }

        public surface_analysisType surface_analysis
        {
            get
            {
                return this.surface_analysisField;
            }
            set
            {
                this.surface_analysisField = value;
            }
        }

        public limits_of_sizeType limits_of_size
        {
            get
            {
                return this.limits_of_sizeField;
            }
            set
            {
                this.limits_of_sizeField = value;
            }
        }

        public axis_methodType axis_method
        {
            get
            {
                return this.axis_methodField;
            }
            set
            {
                this.axis_methodField = value;
            }
        }

        public extrapolate_axisType extrapolate_axis
        {
            get
            {
                return this.extrapolate_axisField;
            }
            set
            {
                this.extrapolate_axisField = value;
            }
        }
    }
}
