/*
 * Holds one ADPCommand, created at type initialization, and returns that same instance from a
 * read-only ICommand property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public static class Commands
    {
        private static ICommand _adpCommand = new ADPCommand();
        public static ICommand ADPCommand
        {
            get
            {
                return _adpCommand;
            }
        }
    }
}
