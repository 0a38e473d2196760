namespace Syrevex.Shared.PMIUtilities {
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        angleTolerance,
        
        /// <remarks/>
        distanceTolerance,
        
        /// <remarks/>
        plusMinusAngleTolerance,
        
        /// <remarks/>
        plusMinusAngleVectorTolerance,
        
        /// <remarks/>
        plusMinusTolerance,
        
        /// <remarks/>
        plusMinusVectorTolerance,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        circle,
        
        /// <remarks/>
        cone,
        
        /// <remarks/>
        coordinateSystem,
        
        /// <remarks/>
        csys,
        
        /// <remarks/>
        cylinder,
        
        /// <remarks/>
        edge,
        
        /// <remarks/>
        face,
        
        /// <remarks/>
        line,
        
        /// <remarks/>
        ovalSlot,
        
        /// <remarks/>
        parallelPlanes,
        
        /// <remarks/>
        plane,
        
        /// <remarks/>
        point,
        
        /// <remarks/>
        rectangularSlot,
        
        /// <remarks/>
        roundedSlot,
        
        /// <remarks/>
        sphere,
        
        /// <remarks/>
        targetPoint,
        
        /// <remarks/>
        torus,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        
        /// <remarks/>
        height,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        diameter,
        
        /// <remarks/>
        featureGroupReference,
        
        /// <remarks/>
        index,
        
        /// <remarks/>
        locationReference,
        
        /// <remarks/>
        movable,
        
        /// <remarks/>
        rectangle,
        
        /// <remarks/>
        square,
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlType(IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        dimensionReference,
        
        /// <remarks/>
        featureGroupReference,
        
        /// <remarks/>
        grouping,
        
        /// <remarks/>
        perfectForm,
        
        /// <remarks/>
        pointDistribution,
        
        /// <remarks/>
        typelessFeatureControlFrame,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum alignmentType {
        auto,
        bestfit,
        feature,
        rps,
        csys,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum angular {
        radians,
        degrees,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum calloutTypes {
        perpendicularity,
        flatness,
        cylindricity,
        parallelism,
        angularity,
        position,
        totalRunout,
        surfaceProfile,
        lineProfile,
        circularRunout,
        circularity,
        concentricity,
        straightness,
        symmetry,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum comparisonMode {
        comparison3D,
        comparison3DOrtho,
        comparisonDirectional,
        comparisonPlanar,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum deviationType {
        x,
        y,
        z,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum deviationTypes {
        Dev3D,
        Dev2D,
        WallThickness,
        FeatureCompare,
    }

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    public enum dimensionType {
        Diameter,
        Distance,
    }
}
