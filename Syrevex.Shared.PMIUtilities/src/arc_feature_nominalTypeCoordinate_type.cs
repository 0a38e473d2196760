namespace Syrevex.Shared.PMIUtilities
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public enum arc_feature_nominalTypeCoordinate_type
    {
        CARTESIAN,
        CYLINDRICAL,
        POLAR
    }
}
