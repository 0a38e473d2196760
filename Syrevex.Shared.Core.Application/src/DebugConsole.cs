using System.Diagnostics;

namespace Syrevex.Shared.Core.Application
{
    // Debug console opened when GEO_CONSOLE is set: while started, what is traced
    // (and so what the error service reports) is written to the console.
    public class DebugConsole
    {
        private ConsoleTraceListener _listener;

        public void Start()
        {
            _listener = new ConsoleTraceListener();
            Trace.Listeners.Add(_listener);
        }

        public void Stop()
        {
            Trace.Listeners.Remove(_listener);
            _listener.Flush();
        }
    }
}
