/*
 * Plain holder for a theme's Value and Name strings; ColorAuthor lists themes by Value with "2k7"
 * removed.
 */
namespace Syrevex.Shared.Themes.GeoTheme
{
    public class ThemeName
    {
        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
