/*
 * Lazily loads one shared WPF resource dictionary from a packaged XAML resource and caches it for
 * every later caller of TheDictionary.
 */
using System;
using System.Windows;

namespace Syrevex.CustomGuiService
{
    class DataGridResources
    {
        private static ResourceDictionary _resDict;

        public static ResourceDictionary TheDictionary
        {
            get
            {
                if (_resDict == null)
                {
                    _resDict = new ResourceDictionary();
                    // Any exception from setting the source is discarded; the dictionary stays
                    // empty but cached, so loading is not retried.
                    try
                    {
                        _resDict.Source = new Uri("/CustomGuiService;component/DataGridResources.xaml", UriKind.RelativeOrAbsolute);
                    }
                    catch (Exception)
                    {
                    }
                }

                return _resDict;
            }
        }
    }
}
