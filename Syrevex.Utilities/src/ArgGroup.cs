/*
 * Holds a named set of argument settings (target Type, parameter count, default value and help
 * text) as properties over private backing fields.
 */
using System;

namespace Syrevex.Utilities
{
    public class ArgGroup
    {
        /// <summary>
        /// Name and Help start as empty strings, so reading them before assignment yields "" rather
        /// than null. Type and DefaultValue start null, and NumParameters starts at 0.
        /// </summary>
        private string _Name = string.Empty;
        private Type _Type;
        private int _NumParameters;
        private object _DefaultValue;
        private string _Help = string.Empty;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Type Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Same rule as ArgDefinition.IsCollection: a negative count, or one above one, marks a
        /// collection. The default of 0 does not.
        /// </summary>
        public bool IsCollection
        {
            get { return NumParameters < 0 || NumParameters > 1; }
        }

        public int NumParameters
        {
            get { return _NumParameters; }
            set { _NumParameters = value; }
        }

        public object DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        public string Help
        {
            get { return _Help; }
            set { _Help = value; }
        }
    }
}
