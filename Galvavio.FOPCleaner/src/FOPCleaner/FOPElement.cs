/*
 * Holds the identity of an element or attribute as the cleaner compares it: a local name with its
 * prefix cut off, the prefix, the namespace URI, a type, and for attributes the owning element as
 * parent. Both constructors go through the five-argument one, which strips the prefix from the
 * name. Equals and GetHashCode let instances be compared as values, and only Equals takes the
 * parent into account.
 */
namespace Galvavio.FOPCleaner
{
    using System.Collections.Generic;

    /// <summary>
    /// Implements XSL-FO element functionality
    /// </summary>
    class FOPElement
    {
        /// <summary>
        /// Element types
        /// </summary>
        internal enum ElementType
        {
            Element,
            Attribute,
            Comment,
            Unknown
        };

        // Globals
        private FOPElement parent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_name"></param>
        /// <param name="_prefix"></param>
        /// <param name="_namespace"></param>
        public FOPElement(ElementType _type, string _name, string _prefix, string _namespace)
            : this(_type, _name, _prefix, _namespace, null)
        {
        }

        // Globals
        private string      name = string.Empty;
        private string      prefix = string.Empty;
        private string      ns = string.Empty;
        private ElementType type = ElementType.Unknown;
        
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_name"></param>
        /// <param name="_prefix"></param>
        /// <param name="_namespace"></param>
        /// <param name="_parent"></param>        
        public FOPElement(ElementType _type, string _name, string _prefix, string _namespace, FOPElement _parent)
        {
            type    = _type;
            name    = _name;
            prefix  = _prefix;
            ns      = _namespace;
            parent  = _parent;

            // Example: fo:block with prefix fo becomes block; an unprefixed name, or one whose
            // prefix differs from the given prefix, is kept whole.
            RemovePrefixFromName();
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
	        FOPElement op = obj as FOPElement;
	        if (op == null)
	            return false;

            // Parents are compared, recursively, only when both sides have one. If either side
            // lacks a parent, the four fields alone decide, so an id attribute with a block parent
            // equals a parentless id with the same prefix, namespace and type.
            if((this.parent != null && op.parent != null) && this.name == op.Name && this.prefix == op.Prefix && this.ns == op.Namespace && this.type == op.Type)
                return this.parent.Equals(op.Parent);

	        return (this.name == op.Name && this.prefix == op.Prefix && this.ns == op.Namespace && this.type == op.Type);
        }


        public override int GetHashCode()
        {
            // Leaves out the parent, so any two instances that Equals treats as equal share a
            // hash; a null field hashes like an empty string.
            return (name ?? string.Empty).GetHashCode() ^ (prefix ?? string.Empty).GetHashCode() ^ (ns ?? string.Empty).GetHashCode() ^ type.GetHashCode();
        }

        public string Name
        {
            get { return name; }
        }

        public string Prefix
        {
            get { return prefix; }
        }
        
        public string Namespace
        {
            get { return ns; }
        }

        public ElementType Type
        {
            get { return type; }
        }

        public FOPElement Parent
        {
            get { return parent; }
        }

        private void RemovePrefixFromName()
        {
            // Cut prefix
            if (name.StartsWith(prefix + ":", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // The match is case-insensitive, and the prefix length plus one is removed so that
                // the colon goes too.
                name = name.Remove(0, prefix.Length + 1);
            }
        }
    }
}
