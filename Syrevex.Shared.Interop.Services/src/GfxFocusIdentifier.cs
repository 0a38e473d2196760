/*
 * Holds one focus flag per name in a dictionary.
 */
using System.Collections.Generic;

namespace Syrevex.Shared.Interop.Services
{
    public class GfxFocusIdentifier : IGfxFocusIdentifier
    {
        private Dictionary<string, bool> _hasFocus;

        public GfxFocusIdentifier()
        {
            _hasFocus = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Names never set read as false. The setter adds a new name or overwrites the old flag, so
        /// repeated sets never throw; a null name does, since Dictionary rejects null keys.
        /// </summary>
        public virtual bool this[string name]
        {
            get
            {
                if (_hasFocus.ContainsKey(name))
                {
                    return _hasFocus[name];
                }
                return false;
            }
            set
            {
                if (_hasFocus.ContainsKey(name))
                {
                    _hasFocus[name] = value;
                }
                else
                {
                    _hasFocus.Add(name, value);
                }
            }
        }
    }
}
