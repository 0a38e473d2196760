using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Describes what an app contains.
    /// </summary>
    public class ComponentDescription
    {
        public ComponentDescription()
        {
        }

        /// <summary>
        /// Creates an app description from the specified navigator.
        /// </summary>
        /// <param name="compPathNav">The comp path nav.</param>
        public ComponentDescription(XPathNavigator compPathNav)
        {
            LoadXml(compPathNav);
        }

        /// <summary>
        /// Loads and sets the contents of this instance from the given navigator.
        /// </summary>
        /// <param name="compPathNav">The comp path nav.</param>
        public void LoadXml(XPathNavigator compPathNav)
        {
            XPathNodeIterator iter = compPathNav.Select("@*");
            while (iter.MoveNext())
            {
                XPathNavigator nav = iter.Current;
                if (nav.NodeType == XPathNodeType.Attribute)
                {
                    // The "name" attribute is the assembly to load; every other attribute is
                    // passed to the component as an init param, overwriting any inherited value of
                    // the same name.
                    if (nav.Name == "name")
                        _assyName = nav.Value;
                    else
                        _initParams[nav.Name] = nav.Value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the simple assy name of this module.
        /// </summary>
        /// <value>The assy name of this module.</value>
        public string AssyName
        {
            get { return _assyName; }
            set { _assyName = value; }
        }

        /// <summary>
        /// Gets the collection of name/value pairs that will
        /// be passed to the component to initialize it.
        /// </summary>
        public IDictionary<string, string> InitParams
        {
            get { return _initParams; }
        }

        private string _assyName;
        private IDictionary<string, string> _initParams = new Dictionary<string, string>();
    }
}
