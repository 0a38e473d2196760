using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Reflection;
using System.ComponentModel;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
  /*** 
   * Class is used to update resources for Theme updates. It needs to be
   * created just once. It listens for Theme string changes and updates the
   * resources accordingly.
   */
  public class ThemeTracker
  {
    private Dictionary<string, ResourceDictionary> _resourceDictionaries = new Dictionary<string, ResourceDictionary>();
    private string _themeName;

    /// <summary>
    /// Only Office2k7Blue, Office2k7Black and Office2k7Silver can be switched to. Any other name
    /// makes updateTheme throw KeyNotFoundException.
    /// </summary>
    public ThemeTracker()
    {
      ResourceDictionary dict = new ResourceDictionary();
      dict.Source = new Uri("/CustomGuiService;component/Resources/Office2k7Blue.xaml", UriKind.Relative);
      _resourceDictionaries.Add("Office2k7Blue", dict);

      // Initialize to the default theme.
      // The default theme is applied as soon as its dictionary is registered. updateTheme indexes
      // _resourceDictionaries, so this call must come after the Add above.
      updateTheme("Office2k7Blue");

      dict = new ResourceDictionary();
      dict.Source = new Uri("/CustomGuiService;component/Resources/Office2k7Black.xaml", UriKind.Relative);
      _resourceDictionaries.Add("Office2k7Black", dict);

      dict = new ResourceDictionary();
      dict.Source = new Uri("/CustomGuiService;component/Resources/Office2k7Silver.xaml", UriKind.Relative);
      _resourceDictionaries.Add("Office2k7Silver", dict);

      // This is set last because it throws when the application has no "Theme" resource, or when
      // that resource does not implement INotifyPropertyChanged.
      Ref = "Theme";
    }

    #region GAML Reference Support

    protected string _ref;
    public virtual string Ref
    {
      get
      {
        return _ref;
      }
      set
      {
        _ref = value;
        INotifyPropertyChanged resourceObj = Application.Current.FindResource(_ref) as INotifyPropertyChanged;

        if (resourceObj != null)
        {
          resourceObj.PropertyChanged += new PropertyChangedEventHandler(obj_PropertyChanged);
        }
        else
        {
          Exception ex = new Exception(String.Format("Trying to set the reference on a string resource ({0}) that is not defined.", _ref));
          throw (ex);
        }
      }
    }

    protected void obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Value")
      {
        // Use reflection to get the Value property from the object.
        PropertyInfo propInfo = sender.GetType().GetProperty("Value");

        if(propInfo != null)
        {
          // Value must be a string, otherwise the cast throws. It must also be one of the
          // registered theme names.
          string newThemeName = (string)propInfo.GetValue(sender, null);
          updateTheme(newThemeName);
        }
      }
    }

    #endregion

    protected void updateTheme(string themeName)
    {
      // Re-sending the current theme name does nothing, so repeated notifications do not rewrite
      // the application resources.
      if(themeName != this._themeName)
      {
        this._themeName = themeName;
        ResourceDictionary appResources = Application.Current.Resources;
        ResourceDictionary dict = _resourceDictionaries[themeName];

        // Keys in the new theme overwrite or add entries. Keys that exist only in the previous
        // theme stay in the application resources.
        foreach (object key in dict.Keys)
        {
          if (!appResources.Contains(key))
          {
            appResources.Add(key, dict[key]);
          }
          else
          {
            appResources[key] = dict[key];
          }
        }
      }
    }


  }

}
