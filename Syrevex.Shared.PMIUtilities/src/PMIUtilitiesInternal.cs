using System.Xml.Serialization;
using System.Xml.Schema;

namespace Syrevex.Shared.PMIUtilities
{
    /// <summary>
    /// Types of PMI formats.
    /// </summary>
    public enum PMIFormat
    {
        CADIntegration,
        DML30,
        Unknown
    }

    /// <summary>
    /// PMI reader status
    /// </summary>
    public enum ReadStatus
    {
        /// <summary>
        /// Success is the zero value, so a default or uninitialised ReadStatus reads as success.
        /// </summary>
        Success,
        ValidationFailure,
        XSDLoadFailure,
        XMLLoadFailure
    }

}
