/*
 * Reads one XML node using IGAMLUtils and an assembly; PostRead takes only the utilities.
 */
using System.Xml;
using System.Reflection;

namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    public interface IGAMLElementReader
    {
        void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy);
        void PostRead(IGAMLUtils utils);
    }
}
