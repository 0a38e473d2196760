/*
 * A button that takes its look from the ContextButtonStyle entry in generic.xaml, loading that
 * dictionary again each time one is built. Context menu toolbars use it for their command buttons.
 */
using System;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class ContextButton : Button
    {
        public ContextButton()
        {
            //From generic.xaml
            var resDictionary = new System.Windows.ResourceDictionary();
            resDictionary.Source = new Uri(
                            "/CommonResources;component/themes/generic.xaml",
                            UriKind.Relative);
            Style = resDictionary["ContextButtonStyle"] as System.Windows.Style;
        }
    }
}
