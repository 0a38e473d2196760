/*
 * Declares a service that accepts startup tasks through AddTask and has an Execute method.
 */
namespace Syrevex.Shared.Core.ComponentServices
{
    public interface IStartupService
    {
        void AddTask(IStartupTask task);
        void Execute();
    }
}
