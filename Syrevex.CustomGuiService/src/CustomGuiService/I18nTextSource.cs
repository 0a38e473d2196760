/*
 * Holds a text id and exposes its translation through Value. Setting the id raises PropertyChanged
 * for Value so that bindings read the new translation.
 */
using System.ComponentModel;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
  public class I18nTextSource : INotifyPropertyChanged
  {
    private string text_;

    public string i18n_Text
    {
      get { return text_; }
      set { 
        text_ = value;
        if (PropertyChanged != null) {
          // Value is computed on every read, so the notification names Value, the property
          // bindings display, rather than the id property.
          PropertyChanged(this, new PropertyChangedEventArgs("Value"));
        }          
      }
    }
    public string Value
    {
      get { return this.getValue(text_); }
    }

    private string getValue(string id)
    {
      // With no translator registered, the untranslated id is returned.
      IGUIStringTranslator t = Syrevex.Shared.Core.ComponentServices.Svc<IGUIStringTranslator>.Value;
      if (t != null)
        return t.getTranslatedString(id);
      else
        return id;
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion
  }
}
