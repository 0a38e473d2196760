/*
 * Assembly-level attribute, allowed once per assembly, that holds a list of types.
 */
using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public class StartupClassAttribute : Attribute
    {
        public System.Type [] Types {get;set;}
        /// <summary>
        /// Called with no types, params yields an empty array, not null.
        /// </summary>
        public StartupClassAttribute(params System.Type [] types)
        {
            Types=types;
        }
    }
}
