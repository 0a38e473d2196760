/*
 * XML-serializable records of Quick Access Toolbar placeholders. Each holds a target tool id and
 * type as attributes and can be turned back into a QatPlaceholderTool. QATItems is the root
 * element "QAT", with each record written as an "Item" element.
 */
using System;
using Infragistics.Windows.Ribbon;
using System.Xml.Serialization;

namespace Syrevex.CustomGuiService
{
    public class PersistantQATItem
    {
        [XmlAttribute]
        public string ToolId;
        [XmlAttribute]
        public QatPlaceholderToolType Type;

        /// <summary>
        /// Parameterless constructors let XmlSerializer create these types while reading.
        /// </summary>
        public PersistantQATItem()
        {}

        public PersistantQATItem(QatPlaceholderTool tool)
        {
            ToolId = tool.TargetId;
            Type = tool.TargetType;
        }

        public PersistantQATItem(string s, QatPlaceholderToolType t)
        {
            ToolId = s;
            Type = t;
        }

        public QatPlaceholderTool getQatPlaceholderTool()
        {
            // A new placeholder is built from the stored id and type, so a saved toolbar layout
            // can be rebuilt.
            return new QatPlaceholderTool(ToolId, Type);
        }
    }

    [XmlRoot("QAT")]
    public class QATItems
    {
        [XmlElement("Item")]
        public System.Collections.Generic.List<PersistantQATItem> PersistantQATItem = new System.Collections.Generic.List<PersistantQATItem>();

        public QATItems()
        {}
    }
}
