/*
 * Wraps an Infragistics ContentPane with a transparent background as this proxy's control, and
 * exposes the pane with its header and close option. The Header getter casts to string, so it
 * throws if a non-string header was set directly on Pane.
 */
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Windows.Media;
using Infragistics.Windows.DockManager;
using Infragistics.Windows.Controls;
using System.Windows.Controls;

namespace Syrevex.CustomGuiService
{
  public class ContentControlProxy : ControlProxy, IGuiContentControl
  {
    private ContentPane _pane = new ContentPane();

    public ContentControlProxy()
      : base()
    {
      _pane.Background = System.Windows.Media.Brushes.Transparent;
      Control = _pane;
    }

    public ContentPane Pane
    {
      get
      {
        return _pane;
      }
    }

    public string Header
    {
      get 
      {
        return (string)_pane.Header;
      }
      set 
      {
        _pane.Header = value;
      }
    }

    public bool AllowClose
    {
      get
      {
        return _pane.AllowClose;
      }
      set
      {
        _pane.AllowClose = value;
      }
    }

  }
}
