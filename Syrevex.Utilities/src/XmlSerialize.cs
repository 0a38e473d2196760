/*
 * Serializes objects to XML files or strings and back with XmlSerializer, using process-wide
 * settings for encoding, indentation and assembly resolution that every call reads. Reads can
 * register an assembly-resolve handler for the length of one deserialization and remove it
 * afterwards. That handler matches requested assemblies by simple name against those already
 * loaded. A small extension pair escapes and unescapes the five XML special characters in plain
 * strings.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System;
using System.Reflection;
using System.Security.Cryptography;

namespace Syrevex.Utilities
{
    public static class XmlExtensions
    {
        /// <summary>
        /// Replaces &amp; first so that the ampersands of entities added later are not escaped
        /// again: "&lt;" becomes "&amp;lt;", not "&amp;amp;lt;".
        /// </summary>
        public static string Escape(this XmlWriter Writer, string Str)
        {
            return String.Copy(Str).Replace("&", "&amp;").
                Replace("<", "&lt;").
                Replace(">", "&gt;").
                Replace("'", "&apos;").
                Replace("\"", "&quot;");
        }
        /// <summary>
        /// Decodes &amp;amp; last so that an escaped entity survives one round: "&amp;amp;lt;"
        /// becomes "&amp;lt;", not "&lt;".
        /// </summary>
        public static string Unescape(this XmlWriter Writer, string Str)
        {
            return String.Copy(Str).Replace("&lt;", "<").
                Replace("&gt;", ">").
                Replace("&apos;", "'").
                Replace("&quot;", "\"").
                Replace("&amp;", "&");
        }
    }

    public class XmlSerialize
    {
        /// <summary>
        /// Static settings shared by all calls, so changing one affects every later serialization
        /// in the process.
        /// </summary>
        private static Encoding _Encoding = Encoding.UTF8;
        public static Encoding Encoding
        {
            get { return XmlSerialize._Encoding; }
            set { XmlSerialize._Encoding = value; }
        }

        private static Formatting _Formatting = Formatting.Indented;
        public static Formatting Formatting
        {
            get { return XmlSerialize._Formatting; }
            set { XmlSerialize._Formatting = value; }
        }

        private static bool _ResolveWorkingDirectory = false;
        public static bool ResolveWorkingDirectory
        {
            get { return XmlSerialize._ResolveWorkingDirectory; }
            set { XmlSerialize._ResolveWorkingDirectory = value; }
        }

        private static ResolveEventHandler WorkingDirectoryResolver = (sender, args) =>
        {
            Assembly result = null;
            string name = args.Name.Split(',')[0];
            foreach (Assembly assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (name == assem.FullName.Split(',')[0])
                {
                    result = assem;
                    break;
                }
            }
            return result;
        };

        /// <summary>
        /// Registration depends on the value of the flag at the time of each call.
        /// </summary>
        private static void AddResolvers()
        {
            if (ResolveWorkingDirectory)
                AppDomain.CurrentDomain.AssemblyResolve += WorkingDirectoryResolver;
        }

        private static void RemoveResolvers()
        {
            if (ResolveWorkingDirectory)
                AppDomain.CurrentDomain.AssemblyResolve -= WorkingDirectoryResolver;
        }

        public static void ToFile(object ToSerialize, string Dest)
        {
            Type type = ToSerialize.GetType();
            using (XmlTextWriter writer = new XmlTextWriter(Dest, Encoding))
            {
                writer.Formatting = Formatting;
                // The serializer is built from the runtime type, so a derived object is written
                // with its own members.
                XmlSerializer serializer = new XmlSerializer(type);
                serializer.Serialize(writer, ToSerialize);
            }
        }

        public static string ToString(object ToSerialize)
        {
            String result = null;
            Type type = ToSerialize.GetType();
            using (MemoryStream buf = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(buf, Encoding))
                {
                    writer.Formatting = Formatting;
                    XmlSerializer serializer = new XmlSerializer(type);
                    serializer.Serialize(writer, ToSerialize);
                    // Decoded with the same Encoding the writer used.
                    result = Encoding.GetString(buf.ToArray());
                }
            }
            return result;
        }

        public static T FromFile<T>(string Source)
        {
            T obj = default(T);
            AddResolvers();
            try
            {
                using (XmlTextReader reader = new XmlTextReader(Source))
                {
                    // Clearing XmlResolver stops the reader from resolving external references in
                    // the document, such as DTDs.
                    reader.XmlResolver = null;
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    obj = (T)serializer.Deserialize(reader);
                }
            }
            finally
            {
                // Runs even when deserialization throws, so the handler does not stay registered.
                RemoveResolvers();
            }
            return obj;
        }

        public static T FromString<T>(string Xml)
        {
            T obj = default(T);
            AddResolvers();
            try
            {
                // Whitespace before an XML declaration makes the document invalid, hence the trim.
                Xml = Xml.Trim();
                using (MemoryStream buf = new MemoryStream(Encoding.GetBytes(Xml)))
                {
                    using (XmlTextReader reader = new XmlTextReader(buf))
                    {
                        reader.XmlResolver = null;
                        XmlSerializer serializer = new XmlSerializer(typeof(T));
                        obj = (T)serializer.Deserialize(reader);
                    }
                }
            }
            finally
            {
                RemoveResolvers();
            }
            return obj;
        }
    }
}
