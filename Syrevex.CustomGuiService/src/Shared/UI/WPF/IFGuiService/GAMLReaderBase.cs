/*
 * Shared helpers for GAML readers. AddDataSource creates a data-source object from an element,
 * sets its properties from the remaining attributes, and stores it in _objects under its Key.
 * GetClassPath resolves "@key.Property" strings against that same dictionary. A data source must
 * therefore be added before any element that refers to it is read, and a data source can only bind
 * to sources added earlier.
 */
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Reflection;
using Syrevex.Shared.UI.WPF.IFGuiService;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    public class GAMLReaderBase
    {
        /// <summary>
        /// Data sources by Key, filled by AddDataSource and read by GetClassPath in derived
        /// readers.
        /// </summary>
        protected IDictionary<string, object> _objects;
        protected BindingClassFactory _classFactory = BindingClassFactory.Instance;

        protected void AddDataSource(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            string key = utils.GetAttribute(element, "Key", true);
            object datasource = null;
            string sourceattr = null;

            // Type, Service and WellknownName are tried in that order, and the first one present
            // decides how the object is made. sourceattr records which one was used, so it is not
            // treated as a property below.
            string type = utils.GetAttribute(element, "Type", false);
            if (type != null)
            {
                datasource = _classFactory.Create(type);
                sourceattr = "Type";
            }
            else
            {
                string service = utils.GetAttribute(element, "Service", false);
                if (service != null)
                {
                    datasource = _classFactory.CreateService(service);
                    sourceattr = "Service";
                }
                else
                {
                    string wellknown = utils.GetAttribute(element, "WellknownName", false);
                    if (wellknown != null)
                    {
                        // The well-known object becomes the data source; an unknown name throws
                        // from GetObject, a null object reaches "No object was created" below.
                        datasource = _classFactory.GetWellKnown(wellknown);
                        sourceattr = "WellknownName";
                    }
                }
            }

            // An element with none of the three attributes throws here; a present attribute whose
            // factory returned null throws at the end instead.
            if (sourceattr == null)
            {
                throw new Exception(string.Format("DataSource element {0} must have a Type, Service, or WellKnownName attribute", key));
            }

            if (datasource != null)
            {
                // IDictionary.Add rejects a second data source with the same Key.
                _objects.Add(key, datasource);

                foreach (XmlAttribute attribute in element.Attributes)
                {
                    string pname = attribute.Name;
                    // Every other attribute names a property of the new object; a name with no
                    // matching public property is skipped.
                    if (pname != "Key" && pname != sourceattr)
                    {
                        PropertyInfo prop = datasource.GetType().GetProperty(pname);
                        if (prop != null)
                        {
                            string data = attribute.InnerText;
                            // A value such as "@src.Level" binds property pname to Level on the
                            // earlier data source "src". It needs a dot after the marker for the
                            // split below. The object being configured must implement IBindable,
                            // and the referenced one must implement INotifyPropertyChanged.
                            if (data.StartsWith("@"))
                            {
                                data = data.Substring(1); //skip char marker
                                int li = data.LastIndexOf('.');
                                string refname = data.Substring(0, li);
                                string path = data.Substring(li + 1);

                                IBindable bsource = datasource as IBindable; // first check if datasource is a proxy
                                if (bsource != null)
                                {
                                    object propsource;
                                    if (_objects.TryGetValue(refname, out propsource))
                                    {
                                        INotifyPropertyChanged ipsource = propsource as INotifyPropertyChanged;
                                        if (ipsource != null)
                                        {
                                            bsource.SetBinding(pname, ipsource, path);
                                        }
                                        else
                                        {
                                            throw new Exception(string.Format("Named datasource {0} must be of type INotifyPropertyChanged", refname));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception(string.Format("Named datasource {0} doesn't exist and could not be bound to property {1}.{2}",
                                                                          refname, key, pname));
                                    }
                                }
                                else
                                {
                                    throw new Exception(string.Format("Attempt to bind named object {0} to {1}.{2} when {0} does not support the IBindable interface",
                                                                      refname, key, pname));
                                }
                            }
                            else
                            {
                                Type ptype = prop.PropertyType;
                                // Plain values are converted from text to the property type, for
                                // example "42" becomes 42 for an int property.
                                object val = Convert.ChangeType(data, ptype);
                                prop.SetValue(datasource, val, null);
                            }
                        }
                    }
                }
            }
            else
            {
                throw new Exception(string.Format("No object was created for DataSource element {0}", key));
            }
        }

        protected void GetClassPath(string className, out object obj, out string path)
        {
            if (className != null)
            {
                int li = className.LastIndexOf('.');
                if (li > 0)
                {
                    string refname = className.Substring(0, li);
                    path = className.Substring(li + 1);

                    if (refname.StartsWith("@"))
                    {
                        refname = refname.Substring(1);
                        if (_objects.ContainsKey(refname))
                        {
                            obj = _objects[refname];
                        }
                        else
                        {
                            throw new Exception(string.Format("Gaml Reader: Invalid reference to DataSource {0}", refname));
                        }
                    }
                    else
                    {
                        obj = null;
                    }
                }
                else
                {
                    obj = null;
                    path = null;
                }
            }
            else
            {
                obj = null;
                path = null;
            }
        }
    }
}
