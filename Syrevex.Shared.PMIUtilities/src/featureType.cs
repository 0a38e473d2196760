using System.Xml.Serialization;

namespace Syrevex.Shared.PMIUtilities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class featureType
    {

        private feature_analysis_modesType feature_analysis_modesField;

        private tolerance_idType[] applied_tolerancesField;

        private object itemField;

        private tolerance_actualType[] tolerance_actual_listField;

        private point_dataType[] point_listField;

        private model_nameType model_nameField;

        private string[] cad_identifierField;

        private string idField;

        private string nameField;

        private featureTypeCommon_space common_spaceField;

        private bool common_spaceFieldSpecified;

        private string descriptionField;

        public feature_analysis_modesType feature_analysis_modes
        {
            get
            {
                return this.feature_analysis_modesField;
            }
            set
            {
                this.feature_analysis_modesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("tolerance_id", IsNullable = false)]
        public tolerance_idType[] applied_tolerances
        {
            get
            {
                return this.applied_tolerancesField;
            }
            set
            {
                this.applied_tolerancesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("arc_feature", typeof(arc_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("circle_feature", typeof(circle_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("closed_slot_feature", typeof(closed_slot_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("cone_feature", typeof(cone_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constant_xsect_feature", typeof(constant_xsect_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_circle_feature", typeof(constructed_circle_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_closed_slot_feature", typeof(constructed_closed_slot_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_cone_feature", typeof(constructed_cone_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_cylinder_feature", typeof(constructed_cylinder_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_line_feature", typeof(constructed_line_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_open_slot_feature", typeof(constructed_open_slot_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_pattern_feature", typeof(constructed_pattern_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_plane_feature", typeof(constructed_plane_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_point_curve_feature", typeof(constructed_point_curve_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_point_feature", typeof(constructed_point_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_point_surface_feature", typeof(constructed_point_surface_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("constructed_sphere_feature", typeof(constructed_sphere_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("cylinder_feature", typeof(cylinder_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("edge_point_feature", typeof(edge_point_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("ellipse_feature", typeof(ellipse_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("line_feature", typeof(line_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("open_slot_feature", typeof(open_slot_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("pattern_feature", typeof(pattern_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("plane_feature", typeof(plane_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("point_curve_feature", typeof(point_curve_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("point_feature", typeof(point_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("point_surface_feature", typeof(point_surface_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("sphere_feature", typeof(sphere_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("surface_of_revolution_feature", typeof(surface_of_revolution_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("torus_feature", typeof(torus_featureType))]
        [System.Xml.Serialization.XmlElementAttribute("unknown_feature", typeof(unknown_featureType))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("tolerance_actual", IsNullable = false)]
        public tolerance_actualType[] tolerance_actual_list
        {
            get
            {
                return this.tolerance_actual_listField;
            }
            set
            {
                this.tolerance_actual_listField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("point_data", IsNullable = false)]
        public point_dataType[] point_list
        {
            get
            {
                return this.point_listField;
            }
            set
            {
                this.point_listField = value;
            }
        }

        public model_nameType model_name
        {
            get
            {
                return this.model_nameField;
            }
            set
            {
                this.model_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cad_identifier")]
        public string[] cad_identifier
        {
            get
            {
                return this.cad_identifierField;
            }
            set
            {
                this.cad_identifierField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public featureTypeCommon_space common_space
        {
            get
            {
                return this.common_spaceField;
            }
            set
            {
                this.common_spaceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool common_spaceSpecified
        {
            get
            {
                return this.common_spaceFieldSpecified;
            }
            set
            {
                this.common_spaceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
    }
}
