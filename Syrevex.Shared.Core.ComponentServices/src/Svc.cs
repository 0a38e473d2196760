namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Provides static access to Services.
    /// <remarks>
    /// Instances of Svc is not required as we have static functions only. Svc<T> class is much
    /// more convenient and readable way to access the services as compared to 
    /// ComponentManagerAccess.ComponentManager.ServicesRegistry.GetServiceFor for each
    /// service access calls.
    /// </remarks>
    /// <typeparam name="T"></typeparam>
    /// </summary>
    public class Svc<T>
    {
        /// <summary>
        /// Resolves on every access with no caching, and throws NullReferenceException if
        /// ComponentManager was never set.
        /// </summary>
        public static T Value
        {
            get
            {
                // The cast throws InvalidCastException when the registered object does not
                // implement T.
                return (T)ComponentManagerAccess.ComponentManager.ServicesRegistry.GetServiceFor(typeof(T));
            }
        }
    }
}
