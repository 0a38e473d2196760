using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Core.ComponentServices;
using System.ComponentModel;
namespace Syrevex.Shared.Themes.GeoTheme
{
    /// <summary>
    /// Owns the three theme dictionaries and swaps the active one into the application's resources
    /// when the shared Theme value changes.
    /// </summary>
    class GeoStylesService : IStylesService, IGeoThemes
    {
        //dictionary of resourc dictionaries
        private Dictionary<string, ResourceDictionary> _resourceDictionaries = new Dictionary<string, ResourceDictionary>();

        //get a friendy theme name for each resource dictionary
        private Dictionary<string, string> _themeNames = new Dictionary<string, string>();
        #region IStylesService Members

        public ResourceDictionary Resources
        {
            get
            {
                ResourceDictionary rd = new ResourceDictionary();
                rd.Source = new Uri("/GeoTheme;component/GeoResources.xaml",UriKind.Relative);
                //now see if this is XP and then pull in the extra xp dictionary
                OperatingSystem os = System.Environment.OSVersion;
                // Windows versions before 6.0, such as XP, also get the XP dictionary merged in. A
                // new dictionary is built on every read.
                if (os.Version.Major < 6)
                {
                    ResourceDictionary rdXP = new ResourceDictionary();
                    rdXP.Source = new Uri("/GeoTheme;component/GeoResourcesXP.xaml",UriKind.Relative);
                    rd.MergedDictionaries.Add(rdXP);
                }
                return rd;
            }
        }

        

        #endregion

        #region IGeoThemes Members

        public void InitializeThemes()
        {
            //create the list of themes
            Dictionary<string, string> tmpThemeNames = new Dictionary<string, string>();
            
            ResourceDictionary rd = new ResourceDictionary();
            rd.Source = new Uri("/GeoTheme;component/Resources/Office2k7Black.xaml", UriKind.Relative);
            // Keys must match the Theme values used elsewhere; Dictionary.Add throws if this runs
            // twice.
            _resourceDictionaries.Add("OfficeBlack", rd);
            tmpThemeNames.Add("OfficeBlack", "Black");
            _themeNames.Add("OfficeBlack", "Office2k7Black");

            // Only Black is merged at start; st_PropertyChanged replaces the merged entry holding
            // "ThemeName", so one must already be present.
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(rd);

            rd = new ResourceDictionary();
            rd.Source = new Uri("/GeoTheme;component/Resources/Office2k7Blue.xaml", UriKind.Relative);
            _resourceDictionaries.Add("OfficeBlue", rd);
            tmpThemeNames.Add("OfficeBlue", "Blue");
            _themeNames.Add("OfficeBlue", "Office2k7Blue");

            rd = new ResourceDictionary();
            rd.Source = new Uri("/GeoTheme;component/Resources/Office2k7Silver.xaml", UriKind.Relative);
            _resourceDictionaries.Add("OfficeSilver", rd);
            tmpThemeNames.Add("OfficeSilver", "Silver");
            _themeNames.Add("OfficeSilver", "Office2k7Silver");

            //register an IStringTheme object
            IWellKnownObjectService svc = Svc<IWellKnownObjectService>.Value;
            object temp;
            StringTheme st;
            // An existing Theme object keeps its value; Blue is only the default.
            if (!svc.TryContainsObject("Theme", out temp))
            {
                st = new StringTheme();
                st.Value = "OfficeBlue";
                svc.RegisterObject("Theme", st);
            }
            else
            {
                 st = temp as StringTheme;
            }

            //register a property changed event on the theme's IStringTheme
            st.PropertyChanged += new PropertyChangedEventHandler(st_PropertyChanged);
            
            //initialize IStylesService with the StringTheme object
            st_PropertyChanged(st, new PropertyChangedEventArgs("Value"));

            svc.RegisterObject("ThemeNames",tmpThemeNames);
        }

        //replace our theme's resource dictionary with the correct one
        void st_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //get the value and set the dictionary
            System.Reflection.PropertyInfo pi = sender.GetType().GetProperty("Value");
            // Read by reflection, so any sender with a string Value works; the value must be a key
            // in _resourceDictionaries or the lookup throws.
            string s = (string)pi.GetValue(sender, null);
            
            //get our merged dictionary
            ResourceDictionary rd = System.Windows.Application.Current.Resources;
            
            //plow through the list
            for (int i = 0; i < rd.MergedDictionaries.Count; i++)
            {
                //find the merged dictionary
                if (rd.MergedDictionaries[i].Contains("ThemeName"))
                {
                    //sub the resourceDictionary
                    rd.MergedDictionaries[i] = _resourceDictionaries[s];
                    //break out
                    break;
                }
            }

            //Get the theme service out of the rd and set the name there
            StringTheme st;
            // This is the Theme resource in application resources, a separate lookup from the
            // shared object; it gets the long name, e.g. OfficeBlue gives Office2k7Blue.
            st = rd["Theme"] as StringTheme;
            st.Value = _themeNames[s];
        }

        /// <summary>
        /// Returns the live map, so entries replaced by callers are used on later switches.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, ResourceDictionary> Themes
        {
            get { return _resourceDictionaries; }
        }

        #endregion
    }
}
