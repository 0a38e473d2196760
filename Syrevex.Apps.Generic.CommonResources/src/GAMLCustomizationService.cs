using System;
using System.Configuration;
using System.Reflection;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Where the ribbon layout lives: on disk, not embedded, in the program's folder, under the
    /// name of the program's "GAML" setting (the file GAMLReader reads).
    /// </summary>
    public class GAMLCustomizationService : IGAMLCustomizationService
    {
        public bool IsEmbedded
        {
            get { return false; }
        }

        public Assembly EmbeddedAssembly
        {
            get { return null; }
        }

        public string EmbeddedResourcePath
        {
            get { return ""; }
        }

        public string RootFolderPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public string MainFileName
        {
            get { return ConfigurationManager.AppSettings["GAML"]; }
        }

        /// <summary>
        /// Read embedded in the application assembly, under its root namespace, in Viewer Mode.
        /// </summary>
        public string NoLicenseFileName
        {
            get { return "NoLicense.gaml"; }
        }

        /// <summary>
        /// The default command image, by name in the image store.
        /// </summary>
        public string ImagePath
        {
            get { return "questionmark.png"; }
        }

        public bool IsStudio
        {
            get { return false; }
        }
    }
}
