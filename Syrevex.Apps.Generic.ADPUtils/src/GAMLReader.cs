/*
 * Loads GAML XML definitions from several sources and hands each top-level element to a reader
 * plugin chosen by element name. Execute drives the whole sequence: LocateReaders builds the
 * tag-to-reader map from assembly attributes, the GAML mode is resolved from the app registry,
 * every source file goes through processFile and ReadDocument, and FinishRead lets each reader
 * complete its work. The _readers map is the state shared between these steps, so LocateReaders
 * must run before any ReadDocument call and FinishRead after the last one. When a mode is active,
 * FilterNodesByMode prunes elements whose Availability attribute excludes it before dispatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;


namespace Syrevex.Apps.Generic.ADPUtils
{
    public class GAMLReader
    {
        /// <summary>
        /// Maps an element name to the single reader instance that handles it; cleared and rebuilt
        /// by each LocateReaders call.
        /// </summary>
        IDictionary<string, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader> _readers = new Dictionary<string, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader>();

        private void processEmbeddedFile(string fileName, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, Assembly assy, string GAMLMode)
        {
            if (fileName != null)
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;

                try
                {
                    document.Load(assy.GetManifestResourceStream(fileName));
                    ReadDocument(document, utils, assy, GAMLMode);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Error processing gaml file: {0}", fileName), e);
                }
            }
        }

        /// <summary>
        /// Null file names are skipped silently. Embedded selects whether fileName names a manifest
        /// resource in assy or a path on disk; either way any load or reader failure is rethrown
        /// with the file name, keeping the original as the inner exception.
        /// </summary>
        private void processFile(string fileName, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, Assembly assy, string GAMLMode, Boolean Embedded)
        {
            if (fileName != null)
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the GAML file.
                document.XmlResolver = null;
                if (Embedded)
                {
                    try
                    {
                        document.Load(assy.GetManifestResourceStream(fileName));
                        ReadDocument(document, utils, assy, GAMLMode);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format("Error processing gaml file: {0}", fileName), e);
                    }
                }
                else
                {
                    try
                    {
                        document.Load(fileName);
                        ReadDocument(document, utils, assy, GAMLMode);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format("Error processing gaml file: {0}", fileName), e);
                    }
                }
            }
        }

        /// <summary>
        /// Yields only nodes that carry an Availability attribute; text and comment nodes have no
        /// attribute collection and are skipped, as are elements without the flag, so those are
        /// never filtered out.
        /// </summary>
        public IEnumerable<XmlNode> Shim(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes != null
                    && node.Attributes["Availability"] != null)
                {
                    yield return node;
                }
            }
        }
        /// <summary>
        /// Recursively removes children whose Availability value neither contains GAMLMode as a
        /// substring nor equals "All". For mode "Pro", Availability "Pro;Lite" and "All" survive
        /// while "Lite" is removed. The matches are copied into a list first because removing
        /// children while enumerating ChildNodes would disturb the enumeration.
        /// </summary>
        public void FilterNodesByMode(XmlNode root, string GAMLMode)
        {
            //Search the root node for Availability flags not containing our mode, and not marked "All"
            List<XmlNode> deadNodes = Shim(root.ChildNodes)
                .Where(s => s.Attributes["Availability"].Value.Contains(GAMLMode) == false && s.Attributes["Availability"].Value != "All")
                .ToList();
            //Remove the marked nodes
            foreach(XmlNode node in deadNodes) {root.RemoveChild(node);}
            //Search again on those root node's children
            foreach (XmlNode node in root.ChildNodes )
            {
                // Descends only into surviving children, so a removed element's whole subtree goes
                // with it and a kept element is checked again at every level below.
                FilterNodesByMode(node,GAMLMode);
            }
        }
        public void ReadDocument(XmlDocument xmlDoc, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, Assembly assy, string GAMLMode)
        {
            XmlElement root = xmlDoc.DocumentElement;
            // The XPath starts at the document root, so it picks every element child of any GAML
            // element in the document, not only of root.
            XmlNodeList children = root.SelectNodes("//GAML/*");
            //Filter out nodes by availability flag if GAML mode is on
            if (string.IsNullOrEmpty(GAMLMode) == false)
                FilterNodesByMode(root, GAMLMode);

            foreach (XmlNode node in children)
            {
                Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader reader;
                // Elements whose name has no registered reader are ignored; each matched one gets
                // the shared utils and the assembly the file came from, which Execute passes as
                // null for registry and ext.gaml files.
                if (_readers.TryGetValue(node.Name, out reader))
                {
                    reader.ReadElement(node, utils, assy);
                }
            }
        }
        /// <summary>
        /// Meant to run once after all documents are read, so every registered reader can finish
        /// work that needs the full set of elements.
        /// </summary>
        public void FinishRead(Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils)
        {
            foreach (KeyValuePair<string, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader> reader in _readers)
            {
                reader.Value.PostRead(utils);
            }
        }
        public void LocateReaders(IList<Assembly> assys)
        {
            if (assys == null)
            {
                // A null list falls back to the component manager's loaded assemblies.
                assys = Syrevex.Shared.Core.ComponentServices.ComponentManagerAccess.ComponentManager.LoadedAssemblies;
            }
            _readers.Clear();
            foreach (Assembly assy in assys)
            {
                object[] attrs = assy.GetCustomAttributes(typeof(Syrevex.Shared.UI.WPF.GAMLInterfaces.GAMLElementReaderAttribute), false);
                foreach (object attr in attrs)
                {
                    Syrevex.Shared.UI.WPF.GAMLInterfaces.GAMLElementReaderAttribute readerAttr = (Syrevex.Shared.UI.WPF.GAMLInterfaces.GAMLElementReaderAttribute)attr;
                    // Each assembly-level GAMLElementReaderAttribute gives a tag and a class type;
                    // the type is created through its parameterless constructor and must implement
                    // IGAMLElementReader, or the cast throws.
                    Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader elementReader = (Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader)Activator.CreateInstance(readerAttr.ClassType);
                    // Dictionary.Add throws if two attributes declare the same tag, so each tag
                    // maps to exactly one reader.
                    _readers.Add(readerAttr.Tag, elementReader);
                }
            }
        }

        /// <summary>
        /// Runs the load in a fixed order: readers, then mode selection, then the primary source (a
        /// custom file, or the app-config file plus GAMLFileAttribute files), then registry-listed
        /// files, then *.ext.gaml files beside the executing assembly and in its extra_components
        /// folder, and finally FinishRead.
        /// </summary>
        public void Execute(string customGamlPath, Assembly customAssy, Boolean embedded)
        {
            IList<Assembly> assys = Syrevex.Shared.Core.ComponentServices.ComponentManagerAccess.ComponentManager.LoadedAssemblies;

            LocateReaders(assys);

            var appReg = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.Interop.Services.DataStore.IAppRegistry>.Value;
            var useGAMLModes = appReg.find("APP/UseGAMLModes");
            // Modes apply only when the registry value is exactly "true"; any other value, empty
            // or missing, leaves gamlModeValue null and disables filtering.
            var gamlMode = !string.IsNullOrEmpty(useGAMLModes) && useGAMLModes.CompareTo("true") == 0;
            var RibbonMode = new Syrevex.Shared.Interop.Services.DataStore.CStringItem("General/RibbonMode");
            var gamlModeValue = RibbonMode.Value;
            if (gamlMode)
            {
                //Ensure there's a gaml mode selected
                if (gamlModeValue == "Unknown")
                {
                    // A stored mode of "Unknown" means none was chosen yet, so the user picks one
                    // in a modal dialog and the choice is saved back to General/RibbonMode before
                    // any file is read.
                    var modeDialog = new Syrevex.Shared.UI.WPF.GuiDlgWidgets.WPFRibbonModeDlg();
                    // Merging the application's resources lets the dialog resolve
                    // application-level styles and resources.
                    modeDialog.Resources.MergedDictionaries.Add(System.Windows.Application.Current.Resources);
                    modeDialog.ShowDialog();
                    RibbonMode.Value = gamlModeValue = modeDialog.RibbonMode;
                }
            }
            else
            {
                gamlModeValue = null;
            }
            var utils = new GAMLUtils();

            if (customGamlPath != null && customAssy != null)
            {
                // A custom file is read with a null mode, so no Availability filtering happens,
                // and embedded decides whether the path is a resource in customAssy.
                processFile(customGamlPath, utils, customAssy, null, embedded);
            }
            else
            {
                Assembly entryAssy = Assembly.GetEntryAssembly();
                //Look for an application specific gaml file

                string gaml = System.Configuration.ConfigurationManager.AppSettings["GAML"];
                if (entryAssy != null
                    && string.IsNullOrEmpty(gaml) == false)
                {
                    string path = entryAssy.Location;
                    // Keeps the directory with its trailing backslash: for a Location of
                    // C:\app\main.exe and a GAML setting of app.gaml, the result is
                    // C:\app\app.gaml.
                    int slashIdx = path.LastIndexOf('\\');
                    path = path.Substring(0, slashIdx + 1);
                    path = path + gaml;

                    processFile(path, utils, entryAssy, gamlModeValue, false);
                }
                //Loop through all assemblies for a custom gaml file
                foreach (Assembly assy in assys)
                {
                    object[] attrs = assy.GetCustomAttributes(typeof(Syrevex.Shared.UI.WPF.GAMLInterfaces.GAMLFileAttribute), false);
                    foreach (object attr in attrs)
                    {
                        Syrevex.Shared.UI.WPF.GAMLInterfaces.GAMLFileAttribute fileAssy = (Syrevex.Shared.UI.WPF.GAMLInterfaces.GAMLFileAttribute)attr;
                        // Each GAMLFileAttribute names a file relative to the directory of the
                        // assembly that declares it, and that assembly is passed on for its
                        // readers.
                        string path = System.IO.Path.GetDirectoryName(assy.Location);

                        string fullPath = System.IO.Path.Combine(path, fileAssy.FileName);

                        processFile(fullPath, utils, assy, gamlModeValue, false);
                    }
                }
            }
            if (appReg != null)
            {
                Syrevex.Shared.Interop.Services.DataStore.IRegistryEnumerator gamlEnumerator = appReg.getEnumerator("GAML", 0);
                gamlEnumerator.Reset();
                while (gamlEnumerator.MoveNext())
                {
                    Syrevex.Shared.Interop.Services.DataStore.IRegistryEntry entry = gamlEnumerator.CurrentEntry;
                    string path = entry.Value;
                    // Registry values are used as paths as stored, and carry no assembly, so
                    // readers receive null for assy.
                    processFile(path, utils, null, gamlModeValue, false);
                }
            }
            //load ext.gamls in the .exe directory:
            string buildDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Picks up extension files without any registration; Directory.GetFiles returns them
            // in no guaranteed order.
            string[] extFiles = System.IO.Directory.GetFiles(buildDir, "*.ext.gaml");
            foreach (string file in extFiles)
                processFile(file, utils, null, gamlModeValue, false);

            // Load extra gaml files from the extra_components directory (not present in all install configurations)
            string extraComponentsPath = buildDir + "\\extra_components";
            // The folder is optional, so its existence is checked before listing to avoid
            // DirectoryNotFoundException.
            if (System.IO.Directory.Exists(extraComponentsPath))
            {
                string[] extraFiles = System.IO.Directory.GetFiles(extraComponentsPath, "*.ext.gaml");
                foreach (string file in extraFiles)
                    processFile(file, utils, null, gamlModeValue, false);
            }
            // Runs only after every source above has been read.
            FinishRead(utils);
        }
    }
}
