using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Declared once per assembly; the type it carries names that assembly's initializer, so one
    /// assembly can name at most one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ComponentInitializerAttribute : Attribute
    {
        public readonly Type type_;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentInitializerAttribute" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public ComponentInitializerAttribute(Type type)
        {
            this.type_ = type;
        }
    }
}
