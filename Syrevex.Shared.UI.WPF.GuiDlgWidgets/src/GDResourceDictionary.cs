/*
 * Loads the widgets' resource dictionary lazily on first access and hands the same instance to
 * every later caller.
 */
using System;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// The widgets' resources (Themes/Generic.xaml): type-keyed styles and GDValidationErrorStyle.
    /// </summary>
    public static class GDResourceDictionary
    {
        private static ResourceDictionary _resDict;

        public static ResourceDictionary TheDictionary
        {
            get
            {
                if (_resDict == null)
                {
                    _resDict = new ResourceDictionary();
                    // Setting Source is what loads Generic.xaml from this assembly's component
                    // resources.
                    _resDict.Source = new Uri("/Syrevex.Shared.UI.WPF.GuiDlgWidgets;component/Themes/Generic.xaml", UriKind.RelativeOrAbsolute);
                }
                return _resDict;
            }
        }
    }
}
