using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Reports application errors to the user.
    /// </summary>
    public class AppErrorService : IAppErrorService
    {
        public AppErrorService()
        {
        }

        /// <summary>
        /// Reports through the program's error service: a warning as a warning, anything else as
        /// an error.
        /// </summary>
        public virtual void Error(string message, AppErrorSeverity severity)
        {
            IErrorService errors = Svc<IErrorService>.Value;
            if (severity == AppErrorSeverity.Warning)
            {
                errors.WriteWarning(message);
            }
            else
            {
                errors.WriteError(message);
            }
        }

        public virtual void Error(string message)
        {
            Error(message, AppErrorSeverity.Error);
        }
    }
}
