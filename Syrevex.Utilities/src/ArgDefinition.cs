/*
 * Holds the description of one argument as settable properties (indicator, name, target Type,
 * parameter count, default value, group and help text), plus two flags derived from them.
 */
using System;
using System.ComponentModel;

namespace Syrevex.Utilities
{
    public class ArgDefinition
    {
        [DefaultValue(null)]
        public string Indicator { get; set; }

        [DefaultValue(null)]
        public string Name { get; set; }

        [DefaultValue(null)]
        public Type Type { get; set; }

        /// <summary>
        /// True when NumParameters is negative or above one: 0 or 1 give false, while 3 or -1 give
        /// true.
        /// </summary>
        public bool IsCollection
        {
            get { return NumParameters < 0 || NumParameters > 1; }
        }

        [DefaultValue(0)]
        public int NumParameters { get; set; }

        [DefaultValue(null)]
        public object DefaultValue { get; set; }

        [DefaultValue(null)]
        public string Group { get; set; }

        public bool HasGroup
        {
            get { return !string.IsNullOrEmpty(Group); }
        }

        [DefaultValue(null)]
        public string Help { get; set; }
    }
}
