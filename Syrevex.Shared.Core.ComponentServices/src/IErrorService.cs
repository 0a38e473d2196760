/*
 * Reports failures, errors, warnings and information through one service.
 */
namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Reports failures, errors, warnings and information of the application.
    /// </summary>
    public interface IErrorService
    {
        void Fail(string message, string detailMessage);
        void Fail(string message);
        void WriteInformation(string message);
        /// <summary>
        /// The format overloads take a composite format string with its arguments, as string.Format
        /// does.
        /// </summary>
        void WriteInformation(string format, params object[] args);
        void WriteWarning(string message);
        void WriteWarning(string format, params object[] args);
        void WriteError(string message);
        void WriteError(string format, params object[] args);
    }
}
