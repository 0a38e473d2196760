using System;
using System.Windows.Controls;
using System.Reflection;

namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    /// <summary>
    /// Applied to an assembly, once per markup file the module contributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class GAMLFileAttribute : Attribute
    {
        private String _fileName;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fileName">The file name of the GAML file to retrieve.  Exclude the .gaml extension.</param>
        public GAMLFileAttribute(String fileName)
        {
            this.FileName = fileName;
        }

        public String FileName
        {
            get { return _fileName; }
            // Private setter, so the name is fixed once the constructor runs.
            private set { _fileName = value; }
        }
    }
}
