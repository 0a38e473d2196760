/*
 * Contract for managing the tabs of one tab control, where each tab is added, found and deleted by
 * an identity object.
 */
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public interface ITabsManagerService
    {
        TabControl ManagedTabControl { get; set; }
        TabItem Add(object header, object content, object identityObject);
        void Delete(object identityObject);
        TabItem Find(object identityObject);
    }
}
