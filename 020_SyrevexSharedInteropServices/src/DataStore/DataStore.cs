using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class DataStore
    {
        /// <summary>
        /// Always returns null, whatever the path or flag; callers must handle null.
        /// </summary>
        public List<string> GetItems(string str, [MarshalAs(UnmanagedType.U1)] bool includeDirectories)
        {
            return null;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public List<string> GetItems(string str)
        {
            return null;
        }
    }
}
