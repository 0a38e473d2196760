/*
 * Holds one editable text value and raises PropertyChanged for "Value" on every set, even when the
 * text is unchanged.
 */
using System.ComponentModel;

namespace Syrevex.CustomGuiService
{
    public class EditTextArea: INotifyPropertyChanged
    {
        private string _text;

        public string Value
        {
            get { return _text; }

            set
            {
                _text = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
