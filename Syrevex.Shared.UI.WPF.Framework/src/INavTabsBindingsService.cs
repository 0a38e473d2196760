/*
 * Internal contract that ties a tab control to a navigation service and a tabs manager.
 */
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework
{
    interface INavTabsBindingsService
    {
        TabControl BoundTabControl { get; set; }
        INavManagerService NavService { get; set; }
        ITabsManagerService TabsService { get; set; }
    }
}
