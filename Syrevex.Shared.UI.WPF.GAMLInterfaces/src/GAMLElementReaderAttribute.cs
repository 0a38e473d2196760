using System;
using System.Windows.Controls;
using System.Reflection;

namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    /// <summary>
    /// Applied to an assembly, once per tag, to map an element tag in the markup to the type that
    /// reads it; Inherited is false, so only the declaring assembly counts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class GAMLElementReaderAttribute : Attribute 
    {
        private String _tagName;

        public String Tag
        {
            get { return _tagName; }
        }

        /// <summary>
        /// Has a public setter, unlike Tag, so it can be changed after construction.
        /// </summary>
        public Type ClassType { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="classType">The type that reads the element.</param>
        /// <param name="tagName">The tag name of the element to read.</param>
        public GAMLElementReaderAttribute(Type classType, String tagName)
        {
            ClassType = classType;
            _tagName = tagName;
        }
    }
}
