using System.Globalization;
using System.Resources;

namespace EVDARIA.Properties
{
    /// <summary>
    /// The program's strings, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("EVDARIA.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string UpdateFirmware { get { return ResourceManager.GetString("UpdateFirmware", Culture); } }
        internal static string UpdateFirmwareQuestion { get { return ResourceManager.GetString("UpdateFirmwareQuestion", Culture); } }
        internal static string UpdatingFirmware { get { return ResourceManager.GetString("UpdatingFirmware", Culture); } }
        internal static string FirmwareRefused { get { return ResourceManager.GetString("FirmwareRefused", Culture); } }
        internal static string ConfiguringNetwork { get { return ResourceManager.GetString("ConfiguringNetwork", Culture); } }
        internal static string Cancel { get { return ResourceManager.GetString("Cancel", Culture); } }
        internal static string Ok { get { return ResourceManager.GetString("Ok", Culture); } }
    }
}
