/*
 * Declares a service whose MainEntryPoint takes string arguments and returns an integer.
 */
namespace Syrevex.Shared.Core.ComponentServices
{
    public interface IEntryPointService
    {
        int MainEntryPoint(string[] args);
    }
}
