using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Mirrors ServiceClassAttribute but names a factory type instead; singleton behaviour then
    /// comes from the factory's IsSingleton, not from this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class ServiceFactoryAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceFactoryAttribute" /> class.
        /// </summary>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="interfaceType">Type of the interface.</param>
        public ServiceFactoryAttribute(Type baseType, Type interfaceType)
        {
            this.BaseType = baseType;
            this.InterfaceType = interfaceType;
        }

        /// <summary>
        /// Gets the type of the base.
        /// </summary>
        /// <value>
        /// The type of the base.
        /// </value>
        public Type BaseType { get; set; }

        /// <summary>
        /// Gets the type of the interface.
        /// </summary>
        /// <value>
        /// The type of the interface.
        /// </value>
        public Type InterfaceType { get; set; }
    }
}
