/*
 * Navigation item for a plain button; it adds nothing to NavItem and is the base of the toggle
 * item types.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class NavButton : NavItem
    {
        public NavButton(string name, string imageSource, object tag)
            : base(name, imageSource, tag)
        {

        }
    }
}
