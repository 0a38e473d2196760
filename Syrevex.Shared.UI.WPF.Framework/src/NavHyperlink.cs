/*
 * Navigation item that carries a URI to navigate to and notifies when that URI changes.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class NavHyperlink: NavItem
    {
        private Uri _navigateUri;

        public NavHyperlink(string name, string imageSource, object tag, Uri navigateUri)
            : base(name, imageSource, tag)
        {
            _navigateUri = navigateUri;
        } 

        public Uri NavigateUri
        {
            get { return _navigateUri; }
            // Notifies only on a real change: Uri's != compares by value, so assigning an equal
            // URI raises nothing. The constructor sets the field directly and raises no
            // notification.
            set 
            { 
                if (_navigateUri != value)
                {
                    _navigateUri = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("NavigateUri"));
                }
            }
        }
    }
}
