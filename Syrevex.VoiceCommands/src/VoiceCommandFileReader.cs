using System.Xml;
using System.Xml.Serialization;

namespace Syrevex.VoiceCommands
{
    /// <summary>
    /// The contents of VoiceCommands.xml: one VoiceCommand element per phrase.
    /// </summary>
    public class VoiceCommands
    {
        [XmlElement("VoiceCommand")]
        public VoiceCommand[] VoiceCommand = new VoiceCommand[0];
    }

    /// <summary>
    /// A spoken phrase (Question), the reply (Answer, or the sound in WavFile) and the command it runs.
    /// </summary>
    public class VoiceCommand
    {
        public string Question;
        public string Answer;
        public string WavFile;
        public string RefName;
        public string ExtraString;
    }

    public static class VoiceCommandFileReader
    {
        /// <summary>
        /// Reads a voice command file. A missing file surfaces as an InvalidOperationException whose
        /// inner exception is the FileNotFoundException, as the serializer reports it.
        /// </summary>
        public static VoiceCommands Read(string path)
        {
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                return (VoiceCommands)new XmlSerializer(typeof(VoiceCommands)).Deserialize(reader);
            }
        }
    }
}
