namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Interface provides factory interface for the registered services. 
    /// Implement this interface if additional intilization/configuration steps
    /// are required for the servce being registered.
    /// </summary>
    public interface IServiceFactory
    {
        /// <summary>
        /// Gets an instance of the service. Fatory instance(delegate) is 
        /// called every time when GetInstance is queried for this service.
        /// </summary>
        /// <returns></returns>
        object GetInstance();

        /// <summary>
        /// Gets a value indicating whether this instance is singleton.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is singleton; otherwise, <c>false</c>.
        /// </value>
        bool IsSingleton { get; }
    }
}
