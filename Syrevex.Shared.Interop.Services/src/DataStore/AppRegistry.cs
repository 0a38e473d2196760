using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    /// <summary>
    /// The application's own registry of string values by key path, kept by the native core.
    /// </summary>
    public class AppRegistry : IAppRegistry
    {
        public AppRegistry()
        {
        }

        public virtual void Add(string key, string value)
        {
            NativeRegistry.Add(key, value);
        }

        public virtual void remove(string key)
        {
            NativeRegistry.Remove(key);
        }

        /// <summary>
        /// Returns null for a key that holds no value.
        /// </summary>
        public virtual string find(string key)
        {
            return NativeRegistry.Find(key);
        }

        public virtual unsafe IRegistryEnumerator getEnumerator(string baseKey, int level)
        {
            return new RegistryEnumerator(NativeRegistry.Iterate(baseKey, level));
        }
    }
}
