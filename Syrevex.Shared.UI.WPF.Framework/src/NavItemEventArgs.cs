/*
 * Callback type for navigation events; it passes only the clicked item, with no event-args object.
 */
namespace Syrevex.Shared.UI.WPF.Framework
{
    public delegate void NavEventHandler(NavItem sender);
}
