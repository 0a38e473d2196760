/*
 * Declares the contract for a startup task, with Start, Execute and Stop methods.
 */
namespace Syrevex.Shared.Core.ComponentServices
{
    public interface IStartupTask
    {
        void Start();
        void Execute();
        void Stop();
    }
}
