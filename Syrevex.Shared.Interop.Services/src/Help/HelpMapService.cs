using System.Collections.Generic;
using System.IO;

namespace Syrevex.Shared.Interop.Services.Help
{
    /// <summary>
    /// Help topic URIs by map ID or URL key, read from a help map file.
    /// </summary>
    public class HelpMapService : IHelpMapService
    {
        private Dictionary<string, string> map_ = new Dictionary<string, string>();

        /// <summary>
        /// Reads a map file of "key=uri" lines; lines without '=' are skipped.
        /// </summary>
        public virtual void LoadMap(string mapPath)
        {
            map_.Clear();
            foreach (string line in File.ReadAllLines(mapPath))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    map_[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }
        }

        public virtual string GetTopicUri(string topicKey)
        {
            string uri;
            return map_.TryGetValue(topicKey, out uri) ? uri : string.Empty;
        }
    }
}
