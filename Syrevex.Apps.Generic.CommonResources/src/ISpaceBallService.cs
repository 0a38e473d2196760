using System.Windows;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Service intended to abstract out the idea behind spaceball support.
    /// </summary>
    public interface ISpaceBallService
    {
        /// <summary>
        /// Attaches spaceball handling to the given window. Stop is meant to end that handling.
        /// </summary>
        void Init(Window window);

        void Stop();
    }
}
