namespace Syrevex.Shared.PMIUtilities
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class constructed_sphere_featureType
    {

        private base_featType[] base_featField;

        private sphere_featureType sphere_featureField;

        private report_dataType[] report_data_listField;

        private constructed_sphere_featureTypeNominals_calculated nominals_calculatedField;

        private constructed_point_featureTypeMethod methodField;

        public constructed_sphere_featureType()
        {
            this.nominals_calculatedField = constructed_sphere_featureTypeNominals_calculated.YES;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("base_feat")]
        public base_featType[] base_feat
        {
            get
            {
                return this.base_featField;
            }
            set
            {
                this.base_featField = value;
            }
        }

        /// <remarks/>
        public sphere_featureType sphere_feature
        {
            get
            {
                return this.sphere_featureField;
            }
            set
            {
                this.sphere_featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("report_data", IsNullable = false)]
        public report_dataType[] report_data_list
        {
            get
            {
                return this.report_data_listField;
            }
            set
            {
                this.report_data_listField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(constructed_sphere_featureTypeNominals_calculated.YES)]
        public constructed_sphere_featureTypeNominals_calculated nominals_calculated
        {
            get
            {
                return this.nominals_calculatedField;
            }
            set
            {
                this.nominals_calculatedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public constructed_point_featureTypeMethod method
        {
            get
            {
                return this.methodField;
            }
            set
            {
                this.methodField = value;
            }
        }
    }
}
