/*
 * Switches off a FileSystemWatcher's events for the span of a using block and, on Dispose,
 * restores the earlier EnableRaisingEvents value, so nested scopes leave an outer disable in
 * place. A null watcher makes both steps do nothing.
 */
using System;
using System.IO;

namespace Syrevex.Apps.Generic.CommonResources
{
    internal class DisableFileWatcher : IDisposable
    {
        FileSystemWatcher fileWatcher_;
        bool wasWatching_;

        public DisableFileWatcher(FileSystemWatcher fileWatcher)
        {
            fileWatcher_ = fileWatcher;
            if (fileWatcher_ != null)
            {
                wasWatching_ = fileWatcher_.EnableRaisingEvents;
                fileWatcher_.EnableRaisingEvents = false;
            }
        }

        void IDisposable.Dispose()
        {
            if (fileWatcher_ != null)
            {
                fileWatcher_.EnableRaisingEvents = wasWatching_;
            }
        }
    }
}
