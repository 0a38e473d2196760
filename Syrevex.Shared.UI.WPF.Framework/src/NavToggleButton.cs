/*
 * Navigation button with a checked state that raises a property change only when the value
 * actually changes. The constructor sets the initial state without any notification.
 */
using System.Windows;
using System.ComponentModel;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class NavToggleButton : NavButton
    {
        private bool _isChecked;

        public NavToggleButton(string name, string imageSource, object tag, bool isChecked)
            : base(name, imageSource, tag)
        {
            _isChecked = isChecked;
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set 
            { 
                // The guard means that rechecking an item that is already checked, as can happen
                // on repeated tab selections, raises no notification.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }
    }
}
