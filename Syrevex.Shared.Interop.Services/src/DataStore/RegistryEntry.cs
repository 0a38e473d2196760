/*
 * Holds one key and its value as read-only strings, set once in the constructor; nothing in the
 * class changes them afterwards.
 */
namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class RegistryEntry : IRegistryEntry
    {
        public RegistryEntry(string key, string value)
        {
            _key = key;
            _value = value;
        }

        private string _key;

        public virtual string Key
        {
            get { return _key; }
        }

        private string _value;

        public virtual string Value
        {
            get { return _value; }
        }
    }
}
