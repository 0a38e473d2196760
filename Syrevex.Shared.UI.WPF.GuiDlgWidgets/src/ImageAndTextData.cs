/*
 * Holds one bindable item that pairs an optional image, identified by name or by source, with a
 * line of text, plus edit-state flags and a child collection for nesting. Every property setter
 * stores its value and then raises PropertyChanged through OnPropertyChanged, so bound views
 * refresh. Because Children is the XAML content property, elements written inside the tag are
 * added to that collection. Items sort by their Text.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    [ContentProperty("Children")]
    public class ImageAndTextData :
        INotifyPropertyChanged,
        IComparable
    {
        private string _imageName;
        private ImageSource _imageSource;
        /// <summary>
        /// NaN, not zero, is the start value, which is how WPF layout marks an unset Width or
        /// Height.
        /// </summary>
        private double _imageHeight = double.NaN;
        private double _imageWidth = double.NaN;
        private string _text;
        private bool _isUserEditable;
        private bool _isEditing;
        private int _editStartPosition;
        private ObservableCollection<object> _children;

        public ImageAndTextData()
        {
        }

        /// <summary>
        /// Sets the field directly, so no PropertyChanged is raised; nothing can be subscribed yet.
        /// </summary>
        public ImageAndTextData(string text)
        {
            this._text = text;
        }

        public string ImageName
        {
            get { return this._imageName; }
            set
            {
                // The event is raised on every set, even when the new value equals the old one.
                this._imageName = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("ImageName"));
            }
        }

        public ImageSource ImageSource
        {
            get { return this._imageSource; }
            set
            {
                this._imageSource = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("ImageSource"));
            }
        }

        public double ImageHeight
        {
            get { return this._imageHeight; }
            set
            {
                this._imageHeight = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("ImageHeight"));
            }
        }

        public double ImageWidth
        {
            get { return this._imageWidth; }
            set
            {
                this._imageWidth = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("ImageWidth"));
            }
        }

        public string Text
        {
            get { return this._text; }
            set
            {
                this._text = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("Text"));
            }
        }

        public bool IsUserEditable
        {
            get { return this._isUserEditable; }
            set
            {
                this._isUserEditable = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("IsUserEditable"));
            }
        }

        public bool IsEditing
        {
            get { return this._isEditing; }
            set
            {
                this._isEditing = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("IsEditing"));
            }
        }

        public int EditStartPosition
        {
            get { return this._editStartPosition; }
            set
            {
                this._editStartPosition = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("EditStartPosition"));
            }
        }

        /// <summary>
        /// There is no setter, so XAML and callers fill this instance rather than replace it. It is
        /// created on first read, so it is never returned as null.
        /// </summary>
        public ObservableCollection<object> Children
        {
            get
            {
                if (this._children == null)
                {
                    this._children = new ObservableCollection<object>();
                }

                return this._children;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when Text is null, so display and the fallback
        /// comparison in CompareTo always get a string.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this._text))
            {
                return this._text;
            }

            return string.Empty;
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        #endregion

        #region IComparable implementation

        /// <summary>
        /// Uses culture-sensitive string.Compare, where null sorts before any string. For example,
        /// Text "Apple" against an item with "Banana" gives a negative result. Any other object is
        /// compared by its ToString, so a plain string can be compared directly.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as ImageAndTextData;

            if (other != null)
            {
                return string.Compare(this.Text, other.Text);
            }

            return string.Compare(this.Text, obj.ToString());
        }

        #endregion
    }
}
