/*
 * Toggle item whose type alone marks it as the item the tab binding checks when the matching tab
 * is selected.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class NavRadioButton : NavToggleButton
    {
        public NavRadioButton(string name, string imageSource, object tag, bool isChecked)
            : base(name, imageSource, tag, isChecked)
        {

        } 
    }
}
