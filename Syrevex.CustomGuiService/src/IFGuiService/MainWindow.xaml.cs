/*
 * Builds the ribbon Quick Access Toolbar from GAML XML, and also holds the main ribbon window and
 * a type factory. GAMLToolbarReader.ReadElement turns each Item child into a button kept outside
 * the ribbon plus a toolbar placeholder, and each Reference child into a placeholder only. It also
 * collects CustomItem names, and PostRead then walks the GUI tree so that controls with those
 * names are flagged as common toolbar tools. MainWindow waits to apply its theme until the ribbon
 * proxy reports it has loaded. BindingClassFactory resolves type names through a static cache and
 * creates plain objects, registered services or well-known objects from them.
 */
#pragma warning disable 1591

namespace IFGuiService
{
  internal class GAMLToolbarReader : Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLElementReader,
    Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTreeVisitor
  {
    public void ReadElement(System.Xml.XmlNode element, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, System.Reflection.Assembly assy)
    {
      // Assumes the layout service's main window is this assembly's MainWindow; the ribbon and its
      // toolbar are fetched once and shared by every child of the element.
      Infragistics.Windows.Ribbon.XamRibbon ribbon = ((Syrevex.Shared.UI.WPF.IFGuiService.MainWindow)
        Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.UI.WPF.Framework.ILayoutService>.Value.MainWindow).Ribbon;
      Infragistics.Windows.Ribbon.QuickAccessToolbar toolbar = ribbon.QuickAccessToolbar;

      // Children are handled in document order, so toolbar placeholders appear in the order their
      // Item and Reference elements are written; elements with any other name are skipped.
      foreach (System.Xml.XmlNode e in element.SelectNodes("*"))
      {
        if (e.Name == "Item")
          readItem(ribbon, toolbar, e, utils, assy);
        else if (e.Name == "Reference")
          readReference(toolbar, e, utils, assy);
        else if (e.Name == "CustomItems")
          readCustomItem(toolbar, e, utils, assy);
      }
    }

    public void PostRead(Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils)
    {
      // Must run after the ReadElement calls, because the control Visit overload only marks names
      // already collected in _customToolNames.
      Syrevex.CustomGuiService.GuiTreeHelper gth = new Syrevex.CustomGuiService.GuiTreeHelper(this);
      gth.Visit(null);
    }

    private void readItem(Infragistics.Windows.Ribbon.XamRibbon ribbon, Infragistics.Windows.Ribbon.QuickAccessToolbar toolbar,
      System.Xml.XmlNode element, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, System.Reflection.Assembly assy)
    {
      // Name and Ref are the same in the GAML.
      string name = utils.GetAttribute(element, "Name", false);
      string refName = utils.GetAttribute(element, "Ref", false);
      string i18nText = utils.GetAttribute(element, "i18n_Text", false);
      string imageName = utils.GetAttribute(element, "Image", false);

      Infragistics.Windows.Ribbon.ButtonTool button = new Infragistics.Windows.Ribbon.ButtonTool();
      button.Caption = utils.i18n(i18nText);
      button.Id = name;

      // The command becomes the button's command through a cast to ICommand, so newCmd must return
      // an object that implements it.
      Syrevex.Shared.UI.WPF.GAMLInterfaces.IGuiCommand command = utils.newCmd(refName);
      command.RefName = refName;
      button.Command = (System.Windows.Input.ICommand)command;

      // If an image is specified, set it on the command and the button.
      if (imageName != null)
      {
        System.Windows.Media.ImageSource imgSrc = utils.GetImage(imageName, assy);
        command.Image = imgSrc;
        button.LargeImage = imgSrc;
      }

      // The button lives in ToolsNotInRibbon, outside any tab, and the placeholder added to the
      // toolbar refers to it by the same Id, so the toolbar shows this button.
      ribbon.ToolsNotInRibbon.Add(button);
      Infragistics.Windows.Ribbon.QatPlaceholderTool placeholder = new Infragistics.Windows.Ribbon.QatPlaceholderTool(name);
      toolbar.Items.Add(placeholder);
    }

    private void readReference(Infragistics.Windows.Ribbon.QuickAccessToolbar toolbar, System.Xml.XmlNode element, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, System.Reflection.Assembly assy)
    {
      // Only a placeholder is added; its Ref must match the Id of a tool defined elsewhere, such
      // as an Item read earlier.
      Infragistics.Windows.Ribbon.QatPlaceholderTool placeholder = new Infragistics.Windows.Ribbon.QatPlaceholderTool(utils.GetAttribute(element, "Ref", false));
      toolbar.Items.Add(placeholder);
    }

    private void readCustomItem(Infragistics.Windows.Ribbon.QuickAccessToolbar toolbar, System.Xml.XmlNode element, Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils utils, System.Reflection.Assembly assy)
    {
      System.Xml.XmlNodeList childNodes = element.SelectNodes("CustomItem");
      foreach (System.Xml.XmlNode subElement in childNodes)
      {
        string name = utils.GetAttribute(subElement, "Name", true);
        // Spaces become underscores, e.g. "My Tool" becomes "My_Tool", to match the control names
        // compared in Visit; two items that map to the same name make Dictionary.Add throw.
        name = name.Replace(" ", "_");
        _customToolNames.Add(name, name);
      }
    }

    public bool Visit(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiRibbon ribbon, object data)
    {
      return false;
    }

    public bool Visit(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab, object data)
    {
      return false;
    }

    public bool Visit(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTabGroup tabGroup, object data)
    {
      return false;
    }

    public bool Visit(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControl control, object data)
    {
      // if the tool is a custom tool, specify it as a QAT tool.
      string name = control.Name;
      if(name != null && _customToolNames.ContainsKey(name))
      {       
        // The flag is set by reflection, so control types without an IsQatCommonTool property are
        // left unchanged.
        System.Reflection.PropertyInfo isQATProperty = control.Control.GetType().GetProperty("IsQatCommonTool");
        if(isQATProperty != null)
        {
          isQATProperty.SetValue(control.Control, true, null);
        }
      }
      return false;
    }

    public bool Visit(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiAppMenu menu, object data)
    {
      // Ignore.
      return false;
    }

    /// <summary>
    /// Keys and values both hold the normalised name; only the keys are looked up.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> _customToolNames = new System.Collections.Generic.Dictionary<string, string>();
  }
}

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
  /// <summary>
  /// The Main Window of the application.
  /// provides IMainWindow
  /// </summary>
    public partial class MainWindow : Infragistics.Windows.Ribbon.XamRibbonWindow,
        Syrevex.Shared.UI.WPF.Framework.IMainWindow,
        Syrevex.Shared.UI.WPF.Framework.IStatusBarContainter
    {
        public MainWindow()
        {
            InitializeComponent();

            // The theme comes from a StringData with ref name Theme; changes to its value reach
            // the ribbon through _theme_PropertyChanged.
            _theme = new StringData();
            _theme.Ref = "Theme";
            _theme.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_theme_PropertyChanged);
            this.Loaded += new System.Windows.RoutedEventHandler(MainWindow_Loaded);

            // Merged after InitializeComponent, these template overrides join the window's own
            // resources.
            Resources.MergedDictionaries.Add( Syrevex.CustomGuiService.InfragisticsTemplateOverrides.Resources );
            
        }

        void _theme_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Until the ribbon proxy has loaded, theme changes are only held in _theme and are
            // applied later by the Loaded handler.
            if (ribbonProxyLoaded_)
                Ribbon.Theme = _theme.Value;
        }

        void MainWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Syrevex.CustomGuiService.RibbonProxy ribbon = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiRibbon>.Value
                as Syrevex.CustomGuiService.RibbonProxy;
            // The variable is declared before the delegate is assigned so the delegate can refer
            // to itself and unsubscribe, which makes it run on the first OnRibbonProxyLoaded event
            // only.
            System.Windows.RoutedEventHandler themeDelayHack = null;
            themeDelayHack = delegate(object s, System.Windows.RoutedEventArgs a)
            {
                ribbon.OnRibbonProxyLoaded -= themeDelayHack;
                ribbonProxyLoaded_ = true;
                Ribbon.Theme = _theme.Value;
            };
            ribbon.OnRibbonProxyLoaded += themeDelayHack;
        }

        internal Infragistics.Windows.Ribbon.XamRibbon Ribbon
        {
            // Read from _contentHost, which also receives the status bar.
            get { return _contentHost.Ribbon; }
        }

        #region IMainWindow Members

        public System.Windows.UIElement Content
        {
            // Content passed through IMainWindow is shown as the dock manager's document area.
            set { _dockManager.DocumentContent = value; }
        }

        #endregion

        #region IStatusBarContainter Members

        public System.Windows.Controls.Primitives.StatusBar StatusBar
        {
            set { _contentHost.StatusBar = value; }
        }

        #endregion

        internal string Theme
        {
            get { return Ribbon.Theme; }
        }

        private StringData _theme;

        private bool ribbonProxyLoaded_;
    }

    public class BindingClassFactory
    {
        /// <summary>
        /// A single instance is created statically; the type cache is static too, so every instance
        /// shares it.
        /// </summary>
        public static BindingClassFactory Instance { get { return _self; } }
        public object Create(string typeFullName)
        {
            System.Type factoryType = GetType(typeFullName);

            // An unknown name gives null here, whereas CreateService throws.
            if (factoryType != null)
                return System.Activator.CreateInstance(factoryType);

            return null;
        }

        public object CreateService(string typeFullName)
        {
            System.Type serviceProviderType = GetType(typeFullName);

            if (serviceProviderType != null)
            {
                Syrevex.Shared.Core.ComponentServices.IComponentManager componentManager = Syrevex.Shared.Core.ComponentServices.ComponentManagerAccess.ComponentManager;
                // The resolved type is used as the key into the component manager's services
                // registry rather than being constructed.
                return componentManager.ServicesRegistry.GetServiceFor(serviceProviderType);
            }

            throw new System.Exception(string.Format("Unable to create Object {0} from ServicesRegistry. Types must be the full name (including namespace)", typeFullName));
        }

        public object GetWellKnown (string wellKnownName)
        {
            return Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.Core.ComponentServices.IWellKnownObjectService>.Value.GetObject(wellKnownName);
        }

        ///// <summary>
        ///// Gets the type.
        ///// </summary>
        ///// <param name="typeFullName">
        ///// Full name of the type.
        ///// </param>
        ///// <returns>
        ///// The type
        ///// </returns>
        private System.Type GetType(string typeFullName)
        {
            // The cache is keyed by the exact string passed in, so the same type requested under
            // two spellings is cached twice.
            if (_types.ContainsKey(typeFullName))
                return _types[typeFullName];

            // A comma means an assembly-qualified name; otherwise the ADPUtils assembly is
            // assumed, e.g. "Foo.Bar" is tried as "Foo.Bar,ADPUtils". Both lookups ignore case and
            // return null instead of throwing.
            System.Type result = null;
            // maybe it does use the full name.
            if (typeFullName.Contains(","))
                result = System.Type.GetType(typeFullName, false, true);
            else
            {
                // assume it is in the ADPUtils assembly
                result = System.Type.GetType(typeFullName + ",ADPUtils", false, true);
            }

            // On a miss the whole cache is rebuilt from the loaded assemblies and searched by
            // exact full name; if that also fails, null is returned and nothing is cached.
            if (result == null)
            {
                // shoot, still not there. Lets check all loaded Assemblies for the type.
                CreateTypeDictionary();
                if (_types.ContainsKey(typeFullName))
                    return _types[typeFullName];
            }
            else
                _types[typeFullName] = result;

            return result;
        }

        private void CreateTypeDictionary()
        {
            // Replacing the dictionary drops entries cached by GetType under other keys, such as
            // assembly-qualified names; when several assemblies define the same full name, the
            // first one enumerated wins.
            _types = new System.Collections.Generic.Dictionary<string, System.Type>();
            Syrevex.Shared.Core.ComponentServices.IComponentManager componentManager = Syrevex.Shared.Core.ComponentServices.ComponentManagerAccess.ComponentManager;
            System.Collections.Generic.IEnumerable<System.Reflection.Assembly> assemblies = componentManager.LoadedAssemblies;
            foreach (System.Reflection.Assembly assembly in assemblies)
            {
                foreach (System.Type type in assembly.GetTypes())
                {
                    if (!_types.ContainsKey(type.FullName))
                        _types.Add(type.FullName, type);
                }
            }
        }

        static BindingClassFactory _self = new BindingClassFactory();
        static System.Collections.Generic.IDictionary<string, System.Type> _types
          = new System.Collections.Generic.Dictionary<string, System.Type>();
    }
}
