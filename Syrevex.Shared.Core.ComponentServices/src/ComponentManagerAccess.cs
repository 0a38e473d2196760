using System.Diagnostics.Contracts;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Provides access to Component Manager memebers. Currently this used by  Svc
    /// </summary>
    public class ComponentManagerAccess
    {
        /// <summary>
        /// Static, so one manager serves the whole application domain and every Svc&lt;T&gt; lookup
        /// goes through it.
        /// </summary>
        static IComponentManager _componentManager;
        /// <summary>
        /// Gets or Sets Compnent Manager.
        /// </summary>
        /// <value>
        /// The component manager.
        /// </value>
        /// <remarks>This is set only once, by the first assignment; later assignments are ignored.
        /// </remarks>
        public static IComponentManager ComponentManager
        {
            get
            {
                return _componentManager;
            }
            // Write-once: only the first non-null assignment sticks, and later sets are silently
            // ignored rather than throwing, so the manager cannot be swapped mid-run.
            set
            {
                if (_componentManager == null)
                {
                    _componentManager = value;
                }
            }
        }
    }
}
