/*
 * Navigation item type for a group; it adds no members to NavItem and differs only by its type.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class NavGroup : NavItem
    {
        public NavGroup(string name, string imageSource, object tag)
            : base(name, imageSource, tag)
        {

        } 
    }
}
