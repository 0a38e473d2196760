namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Implemented by the type named in ComponentInitializerAttribute.
    /// </summary>
    public interface IComponentInitializer
    {
        /// <summary>
        /// Initializes the Compnent
        /// </summary>
        void init();
    }
}
