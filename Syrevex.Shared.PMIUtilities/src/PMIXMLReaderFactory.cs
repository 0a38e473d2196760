/*
 * Maps a detected PMIFormat to its reader implementation. Unknown or any other format yields null,
 * so callers must check the result.
 */
namespace Syrevex.Shared.PMIUtilities
{
    public class PMIXMLReaderFactory
    {
        static public IPMIXMLReader create(PMIFormat format)
        {
            switch (format)
            {
                case PMIFormat.CADIntegration:
                    return new CADExchangeXMLReader();     
                case PMIFormat.DML30:
                    return new DML301XMLReader();  
                default :
                    return null;
            }
        }
    }
}
