using System.ComponentModel;

namespace Syrevex.Shared.Themes.GeoTheme
{
    /// <summary>
    /// A theme name that notifies on change. The well-known "Theme" object holds a theme key
    /// (OfficeBlue); the application resource "Theme" holds the long name (Office2k7Blue).
    /// </summary>
    public class StringTheme : INotifyPropertyChanged
    {
        private string _value;

        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>
        /// Follows a data store string item: its new value becomes the theme.
        /// </summary>
        public void SubjectChanged(string @ref, string s)
        {
            Value = s;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
