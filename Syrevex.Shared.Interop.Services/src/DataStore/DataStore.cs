using System.Collections.Generic;
using System.Runtime.InteropServices;
using Syrevex.NativeHost;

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

        public void CreateDir(string path)
        {
            NativeDataStore.CreateDir(path);
        }

        /// <summary>
        /// Notifies the receivers of every item in the directory of their current values.
        /// </summary>
        public void Visit(string path)
        {
            NativeDataStore.Visit(path);
        }

        /// <summary>
        /// While true, writing an item's current value again still notifies its receivers.
        /// </summary>
        public bool Forced
        {
            get { return NativeDataStore.Forced; }
            set { NativeDataStore.Forced = value; }
        }
    }
}
