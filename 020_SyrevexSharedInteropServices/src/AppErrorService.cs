namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Has no members of its own beyond the constructor.
    /// </summary>
    public class AppErrorService : IAppErrorService
    {
        public AppErrorService()
        {
        }
    }
}
