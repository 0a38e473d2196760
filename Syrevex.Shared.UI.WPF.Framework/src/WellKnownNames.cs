/*
 * Fixed names that pick out the main navigation, tabs and nav-tabs binding services when they are
 * fetched from the services registry together with their type.
 */
namespace Syrevex.Shared.UI.WPF.Framework
{
    public class WellKnownNames
    {
        public static string MainNavTabsBindingsService
        {
            get { return "MainNavTabsBindingsService"; }
        }

        public static string MainTabsManagerService
        {
            get { return "MainTabsManagerService"; }
        }

        public static string MainNavManagerService
        {
            get { return "MainNavManagerService"; }
        }
    }
}
