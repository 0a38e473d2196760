using System.Diagnostics;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// This is the default error service which just uses .NET's Trace functions.
    /// </summary>
    internal class DefaultErrorService : IErrorService
    {
        /// <summary>
        /// Signal a significant failure (such as a programming error) in the program
        /// that is recoverable.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="detailMessage">The detail message, which usually spells out
        /// the cause of the error and possible ways of fixing it.</param>
        public void Fail(string message, string detailMessage)
        {
            // Trace.Fail shows an assertion dialog when the default listener has UI enabled,
            // otherwise it only writes to the listeners.
            Trace.Fail(message, detailMessage);
        }

        /// <summary>
        /// Signal a significant failure (such as a programming error) in the program
        /// that is recoverable.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Fail(string message)
        {
            Trace.Fail(message);
        }

        /// <summary>
        /// Writes an informational message to the debug output.
        /// </summary>
        /// <param name="message">The message to write to the log or console.</param>
        public void WriteInformation(string message)
        {
            Trace.TraceInformation(message);
        }

        /// <summary>
        /// Writes an informational message to the debug output.
        /// </summary>
        public void WriteInformation(string format, params object[] args)
        {
            Trace.TraceInformation(format, args);
        }

        /// <summary>
        /// Writes a warning message to the debug output.
        /// </summary>
        public void WriteWarning(string message)
        {
            Trace.TraceWarning(message);
        }

        /// <summary>
        /// Writes a warning message to the debug output.
        /// </summary>
        public void WriteWarning(string format, params object[] args)
        {
            Trace.TraceWarning(format, args);
        }

        /// <summary>
        /// Writes an error message to the debug output.
        /// </summary>
        public void WriteError(string message)
        {
            Trace.TraceError(message);
        }

        /// <summary>
        /// Writes an error message to the debug output.
        /// </summary>
        public void WriteError(string format, params object[] args)
        {
            Trace.TraceError(format, args);
        }
    }
}
