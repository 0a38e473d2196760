/*
 * Reads GAML elements that declare data sources and context menu toolbars. Each child element is
 * dispatched by name. A DataSource creates an object from its Type attribute, stores it under its
 * Key, and sets or binds its other attributes as properties. A Toolbar builds a
 * DefaultControlListProvider from its Button children and registers it with the context menu
 * provider under its Ref. Buttons wrap dictionary commands and may bind IsEnabled and Visibility
 * to an earlier data source, written as @Key.Property, or to a type created by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class GAMLContextMenuToolbar : IGAMLElementReader
    {
        private delegate void TopNodeProcessor(XmlNode node, IGAMLUtils utils, Assembly assy);
        private delegate void ToolbarNodeProcessor(
            XmlNode node, DefaultControlListProvider cp, String toolbarName, IGAMLUtils utils, Assembly assy);

        /// <summary>
        /// Set in ReadElement before any child is dispatched; every processor below reads it.
        /// </summary>
        private ContextMenuProvider _cmServiceProvider;
        private ICommandDictionary _cmdDic;
        BindingClassFactory _classFactory;

        /// <summary>
        /// Dispatch tables keyed by element name. Elements with any other name are skipped without
        /// error.
        /// </summary>
        Dictionary<String, ToolbarNodeProcessor> _tbNodeProcessors = new Dictionary<string, ToolbarNodeProcessor>();
        Dictionary<String, TopNodeProcessor> _topNodeProcessors = new Dictionary<string, TopNodeProcessor>();
        // Holds data sources created from the DataSource elements in the gaml files
        IDictionary<String, Object> _objects = new Dictionary<string, object>();
        VisibilityTypeConverter _visConverter = new VisibilityTypeConverter();

        /// <summary>
        /// When the target is Visibility, true maps to Visible and false to Collapsed. The reverse
        /// maps only Visible to true, so Hidden reads back as false. Any other target type passes
        /// the value through unchanged.
        /// </summary>
        private class VisibilityTypeConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (targetType == typeof(System.Windows.Visibility))
                {
                    bool b = (bool)value;
                    Visibility visb = b == true ? Visibility.Visible : Visibility.Collapsed;

                    return visb;
                }

                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (targetType == typeof(bool))
                {
                    Visibility vis = (Visibility)value;
                    bool b = vis == Visibility.Visible ? true : false;

                    return b;
                }

                return value;
            }
        }

        /// <summary>
        /// Only these three element names have processors: DataSource and Toolbar at the top level,
        /// and Button inside a Toolbar.
        /// </summary>
        public GAMLContextMenuToolbar()
        {
            _topNodeProcessors.Add("DataSource", ProcessDataSource);
            _topNodeProcessors.Add("Toolbar", ProcessToolbar);

            _tbNodeProcessors.Add("Button", ProcessButton);

            _classFactory = new BindingClassFactory();
        }

        /// <summary>
        /// If the string starts with an @, it refers to an object in _objects
        /// </summary>
        /// <param name="className"></param>
        /// <param name="obj"></param>
        /// <param name="path"></param>
        protected void GetClassPath(
            String className,out Object obj,out String path)
        {
            // The value is split at its last dot. "@Tools.IsActive" yields the stored source
            // "Tools" and path "IsActive". "My.Ns.Type.Prop" yields a new instance of My.Ns.Type
            // with path "Prop", or a null object when that type cannot be found. With no dot, or
            // only a leading dot, both outputs are null. An unknown @ key throws.
            if (className != null)
            {
                int found = className.LastIndexOf('.');
                if (found > 0)
                {
                    String temp = className.Substring(0, found);
                    path = className.Substring(found + 1);

                    if (temp.StartsWith("@"))
                    {
                        temp = temp.Substring(1);
                        if (_objects.ContainsKey(temp))
                        {
                            obj = _objects[temp];
                            return;
                        }
                        else
                        {
                            throw new Exception(
                                String.Format(
                                "Gaml Reader: Invalid reference to DataSource {0}",temp));
                        }
                    }
                    else
                    {
                        // Not a reference, must be a type
                        obj = _classFactory.Create(temp);
                        return;
                    }
                }
            }

            obj = null;
            path = null;
        }

        private void HandleBindableAttr(string attr, DependencyProperty dp,
            XmlNode node, IGAMLUtils utils, Control control, IValueConverter converter)
        {
            // Passing false marks the attribute as optional; when it is absent the property is
            // left as it is.
            String val = utils.GetAttribute(node, attr, false);
            if (val != null)
            {
                Object obj;
                String path;
                GetClassPath(val,out obj,out path);
                // Without a source and a path, the attribute is read as a literal boolean. This
                // sets the property the attribute names, through the converter if one is given.
                if( obj != null && path != null)
                {
                    Binding b = new Binding();
                    b.Source = obj;
                    b.Path = new PropertyPath(path);
                    // TwoWay, so a change to IsEnabled or Visibility on the button is written back
                    // to the source, through ConvertBack when a converter is set.
                    b.Mode = System.Windows.Data.BindingMode.TwoWay;
                    if (converter != null)
                    {
                        b.Converter = converter;
                    }

                    control.SetBinding(dp,b);

                }
                else
                {
                    //Neither obj nor path are defined, must not be a .
                    bool literal = val.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    control.SetValue(dp, converter != null
                        ? converter.Convert(literal, dp.PropertyType, null, CultureInfo.InvariantCulture)
                        : literal);
                }
            }
        }

        /// <summary>
        /// Key is required. Only a Type attribute creates an object, so an element without one
        /// throws. Every other attribute that names a public property of the object is applied: a
        /// value starting with @ becomes a binding to an earlier data source, and any other value
        /// is converted from text.
        /// </summary>
        private void ProcessDataSource(XmlNode node,IGAMLUtils utils, Assembly assy)
        {
            String key = utils.GetAttribute(node, "Key",true);
            Object obj=null;
            String type = null;

            String TypeAttr = utils.GetAttribute(node, "Type", false);

            if (TypeAttr != null)
            {
                // Create returns null for an unknown type name, which leads to the throw at the
                // end of this method.
                obj = _classFactory.Create(TypeAttr);
                type = "Type";
            }

            if (type == null)
            {
                throw new Exception(
                    String.Format(
                    "DataSource element {0} must have a Type, Service, or WellKnownName attribute",key));
            }

            if (obj != null)
            {
                // Dictionary.Add throws if an earlier DataSource used the same Key. Only sources
                // stored before this one can be referenced.
                _objects.Add(key, obj);

                XmlAttributeCollection attrs = node.Attributes;
                foreach (XmlAttribute att in attrs)
                {
                    String name = att.Name;
                    if (name == "Key" || name == type) continue;

                    // The lookup is case-sensitive and covers public properties only; attributes
                    // that match no property are ignored.
                    PropertyInfo pInfo = obj.GetType().GetProperty(name);
                    if (pInfo != null)
                    {
                        String textVal = att.InnerText;
                        if (textVal.StartsWith("@"))
                        {
                            textVal = textVal.Substring(1); // strip off @

                            // Example: "@Other.Enabled" gives the source key "Other" and the
                            // property "Enabled", bound to this object's property named by the
                            // attribute.
                            int found = textVal.LastIndexOf('.');
                            String refkey = textVal.Substring(0, found);
                            String refprop = textVal.Substring(found + 1);

                            IBindable b = obj as IBindable;
                            if (b != null)
                            {
                                Object o;
                                if (_objects.TryGetValue(refkey, out o))
                                {
                                    INotifyPropertyChanged inpc = o as INotifyPropertyChanged;
                                    if (inpc != null)
                                    {
                                        b.SetBinding(name, inpc, refprop);
                                    }
                                    else
                                    {
                                        throw new Exception(
                                            String.Format(
                                            "Named datasource {0} must be of type INotifyPropertyChanged",refkey));
                                    }
                                }
                                else
                                {
                                    throw new Exception(
                                        String.Format(
                                        "Named datasource {0} doesn't exist and could not be bound to property {1}.{2}",
                                        refkey,key,name));
                                }
                            }
                            else
                            {
                                throw new Exception(
                                    String.Format(
                                    "Attempt to bind named object {0} to {1}.{2} when {0} does not support the IBindable interface",
                                        refkey,key,name)); 
                            }
                        }
                        else
                        {
                            Type vType = pInfo.PropertyType;
                            // Example: "3" becomes 3 for an int property. The conversion uses the
                            // current culture, and text that cannot be converted throws.
                            Object val = Convert.ChangeType(textVal, vType);
                            pInfo.SetValue(obj, val, null);
                        }
                    }
                }
            }
            else
            {
                throw new Exception(
                    String.Format(
                    "No object was created for DataSource element {0}",key));
            }
        }

        /// <summary>
        /// Ref is required. A Ref missing from the command dictionary adds no button and raises no
        /// error, unlike the list overload of ContextMenuProvider.Activate, which throws.
        /// </summary>
        private void ProcessButton(
            XmlNode node, DefaultControlListProvider cp, String toolbarName, IGAMLUtils utils, Assembly assy)
        {
            String cmdRefName = utils.GetAttribute(node, "Ref", true);
            if (cmdRefName != null && _cmdDic.ContainsKey(cmdRefName))
            {
                IGeoCommand cmd = _cmdDic[cmdRefName];

                Button cmdButton = new ContextButton();

                cmdButton.Command = cmd;
                // With ExtraCmdString set, the button gets a new ADPCommand carrying that string
                // and the same reference name in place of the dictionary command. Image and
                // i18n_Text are then requested as required, and the image and tooltip fallbacks
                // below read the new command.
                String extraString = utils.GetAttribute(node, "ExtraCmdString", false);
                if (extraString != null)
                {
                    cmd = new ADPUtils.ADPCommand();
                    cmd.ExtraString = extraString;
                    cmd.RefName = cmdRefName;
                    cmdButton.Command = cmd;
                }

                System.Windows.Controls.Image cmdImage =
                    new System.Windows.Controls.Image();

                //First get any custom image
                String imgString = utils.GetAttribute(node, "Image", extraString==null?false:true);

                if (imgString != null)
                {
                    // The image is resolved against the assembly that holds the GAML file.
                    cmdImage.Source = utils.GetImage(imgString, assy);
                }
                else
                {
                    cmdImage = new System.Windows.Controls.Image();
                    cmdImage.Source =
                        cmd.ImageSource;
                }

                cmdButton.Content = cmdImage;

                //First get any custom tooltip
                String i18n = utils.GetAttribute(node, "i18n_Text", extraString == null ? false : true);
                if (i18n != null)
                {
                    cmdButton.ToolTip = utils.i18n(i18n);
                }
                else
                {
                    cmdButton.ToolTip = cmd.CommandName;
                }

                System.Windows.Controls.ToolTipService.SetShowOnDisabled(cmdButton, true);

                // Sensitivity binds IsEnabled directly; Visibility goes through the
                // bool-to-Visibility converter.
                HandleBindableAttr("Sensitivity",
                    UIElement.IsEnabledProperty, node, utils, cmdButton, null);
                HandleBindableAttr("Visibility",
                    UIElement.VisibilityProperty, node, utils, cmdButton, _visConverter);

                cp.Commands.Add(cmdButton);
            }
        }

        /// <summary>
        /// Children are processed in document order, so buttons appear in that order; children
        /// other than Button are skipped. A second Toolbar with the same Ref makes AddToolbar
        /// throw. A GAML toolbar also takes precedence over a type registered by attribute under
        /// the same name, because GetToolbar checks instances first.
        /// </summary>
        private void ProcessToolbar(XmlNode toolbar, IGAMLUtils utils, Assembly assy)
        {
            String toolbarName = utils.GetAttribute(toolbar, "Ref", true);

            DefaultControlListProvider cp = new DefaultControlListProvider(); 

            // Without a Ref, the children are not processed and nothing is registered.
            if (toolbarName != null)
            {
                foreach (XmlNode node in toolbar.ChildNodes)
                {
                    if (_tbNodeProcessors.ContainsKey(node.Name))
                    {
                        _tbNodeProcessors[node.Name](node, cp, toolbarName, utils, assy);
                    }
                }

                _cmServiceProvider.AddToolbar(toolbarName, cp);
            }
        }

        /// <summary>
        /// Load gaml meta data
        /// </summary>
        /// <param name="element">This element should be reserved for gaml meta data</param>
        /// <param name="assy">Assembly to search for images</param>
        public void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            _cmServiceProvider = Svc<IContextMenuProvider>.Value as ContextMenuProvider;
            _cmdDic = Svc<ICommandDictionary>.Value;
            
            // "*" selects element children only, so text and comment nodes never reach the
            // dispatch.
            XmlNodeList nodes = element.SelectNodes("*");

            foreach (XmlNode node in nodes)
            {
                if (_topNodeProcessors.ContainsKey(node.Name))
                {
                    _topNodeProcessors[node.Name](node, utils, assy);
                }
            }
        }

        /// <summary>
        /// All the work happens in ReadElement; nothing is left to do here.
        /// </summary>
        public void PostRead(IGAMLUtils utils)
        {
        }

        /// <summary>
        /// Resolves a type name and creates an instance with the type's parameterless constructor.
        /// A name containing a comma is treated as assembly-qualified; any other name is first
        /// tried in the ADPUtils assembly, both lookups ignoring case. Failing that, the exact full
        /// name is looked up in a table of all types from the loaded assemblies. Unknown names give
        /// null.
        /// </summary>
        class BindingClassFactory
        {
            IDictionary<String, Type> _types = new Dictionary<string, Type>();

            public BindingClassFactory()
            {
                
            }

            public Object Create(String typeFullName)
            {                
                Type type = null;

                if (typeFullName.Contains(","))
                {
                    type = Type.GetType(typeFullName, false, true);
                }
                else
                {
                    type = Type.GetType(typeFullName + ",ADPUtils", false, true);
                }

                if (type != null)
                {
                    return Activator.CreateInstance(type);
                }

                // The table is filled only while it is empty, so assemblies loaded after the first
                // miss are not added.
                CreateTypeDictionary();

                if (_types.ContainsKey(typeFullName))
                {
                    return Activator.CreateInstance(_types[typeFullName]);
                }

                return null;
            }

            private void CreateTypeDictionary()
            {
                if (_types.Count == 0)
                {
                    IList<Assembly> assys = ComponentManagerAccess.ComponentManager.LoadedAssemblies;

                    foreach (Assembly assy in assys)
                    {
                        Type[] types = assy.GetTypes();

                        foreach (Type t in types)
                        {
                            // When two assemblies define the same full name, the first in
                            // LoadedAssemblies order is kept.
                            if(!_types.ContainsKey(t.FullName))
                                _types.Add(t.FullName, t);
                        }
                    }
                }
            }
        }
    }    
}
