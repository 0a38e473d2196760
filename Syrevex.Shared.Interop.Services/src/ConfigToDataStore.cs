/*
 * Copies every key of the application's appSettings into the data store at startup, as string
 * items named ConfigFile/<key> that hold the setting's value.
 */
using System;
using Syrevex.Shared.Interop.Services.DataStore;
using System.Configuration;
using System.Collections.Specialized;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.Interop.Services
{
    public class ConfigToDataStore : IStartupTask
    {
        public virtual void Start() { }

        public virtual void Execute()
        {
            DataStore.DataStore data = new DataStore.DataStore();
            // Made before any of the items that sit under ConfigFile/.
            data.CreateDir("ConfigFile");
            NameValueCollection appSettings = ConfigurationSettings.AppSettings;
            String[] allSettings = appSettings.AllKeys;
            for (int i = 0; i < allSettings.Length; i++)
            {
                string key = allSettings[i];
                CStringItem.CreateItem("ConfigFile/" + key, appSettings[key], 256, DataFlag.NoFlags);
                CStringItem cstr = new CStringItem("ConfigFile/" + key);
                String test = cstr.Value;
            }
        }

        public virtual void Stop() { }
    }
}
