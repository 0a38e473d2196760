/*
 * Reads the product's name, title, version numbers and file date from the entry assembly. When the
 * entry assembly lacks the matching attribute, each property falls back to its assembly name or
 * version.
 */
using System;
using System.IO;
using System.Reflection;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// The product's identity, read from the program's entry assembly: its product and title
    /// attributes where it has them (else its name), its version and the date of its file.
    /// </summary>
    public class ProductService : IProductService
    {
        /// <summary>
        /// GetEntryAssembly returns null when no managed entry point started the process, and the
        /// executing assembly is used then.
        /// </summary>
        private readonly Assembly _assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

        private T Attribute<T>() where T : Attribute
        {
            // Returns null when the assembly lacks the attribute. The properties below test for
            // that.
            return (T)System.Attribute.GetCustomAttribute(_assembly, typeof(T));
        }

        private Version AssemblyVersion
        {
            get { return _assembly.GetName().Version; }
        }

        public string Name
        {
            get
            {
                var product = Attribute<AssemblyProductAttribute>();
                return product != null ? product.Product : _assembly.GetName().Name;
            }
        }

        public string FullName
        {
            get
            {
                var title = Attribute<AssemblyTitleAttribute>();
                // Without a title this falls back to Name, which may itself fall back to the
                // assembly's simple name.
                return title != null ? title.Title : Name;
            }
        }

        public string Namespace
        {
            get { return _assembly.GetName().Name; }
        }

        public string Version
        {
            get { return AssemblyVersion.ToString(); }
        }

        public string MajorVersion
        {
            get { return AssemblyVersion.Major.ToString(); }
        }

        public string BuildNumber
        {
            get { return AssemblyVersion.Build.ToString(); }
        }

        public string BuildDate
        {
            // This is the assembly file's last write time in local time, not a value stored in the
            // assembly.
            get { return File.GetLastWriteTime(_assembly.Location).ToString("yyyy-MM-dd"); }
        }

        public string InternalVersion
        {
            get
            {
                var informational = Attribute<AssemblyInformationalVersionAttribute>();
                // Without an informational version attribute, this equals Version.
                return informational != null ? informational.InformationalVersion : Version;
            }
        }
    }
}
