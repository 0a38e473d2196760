using System.Reflection;
using System.Xml;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Reads one GAML file embedded in an assembly (resource name: root namespace + "." + file name)
    /// through the GAML element readers, without the application's other GAML files.
    /// </summary>
    public static class EmbeddedGAML
    {
        public static void ReadSingleFile(string fileName, string rootNamespace, Assembly asm)
        {
            GAMLReader reader = new GAMLReader();
            reader.LocateReaders(null);

            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (var stream = asm.GetManifestResourceStream(rootNamespace + "." + fileName))
            {
                document.Load(stream);
            }

            GAMLUtils utils = new GAMLUtils();
            reader.ReadDocument(document, utils, asm, null);
            reader.FinishRead(utils);
        }
    }
}
