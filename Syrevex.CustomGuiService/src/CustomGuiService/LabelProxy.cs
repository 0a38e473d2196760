/*
 * Wraps an Infragistics LabelTool as an IGuiLabel, exposing its caption, large image and key tip
 * either directly or through data binding via the inherited SetBinding.
 */
using System.Windows.Media;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Infragistics.Windows.Ribbon;

namespace Syrevex.CustomGuiService
{
    public class LabelProxy :
        TipableControlProxy,
        IGuiLabel
    {
        private LabelTool _label = new LabelTool();

        public LabelProxy()
        {
            // Hands the LabelTool to the base class as the control it manages.
            Control = _label;
        }

        public ImageSource Image
        {
            // Image maps only to LargeImage; the tool's small image is not exposed.
            get { return _label.LargeImage; }
            set { _label.LargeImage = value; }
        }

        public void BindImage( object source, string path )
        {
            // Binds LargeImageProperty, the same property the Image accessor reads.
            SetBinding( source, path, typeof( ImageSource ), LabelTool.LargeImageProperty, "Button.BindImage" );
        }

        public string Text
        {
            get { return _label.Caption; }
            set { _label.Caption = value; }
        }

        public void BindText( object source, string path )
        {
            SetBinding( source, path, typeof( string ), LabelTool.CaptionProperty, "Button.BindText" );
        }

        public string KeyTip
        {
            get { return _label.KeyTip; }
            set { _label.KeyTip = value; }
        }
    }
}
