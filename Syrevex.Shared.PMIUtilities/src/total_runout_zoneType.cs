using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class total_runout_zoneType
    {

        private datum_reference_frameType datum_reference_frameField;

        private double tolerance_valueField;

        private angularity_cyl_zoneTypeMaterial_condition material_conditionField;

        private angularity_cyl_zoneTypeGrouping_requirement grouping_requirementField;

        private angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_conditionField;

        public total_runout_zoneType()
        {
            this.material_conditionField = angularity_cyl_zoneTypeMaterial_condition.RFS;
            this.grouping_requirementField = angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS;
            this.datums_virtual_conditionField = angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL;
        }

        public datum_reference_frameType datum_reference_frame
        {
            get
            {
                return this.datum_reference_frameField;
            }
            set
            {
                this.datum_reference_frameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tolerance_value
        {
            get
            {
                return this.tolerance_valueField;
            }
            set
            {
                this.tolerance_valueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeMaterial_condition.RFS)]
        public angularity_cyl_zoneTypeMaterial_condition material_condition
        {
            get
            {
                return this.material_conditionField;
            }
            set
            {
                this.material_conditionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeGrouping_requirement.SIMULTANEOUS)]
        public angularity_cyl_zoneTypeGrouping_requirement grouping_requirement
        {
            get
            {
                return this.grouping_requirementField;
            }
            set
            {
                this.grouping_requirementField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(angularity_cyl_zoneTypeDatums_virtual_condition.VIRTUAL)]
        public angularity_cyl_zoneTypeDatums_virtual_condition datums_virtual_condition
        {
            get
            {
                return this.datums_virtual_conditionField;
            }
            set
            {
                this.datums_virtual_conditionField = value;
            }
        }
    }
}
