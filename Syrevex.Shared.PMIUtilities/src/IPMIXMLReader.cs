#pragma warning disable 1591 // Disable XML Documentation Comments


namespace Syrevex.Shared.PMIUtilities
{
    /// <summary>
    /// The IPMIXMLReader interface serves as the basis for any
    /// PMI XML reader associated with the PMI XML Reader Library.
    /// The PMI XML Reader library has two different PMI XML
    /// readers: PMI XML CAD Integration Reader, and the PMI XML
    /// DML30 Reader.
    /// </summary>
    public interface IPMIXMLReader
    {
        /// <summary>
        /// The xsdFile names the schema used for the read. The result tells validation, schema-load
        /// and XML-load failures apart.
        /// </summary>
        ReadStatus readXML( string xmlFile, string xsdFile );

        /// <summary>
        /// Same as readXML, but the XML is passed as text instead of a file path.
        /// </summary>
        ReadStatus readXMLFromString( string xmlData, string xsdFile );

        /// <summary>
        /// Gives detail to go with a ReadStatus other than Success.
        /// </summary>
        string getErrorString();

        string getWarningString();

        /// <summary>
        /// Each create method hands the parsed items to the given creator and returns its own
        /// status.
        /// </summary>
        ReadStatus createLocationSets(IPMICreator creator);

        ReadStatus createSelectionGroups(IPMICreator creator);

        ReadStatus createDimensions(IPMICreator creator);

        ReadStatus createFeatures( IPMICreator creator );

        ReadStatus createSpectrums( IPMICreator creator );

        ReadStatus createAnalysis( IPMICreator creator );

        ReadStatus createCallouts( IPMICreator creator );

        ReadStatus createTolerances( IPMICreator creator );

        ReadStatus createMeasuredPointSets( IPMICreator creator );

        ReadStatus createSections( IPMICreator creator );

        ReadStatus createSelections( IPMICreator creator );
        
        ReadStatus setDisplayUnits(IPMICreator creator);
    }
}
#pragma warning restore 1591 // Re-Enable XML Documentation Comments
