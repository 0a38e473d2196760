/*
 * Persists the quick access toolbar layout in a file in the user configuration directory. The
 * layout is loaded when the startup task starts and saved when the main window closes. If no
 * persistence service is registered at start, nothing is loaded and no save handler is attached.
 */
using System.IO;
using System.ComponentModel;
using System.Windows;

using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.CommonResources
{
    [StartupConstraint(typeof(ShowMainWindowStartupTask), default(DependencyType))]
    public class QATPersistenceStartupTask : IStartupTask
    {
        private string _path;
        private string _filename = "QuickAccessToolbar.xml";

        public QATPersistenceStartupTask()
        {
            DirectoryInfo info = DirectoryFinder.findDir("userconfig");
            // Path is built once at construction: the user config directory, a backslash, then
            // QuickAccessToolbar.xml.
            _path = info.FullName + "\\" + _filename;
        }

        // Load the layout at application startup
        public void Start()
        {
            IQATPersistenceService qatPersistenceService = Svc<IQATPersistenceService>.Value;
            if (qatPersistenceService == null)
                return;
            qatPersistenceService.Load(_path);
            Window window = Svc<ILayoutService>.Value.MainWindow;
            window.Closing += new CancelEventHandler(OnCloseWindow);
        }

        public void Execute()
        {
        }

        public void Stop()
        {
        }

        private void OnCloseWindow(object sender, CancelEventArgs e)
        {
            IQATPersistenceService qatPersistenceService = Svc<IQATPersistenceService>.Value;
            // The service is looked up again at close, and saving is skipped if it is no longer
            // available.
            if (qatPersistenceService != null)
                qatPersistenceService.Save(_path);
        }
    }
}
