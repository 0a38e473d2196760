/*
 * Loads the template-override XAML dictionary on first access and returns that same cached
 * instance afterwards.
 */
using System;
using System.Windows;

namespace Syrevex.CustomGuiService
{
  class InfragisticsTemplateOverrides
  {
    static private ResourceDictionary dic_ = null;
    static public ResourceDictionary Resources
    {
      get
      {
        if (dic_ == null)
        {
          dic_ = new ResourceDictionary();
          dic_.Source = new Uri("/CustomGuiService;component/InfragisticsTemplateOverrides.xaml", UriKind.RelativeOrAbsolute);
        }
        return dic_;
      }
    }
  }
}
