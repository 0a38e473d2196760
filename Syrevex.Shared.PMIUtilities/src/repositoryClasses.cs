using System;
using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class dimensional_inspection_results {
        
        private results_headerType results_headerField;
        
        private transformType[] transform_listField;
        
        private datum_labelType[] datum_definition_listField;
        
        private tolerance_nominalType[] tolerance_nominal_listField;
        
        private feature_listType feature_listField;
        
        private string versionField;
        
        private string idField;
        
        public results_headerType results_header {
            get {
                return this.results_headerField;
            }
            set {
                this.results_headerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("transform", IsNullable=false)]
        public transformType[] transform_list {
            get {
                return this.transform_listField;
            }
            set {
                this.transform_listField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("datum_label", IsNullable=false)]
        public datum_labelType[] datum_definition_list {
            get {
                return this.datum_definition_listField;
            }
            set {
                this.datum_definition_listField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("tolerance_nominal", IsNullable=false)]
        public tolerance_nominalType[] tolerance_nominal_list {
            get {
                return this.tolerance_nominal_listField;
            }
            set {
                this.tolerance_nominal_listField = value;
            }
        }
        
        public feature_listType feature_list {
            get {
                return this.feature_listField;
            }
            set {
                this.feature_listField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class part_coordinate_system {
        
        private transform_3dType transform_3dField;
        
        private string pcs_idField;
        
        public transform_3dType transform_3d {
            get {
                return this.transform_3dField;
            }
            set {
                this.transform_3dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string pcs_id {
            get {
                return this.pcs_idField;
            }
            set {
                this.pcs_idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("poly_line", Namespace="", IsNullable=false)]
    public class poly_lineType {
        
        private pointType[] pointField;
        
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public pointType[] point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
    }
}
