// Stand-in for the Majestic-12 HTML parser (not served by any registry here): the chunk that HTMLparser.ParseNext
// hands out, with only the members that 024's HtmlHelper and HtmlToInlinesProcessor use.
using System.Text;

namespace Majestic12
{
    public enum HTMLchunkType
    {
        Text,
        OpenTag,
        CloseTag,
        Comment,
        Script,
    }

    public class HTMLchunk
    {
        public HTMLchunkType oType;
        /// <summary>Tag name in lower case (open and close tags, and the script's own tag).</summary>
        public string sTag = "";
        /// <summary>Text of a text, comment or script chunk (entities decoded in text when asked); raw source of a
        /// tag when the parser keeps raw HTML.</summary>
        public string oHTML = "";
        public int iParams;
        public string[] sParams = new string[0];
        public string[] sValues = new string[0];

        internal string sRaw = "";

        /// <summary>Writes the chunk back as HTML.</summary>
        public string GenerateHTML()
        {
            switch (oType)
            {
                case HTMLchunkType.OpenTag:
                case HTMLchunkType.CloseTag:
                    var sb = new StringBuilder(oType == HTMLchunkType.OpenTag ? "<" : "</").Append(sTag);
                    for (int i = 0; i < iParams; i++)
                    {
                        sb.Append(' ').Append(sParams[i]);
                        if (sValues[i] != null)
                            sb.Append("=\"").Append(sValues[i].Replace("\"", "&quot;")).Append('"');
                    }
                    return sb.Append('>').ToString();
                case HTMLchunkType.Comment:
                    return "<!--" + oHTML + "-->";
                default:
                    return oHTML;
            }
        }

        /// <summary>The chunk's text as it stood in the source.</summary>
        public string GenerateRawHTML()
        {
            return sRaw;
        }
    }
}
