namespace Syrevex.Shared.UI.WPF.Addins
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The add-in definition model read from *.geopx files:
    /// an Addin element, optionally holding one Ribbon of Tab, Group and Button elements.
    /// </summary>
    public abstract class GEOPXElement
    {
    }

    public enum GEOPXSize { Large, Medium, Small }

    public class GEOPXControl : GEOPXElement
    {
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Text;
        [XmlAttribute] public string Image;
        [XmlAttribute] public string Command;
        [XmlAttribute] public string Script;
        [XmlAttribute] public string MinPyVersion;
        [XmlAttribute] public GEOPXSize Size = GEOPXSize.Large;
        [XmlAttribute] public double MinWidth;
        [XmlAttribute] public string Style;

        [XmlElement("Ribbon", typeof(GEOPXRibbon))]
        [XmlElement("Tab", typeof(GEOPXTab))]
        [XmlElement("Group", typeof(GEOPXGroup))]
        [XmlElement("Button", typeof(GEOPXButton))]
        public List<GEOPXElement> Items = new List<GEOPXElement>();

        [XmlIgnore]
        public bool HasItems { get { return Items.Count > 0; } }
    }

    [XmlRoot("Addin")]
    public class GEOPXAddin : GEOPXControl
    {
        [XmlAttribute] public string Tab;
        [XmlAttribute] public string Group;
        [XmlAttribute] public string Assembly;
        [XmlAttribute] public string TypeName;
    }

    [XmlRoot("Ribbon")]
    public class GEOPXRibbon : GEOPXElement
    {
        [XmlElement("Tab")]
        public List<GEOPXTab> Tabs = new List<GEOPXTab>();
    }

    public class GEOPXTab : GEOPXControl { }

    public class GEOPXGroup : GEOPXControl { }

    public class GEOPXButton : GEOPXControl { }

    public partial class Addin
    {
        /// <summary>
        /// Reads a GEOPX element of type T from its XML text; false, with Element null, when the
        /// text is empty or not a T.
        /// </summary>
        static Boolean TryParseInternal<T>(String Xml, out T Element) where T : GEOPXElement
        {
            Element = default(T);
            if (String.IsNullOrEmpty(Xml)) return false;
            try
            {
                using (var Reader = new System.IO.StringReader(Xml))
                {
                    Element = (T)new XmlSerializer(typeof(T)).Deserialize(Reader);
                }
                return Element != null;
            }
            catch (InvalidOperationException)
            {
                Element = default(T);
                return false;
            }
        }
    }
}
