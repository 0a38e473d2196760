using System.ComponentModel;

namespace Syrevex.Shared.UI.WPF.Framework
{
    /// <summary>
    /// Base of every navigation item: a name and image for its template, a Tag that NavItems.Find
    /// matches by reference, and the child items below it.
    /// </summary>
    public class NavItem : INotifyPropertyChanged
    {
        private string _name;
        private string _imageSource;
        private object _tag;
        private NavItems _items = new NavItems();

        public NavItem(string name, string imageSource, object tag)
        {
            _name = name;
            _imageSource = imageSource;
            _tag = tag;
        }

        public string Name
        {
            get { return _name; }
        }

        public string ImageSource
        {
            get { return _imageSource; }
        }

        public object Tag
        {
            get { return _tag; }
        }

        public NavItems Items
        {
            get { return _items; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
    }
}
