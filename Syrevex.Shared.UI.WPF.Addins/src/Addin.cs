/*
 * Describes a plug-in ("add-in") read from a definition file and, for assembly-based ones, loaded
 * and connected at runtime, while raising property-change events for bound UI. TryParse (or Parse)
 * reads the definition and works out the ribbon UI and add-in type, and must run first, since
 * Connect and Disconnect use the Type, Definition and FolderPath it sets. Connect loads the
 * assembly, builds the add-in instance and its command lookup, then calls the add-in's own
 * Connect. GetCommand and TryGetCommand read that lookup afterwards, and Disconnect reverses
 * Connect.
 */
using Syrevex.Api.V3.Extensibility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Syrevex.Utilities;

namespace Syrevex.Shared.UI.WPF.Addins
{
    public partial class Addin : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled only by LoadAssemblyAddin and read by GetCommand; keys are command names compared
        /// with the default, case-sensitive string comparer.
        /// </summary>
        Dictionary<String, IExtensibleCommand> NameToCommandLookup = new Dictionary<String, IExtensibleCommand>();

        /// <summary>
        /// Set only when Connect loads an assembly add-in, and called back by Disconnect.
        /// </summary>
        IExtensible InternalAddin;

        AddinTypes _Type = AddinTypes.Unknown;

        String _Name;
        String _FilePath;
        String _FolderPath;
        GEOPXAddin _Definition;
        GEOPXRibbon _CustomUI;
        Boolean _IsLoaded;
        String _ErrorMessage;

        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even with an unchanged value;
        /// HasCustomUI raises nothing of its own.
        /// </summary>
        public String Name { get { return _Name; } private set { _Name = value; NotifyPropertyChanged("Name"); } }
        public String FilePath { get { return _FilePath; } private set { _FilePath = value; NotifyPropertyChanged("FilePath"); } }
        public String FolderPath { get { return _FolderPath; } private set { _FolderPath = value; NotifyPropertyChanged("FolderPath"); } }
        public GEOPXAddin Definition { get { return _Definition; } private set { _Definition = value; NotifyPropertyChanged("Definition"); } }
        public GEOPXRibbon CustomUI { get { return _CustomUI; } private set { _CustomUI = value; NotifyPropertyChanged("CustomUI"); } }
        public Boolean HasCustomUI { get { return CustomUI != null; } }
        public Boolean IsLoaded { get { return _IsLoaded; } private set { _IsLoaded = value; NotifyPropertyChanged("IsLoaded"); } }
        public String ErrorMessage { get { return _ErrorMessage; } private set { _ErrorMessage = value; NotifyPropertyChanged("ErrorMessage"); } }
        public AddinTypes Type { get { return _Type; } private set { _Type = value; NotifyPropertyChanged("Type"); } }



        public Addin()
        {

        }

        /// <summary>
        /// Always returns an Addin, never null, because TryParse assigns a new one before any
        /// check; on failure the caller must read ErrorMessage.
        /// </summary>
        public static Addin Parse(string FilePath)
        {
            Addin Addin = null;
            Addin.TryParse(FilePath, out Addin);
            return Addin;
        }

        public static bool TryParse(string FilePath, out Addin Addin)
        {
            Addin = new Addin();
            // For "addins\Tools.xml" this gives Name "Tools" and FolderPath "addins"; Name is
            // replaced by the definition's name once parsing succeeds.
            Addin.Name = Path.GetFileNameWithoutExtension(FilePath);
            Addin.FilePath = FileSystem.GetNormalPath(FilePath);
            Addin.FolderPath = Path.GetDirectoryName(FilePath);

            // A missing file and a file that fails to parse both return false, told apart only by
            // the ErrorMessage text.
            if (FileSystem.Exists(FilePath))
            {
                GEOPXAddin Definition = null;
                // When the definition has items, exactly one of them must be a GEOPXRibbon, or it
                // could not be loaded.
                if (TryParseInternal<GEOPXAddin>(new Uri(Path.GetFullPath(FilePath)), out Definition)
                    && (!Definition.HasItems || Definition.Items.Count(x => x is GEOPXRibbon) == 1))
                {
                    Addin.Definition = Definition;
                    // With no items there is no custom UI.
                    Addin.CustomUI = (Addin.Definition.HasItems) ? Addin.Definition.Items.Single(x => x is GEOPXRibbon) as GEOPXRibbon : null;
                    // if there is no custom ui and a tab is given, create UI
                    if (!Addin.HasCustomUI && !String.IsNullOrEmpty(Addin.Definition.Tab))
                    {
                        // Builds a one-tab, one-group, one-button ribbon from the definition's own
                        // fields, so a simple add-in needs no ribbon markup.
                        GEOPXRibbon ribbon = new GEOPXRibbon();
                        GEOPXTab tab = new GEOPXTab();
                        tab.Name = tab.Text = Addin.Definition.Tab;
                        ribbon.Tabs.Add(tab);
                        GEOPXGroup group = new GEOPXGroup();
                        group.Name = group.Text = Addin.Definition.Group;
                        tab.Items.Add(group);
                        GEOPXButton button = new GEOPXButton();
                        button.Name = Addin.Definition.Name;
                        button.Text = Addin.Definition.Text;
                        button.Script = Addin.Definition.Script;
                        button.Command = Addin.Definition.Command;
                        button.Image = Addin.Definition.Image;
                        button.MinPyVersion = Addin.Definition.MinPyVersion;
                        button.MinWidth = Addin.Definition.MinWidth;
                        button.Size = Addin.Definition.Size;
                        button.Style = Addin.Definition.Style;
                        group.Items.Add(button);
                        Addin.CustomUI = ribbon;
                    }

                    Addin.Name = Definition.Name;
                    // An empty or missing Assembly value makes this a scripting add-in, which
                    // Connect then treats as loaded without loading anything.
                    Addin.Type = (String.IsNullOrEmpty(Definition.Assembly)) ? AddinTypes.Scripting : AddinTypes.Assembly;

                    return true;
                }
                else
                {
                    Addin.ErrorMessage = "Could not load: " + FilePath;
                }
            }
            else
            {
                Addin.ErrorMessage = "File not found: " + FilePath;
            }

            return false;
        }

        /// <summary>
        /// Turns the URI into a local path and passes the file's text to the overload that parses
        /// text; a missing file gives false with Element left at its default.
        /// </summary>
        static Boolean TryParseInternal<T>(Uri Source, out T Element) where T : GEOPXElement
        {
            Element = default(T);
            String path = Source.LocalPath;
            if (File.Exists(path))
            {
                return TryParseInternal<T>(File.ReadAllText(path), out Element);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure sets ErrorMessage and returns false, so only
        /// one reason is reported. Out-parameter Addin may already hold the created instance when a
        /// later check fails.
        /// </summary>
        Boolean LoadAssemblyAddin(String AssemblyPath, String TypeName, out IExtensible Addin)
        {
            Addin = null;

            if (!File.Exists(AssemblyPath))
            {
                ErrorMessage = "File not found: " + AssemblyPath;
                return false;
            }

            if (String.IsNullOrEmpty(TypeName))
            {
                ErrorMessage = "Must specify a typename.";
                return false;
            }

            Assembly Assembly = Assembly.LoadFrom(AssemblyPath);
            // The "as" cast yields null when the created type does not implement IExtensible,
            // which the next check reports.
            Addin = Activator.CreateInstance(Assembly.GetType(TypeName)) as IExtensible;
            if (Addin == null)
            {
                ErrorMessage = "Type must implement IExtensible.";
                return false;
            }

            // An add-in that supplies its own UI overrides any CustomUI taken from the definition
            // file; unparsable UI fails the whole load.
            if (Addin is IExtensibleUI)
            {
                IExtensibleUI IAddin = Addin as IExtensibleUI;
                GEOPXRibbon Ribbon = null;
                if (TryParseInternal<GEOPXRibbon>(IAddin.CustomUI, out Ribbon))
                {
                    CustomUI = Ribbon;
                }
                else
                {
                    ErrorMessage = "Invalid format: " + IAddin.CustomUI;
                    return false;
                }
            }

            // Cleared first so a repeated Connect does not report commands from an earlier load as
            // duplicates.
            NameToCommandLookup.Clear();
            // Takes every type in the assembly that implements IExtensibleCommand and has a public
            // parameterless constructor; all are created before any name is checked.
            foreach (IExtensibleCommand Command in Assembly.GetTypes()
                .Where(t => t.GetInterfaces().Contains(typeof(IExtensibleCommand)) && t.GetConstructor(System.Type.EmptyTypes) != null)
                .Select(t => Activator.CreateInstance(t) as IExtensibleCommand)
                .ToList())
            {
                if (!NameToCommandLookup.ContainsKey(Command.Name))
                {
                    NameToCommandLookup.Add(Command.Name, Command);
                }
                else
                {
                    // Stops at the first repeated name, leaving the commands added so far in the
                    // lookup.
                    ErrorMessage = "Duplicate command name: " + Command.Name;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Starts as true so that every type other than Assembly ends up marked as loaded.
        /// </summary>
        public Boolean Connect()
        {
            Boolean Connected = true;

            switch (Type)
            {
                case AddinTypes.Assembly:
                    {
                        String AssemblyPath = FileSystem.GetNormalPath(FolderPath, Definition.Assembly);
                        String TypeName = Definition.TypeName;

                        IExtensible Addin = null;
                        if (LoadAssemblyAddin(AssemblyPath, TypeName, out Addin))
                        {
                            InternalAddin = Addin;
                            // The add-in's own Connect result decides the outcome even after a
                            // successful load.
                            Connected = InternalAddin.Connect();
                        }
                        else
                        {
                            Connected = false;
                        }
                        break;
                    }
                default:
                    break;
            }

            // IsLoaded mirrors the last Connect result, which Disconnect relies on.
            IsLoaded = Connected;
            return Connected;
        }

        public void Disconnect()
        {
            switch (Type)
            {
                case AddinTypes.Assembly:
                    // Guarded by IsLoaded, so the add-in is asked to disconnect only after its
                    // Connect returned true.
                    if (IsLoaded) InternalAddin.Disconnect();
                    break;
                default:
                    break;
            }
            IsLoaded = false;
        }

        public Boolean TryGetCommand(String Name, out IExtensibleCommand Command)
        {
            Command = GetCommand(Name);
            return Command != null;
        }

        /// <summary>
        /// Returns null for an unknown name; a null Name makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public IExtensibleCommand GetCommand(String Name)
        {
            if (NameToCommandLookup.ContainsKey(Name)) { return NameToCommandLookup[Name]; }
            else { return null; }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies nothing before the null check, so handlers are read twice between the test and
        /// the call.
        /// </summary>
        protected void NotifyPropertyChanged(String PropertyName)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(PropertyName)); }
        }
    }
}
