using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class analysis_dofs_defaultType
    {

        private dofType transxField;

        private dofType transyField;

        private dofType transzField;

        private dofType rotxField;

        private dofType rotyField;

        private dofType rotzField;

        public dofType transx
        {
            get
            {
                return this.transxField;
            }
            set
            {
                this.transxField = value;
            }
        }

        public dofType transy
        {
            get
            {
                return this.transyField;
            }
            set
            {
                this.transyField = value;
            }
        }

        public dofType transz
        {
            get
            {
                return this.transzField;
            }
            set
            {
                this.transzField = value;
            }
        }

        public dofType rotx
        {
            get
            {
                return this.rotxField;
            }
            set
            {
                this.rotxField = value;
            }
        }

        public dofType roty
        {
            get
            {
                return this.rotyField;
            }
            set
            {
                this.rotyField = value;
            }
        }

        public dofType rotz
        {
            get
            {
                return this.rotzField;
            }
            set
            {
                this.rotzField = value;
            }
        }
    }
}
