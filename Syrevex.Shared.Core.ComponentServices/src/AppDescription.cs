using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Reflection;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Describes what components are in an application.
    /// </summary>
    public class AppDescription
    {
        /// <summary>
        /// Create an empty app description.
        /// </summary>
        public AppDescription()
        {
            _initParams = new Dictionary<string, string>();
            _componentDescriptions = new List<ComponentDescription>();
        }

        /// <summary>
        /// Reads and sets the contents of this instance from the specified XmlReader.
        /// </summary>
        /// <param name="appDescReader">The app description reader.</param>
        public AppDescription(XmlReader appDescReader)
            : this()
        {
            LoadXml(appDescReader);
        }

        /// <summary>
        /// Reads the contents of this instance from the specified XmlReader.
        /// </summary>
        /// <param name="appDescReader">The app description reader</param>
        public void LoadXml(XmlReader appDescReader)
        {
            // XPathDocument reads the whole reader up front, so init params and components are
            // both taken from one in-memory copy.
            XPathDocument xpathDoc = new XPathDocument(appDescReader);
            XPathNavigator docNav = xpathDoc.CreateNavigator();

            // Init params must be read before components, because each component copies the
            // application-level params into its own dictionary as defaults.
            GetInitParams(docNav);
            GetComponentsAndAssemblies(docNav);
        }

        /// <summary>
        /// Gets the init params in this app description file.
        /// </summary>
        void GetInitParams(XPathNavigator nav)
        {
            // Every attribute on the root application element becomes an init param. A repeated
            // name across LoadXml calls throws, since Add rejects duplicate keys.
            XPathNodeIterator iter = nav.Select("/application/@*");
            while (iter.MoveNext())
                _initParams.Add(iter.Current.Name, iter.Current.Value);
        }

        /// <summary>
        /// Gets the components and assemblies in this app description file.
        /// </summary>
        void GetComponentsAndAssemblies(XPathNavigator nav)
        {
            // Get all the additional app description files that appear in this app description file.
            XPathNodeIterator iter = nav.Select("/application/additional_geoapp_files/additional_geoapp_file");
            // Additional files are processed before this file's own components, so their
            // components come first in the list and load and initialise first.
            while (iter.MoveNext())
            {
                XPathNavigator addlAppDescNav = iter.Current;
                XPathNodeIterator createdNav = addlAppDescNav.Select("@*");

                // Loop through each additional app description file element, and
                // look for the "desc" attribute...the attribute that stores the additional
                // file name.
                while (createdNav.MoveNext())
                {
                    XPathNavigator nameNav = createdNav.Current;
                    // Only the "desc" attribute names a file; any other attribute on the element
                    // is ignored.
                    if (nameNav.NodeType == XPathNodeType.Attribute && nameNav.Name == "desc")
                    {
                        string componentAppDescPath = nameNav.Value;

                        string resolvedComponentAppDescPath = componentAppDescPath;
                        // A path that does not exist as given is retried relative to the default
                        // app desc directory, not relative to the file currently being read.
                        if (!File.Exists(componentAppDescPath))
                        {
                            // The app description file wasn't found, so it might be relative to the current app description file.
                            string thisAppDescDirectory = Path.GetDirectoryName(DefaultAppDescPath);
                            resolvedComponentAppDescPath = Path.Combine(thisAppDescDirectory, componentAppDescPath);
                        }

                        // A path that is still not found fails here and aborts the whole load.
                        using (XmlReader componentAppDescReader = XmlReader.Create(resolvedComponentAppDescPath))
                        {
                            // Load the additional app description file.
                            XPathDocument nestedXPathDoc = new XPathDocument(componentAppDescReader);
                            XPathNavigator nestedNav = nestedXPathDoc.CreateNavigator();

                            // Get all the components in the additional app description file.
                            GetComponentsAndAssemblies(nestedNav);
                        }
                    }
                }
            }

            // Get all the components in the current app description file and put them in '_componentDescriptions'.
            iter = nav.Select("/application/components/assembly");
            while (iter.MoveNext())
            {
                ComponentDescription app = new ComponentDescription();
                // Application params are copied first so that attributes on the assembly element,
                // set later in LoadXml, override them for this component only.
                foreach (KeyValuePair<string, string> kvp in _initParams)
                    app.InitParams[kvp.Key] = kvp.Value;
                
                app.LoadXml(iter.Current);
                _componentDescriptions.Add(app);
            }
        }

        /// <summary>
        /// Gets a copy of the component descriptions in this
        /// instance.
        /// </summary>
        public ComponentDescription[] ComponentDescriptions
        {
            // Each call builds a new array, so callers can reorder or modify it without affecting
            // this instance.
            get { return _componentDescriptions.ToArray(); }
        }

        /// <summary>
        /// Gets the path to the default app desc file.  The existance
        /// of the file is NOT verified and can't be gaurenteed.
        /// </summary>
        public static string DefaultAppDescPath
        {
            get
            {
                // GetEntryAssembly is null when called from unmanaged hosts, so this throws there.
                Assembly entryAsm = Assembly.GetEntryAssembly();
				string path = entryAsm.Location;
                string dir = Path.GetDirectoryName(path);
                // For an entry assembly "App.exe" this yields "AppNet.geoapp" in the same
                // directory.
                string fileName =
                    Path.GetFileNameWithoutExtension(path) +
                    "Net";
                fileName = fileName + ".geoapp";
                return Path.Combine(dir, fileName);
            }
        }

        /// <summary>
        /// Gets the initialization params for this application
        /// description.
        /// </summary>
        public IDictionary<string, string> InitParams
        {
            get { return _initParams;}
        }

        private List<ComponentDescription> _componentDescriptions;
        private IDictionary<string, string> _initParams;
    }
}
