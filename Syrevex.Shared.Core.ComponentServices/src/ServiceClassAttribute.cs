using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// One attribute per service mapping on the assembly; AllowMultiple lets an assembly register
    /// several implementation and interface pairs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class ServiceClassAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceClassAttribute" /> class.
        /// </summary>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="interfaceType">Type of the interface.</param>
        /// <param name="isSingleton">if set to <c>true</c> [is singleton].</param>
        public ServiceClassAttribute(Type baseType, Type interfaceType, bool isSingleton)
        {
            // BaseType is the implementation, InterfaceType the key it is registered under, and
            // isSingleton chooses one shared instance over a fresh one per lookup.
            this.BaseType = baseType;
            this.InterfaceType = interfaceType;
            this.IsSingletonService = isSingleton;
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

        /// <summary>
        /// Gets a value indicating whether this instance is singleton service.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is singleton; otherwise, <c>false</c>.
        /// </value>
        public bool IsSingletonService { get; set; }
    }
}
