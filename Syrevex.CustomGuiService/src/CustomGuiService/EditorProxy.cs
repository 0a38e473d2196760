using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Windows.Media;
using Infragistics.Windows.Editors;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Wraps a ribbon MaskedEditorTool so it can be used through IGuiEditor.
    /// </summary>
    public class EditorProxy : TipableControlProxy, Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiEditor
    {
        MaskedEditorTool _editor;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorProxy"/> class.
        /// </summary>
        public EditorProxy()
        {
            _editor = new MaskedEditorTool();
            // Hands the tool to the base class as the wrapped control. This is done in the
            // constructor so it is set before any property or binding call.
            Control = _editor;
        }

        #region IGuiEditor Members

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public ImageSource Image
        {
            // Image maps to the tool's LargeImage only.
            get { return _editor.LargeImage; }
            set { _editor.LargeImage = value; }
        }

        /// <summary>
        /// Binds the image.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="path">The path.</param>
        public void BindImage(object source, string path)
        {
            // Targets LargeImageProperty, so a bound image shows in the same place that the Image
            // property writes to.
            this.SetBinding(source, path, typeof(ImageSource), MaskedEditorTool.LargeImageProperty, "EditorProxy.BindImage");
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get { return _editor.Caption; }
            set { _editor.Caption = value; }
        }

        /// <summary>
        /// Binds the caption.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="path">The path.</param>
        public void BindCaption(object source, string path)
        {
            this.SetBinding(source, path, typeof(string), MaskedEditorTool.CaptionProperty, "EditorProxy.BindCaption");
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return _editor.Text; }
            set { _editor.Text = value; }
        }

        /// <summary>
        /// Binds the text.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="path">The path.</param>
        public void BindText(object source, string path)
        {
            this.SetBinding(source, path, typeof(string), ValueEditor.TextProperty, "EditorProxy.BindText");
        }

        #endregion // IGuiEditor members
    }
}
