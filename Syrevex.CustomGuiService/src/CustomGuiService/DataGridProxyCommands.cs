using System.Windows.Input;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Routed commands offered by the data grid.
    /// </summary>
    public static class DataGridProxyCommands
    {
        private static RoutedUICommand _pasteAll;

        /// <summary>
        /// Built once per process, so every caller gets the same command instance and handlers
        /// bound to it match on every grid.
        /// </summary>
        static DataGridProxyCommands()
        {
            _pasteAll = new RoutedUICommand("Paste All", "PasteAll", typeof(DataGridProxyCommands));
        }

        /// <summary>
        /// Gets the paste all command.
        /// </summary>
        /// <value>The paste all command.</value>
        public static RoutedUICommand PasteAll
        {
            get { return _pasteAll; }
        }
    }
}
