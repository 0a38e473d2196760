namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum aelpr_analysisTypeSetting {
        LSTSQR,
        MINMAX,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angle_between_deltaTypeOrigin_flag {
        NOMINAL,
        ACTUAL,
        DATUM,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angle_between_limitTypeOrigin_flag {
        NOMINAL,
        ACTUAL,
        DATUM,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angle_deltaTypePerfect_form_at_mmc {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angle_limitTypePerfect_form_at_mmc {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angularity_cyl_zoneTypeDatums_virtual_condition {
        MMC,
        VIRTUAL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angularity_cyl_zoneTypeGrouping_requirement {
        SEPARATE,
        SIMULTANEOUS,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angularity_cyl_zoneTypeMaterial_condition {
        NONE,
        RFS,
        MMC,
        LMC,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angularity_pln_zoneTypeDatums_virtual_condition {
        MMC,
        VIRTUAL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angularity_pln_zoneTypeGrouping_requirement {
        SEPARATE,
        SIMULTANEOUS,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum angularity_pln_zoneTypeMaterial_condition {
        NONE,
        RFS,
        MMC,
        LMC,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum arc_featureTypeType {
        INNER,
        OUTER,
        UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum arc_feature_actualTypeCoordinate_type {
        CARTESIAN,
        CYLINDRICAL,
        POLAR,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum axis_methodTypeSetting {
        MIN_RAD,
        LEAST_SQUARES,
        XSECT_CENTERS,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum axis_pointTypeEnd {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("1")]
        Item1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnum("2")]
        Item2,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum base_featTypeUsing {
        ACTUAL,
        NOMINAL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum cccpst_analysisTypeSetting {
        LSTSQR,
        MINMAX,
        MINCIR,
        MAXINS,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum circle_featureTypeType {
        INNER,
        OUTER,
        UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum closed_slot_featureTypeEnd_type {
        ROUND,
        SQUARE,
        OVAL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum closed_slot_featureTypeType {
        INNER,
        OUTER,
        UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum compensated_defaultTypeCompensated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum composite_positionTypeMaterial_condition {
        NONE,
        RFS,
        MMC,
        LMC,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum composite_positionTypeType {
        SYMMETRY,
        POSITION_CYL,
        POSITION_PLN,
        POSITION_RAD,
        POSITION_ANG,
        POSITION_SPH,
        POSITION_ELONG,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum cone_featureTypeType {
        INNER,
        OUTER,
        UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_circle_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_closed_slot_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_cone_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_cylinder_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_line_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_open_slot_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_pattern_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_plane_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_point_curve_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_point_featureTypeMethod {
        MIDDLE,
        PROJECT,
        INTERSECT,
        TRANSLATE,
        VERTEX,
        BEST_FIT,
        CENTROID,
        PERPENDICULAR,
        PARALLEL,
        TANGENT,
        TANGENT_THRU,
        CURVE,
        OFFSET,
        OFFSET_PERP_TO_1,
        OFFSET_PERP_TO_2,
        PERPENDICULAR_TO_2,
        INTERSECT_PT_LINE,
        INTERSECT_PT_CYL,
        INTERSECT_PT_PLANE,
        INTERSECT_LINE_CYL,
        INTERSECT_LINE_LINE,
        PERPENDICULAR_DMIS,
        PARALLEL_DMIS,
        BEST_FIT_DMIS,
        CONE,
        MOVE_POINT,
        EXTREM,
        NEAR_POINT,
        TANGENT_TO,
        PIERCE,
        COG,
        SGAGE,
        SPART,
        UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_point_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_point_surface_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum constructed_sphere_featureTypeNominals_calculated {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum cortol_deltaTypeDirection {
        XAXIS,
        YAXIS,
        ZAXIS,
        RADIAL,
        RADIUS,
        ANGLE,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum cortol_limitTypeDirection {
        XAXIS,
        YAXIS,
        ZAXIS,
        RADIAL,
        RADIUS,
        ANGLE,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum curve_analysisTypeSetting {
        LSTSQR,
        MINMAX,
        BSPLIN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum cylinder_featureTypeType {
        INNER,
        OUTER,
        UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum datum_featureTypeMaterial_condition {
        NONE,
        RFS,
        MMC,
        LMC,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum datum_featureTypePrecedence {
        PRIMARY,
        SECONDARY,
        TERTIARY,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum datum_featureTypeReference_flag {
        NOMINAL,
        ACTUAL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum datum_letterTypeMaterial_condition {
        NONE,
        RFS,
        MMC,
        LMC,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum datum_letterTypePrecedence {
        PRIMARY,
        SECONDARY,
        TERTIARY,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum diameter_deltaTypeCone_end {
        LARGE,
        SMALL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum diameter_deltaTypePerfect_form_at_mmc {
        YES,
        NO,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum diameter_limitTypeCone_end {
        LARGE,
        SMALL,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum diameter_limitTypePerfect_form_at_mmc {
        YES,
        NO,
    }
}
