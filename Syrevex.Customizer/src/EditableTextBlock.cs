using System.Windows.Controls;
using System.Windows.Input;

namespace Syrevex.Customizer
{
    /// <summary>
    /// A tree item label that can be renamed in place: IsInEditMode swaps the text for a text box,
    /// Enter or leaving the box keeps the new text (and calls EditedEvent when it changed), Escape
    /// drops it. Metadata, Reference and VisibilityString are what the customizer pages store on it.
    /// </summary>
    public class EditableTextBlock : ContentControl
    {
        private readonly TextBlock _block = new TextBlock();
        private TextBox _editor;

        public EditableTextBlock()
        {
            Content = _block;
        }

        public global::ADPUtils.NoArgumentDelegate EditedEvent;

        public object Metadata { get; set; }

        public string Reference { get; set; }

        public string VisibilityString { get; set; }

        public string Text
        {
            get { return _block.Text; }
            set { _block.Text = value; }
        }

        public bool IsInEditMode
        {
            get { return _editor != null; }
            set
            {
                if (value == IsInEditMode)
                    return;
                if (value)
                {
                    _editor = new TextBox { Text = Text };
                    _editor.KeyDown += OnEditorKeyDown;
                    _editor.LostFocus += (s, e) => EndEdit(true);
                    Content = _editor;
                    _editor.Loaded += (s, e) => { if (_editor != null) { _editor.Focus(); _editor.SelectAll(); } };
                }
                else
                {
                    EndEdit(true);
                }
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Escape)
            {
                EndEdit(e.Key == Key.Enter);
                e.Handled = true;
            }
        }

        private void EndEdit(bool keep)
        {
            TextBox editor = _editor;
            if (editor == null)
                return;
            _editor = null;
            Content = _block;
            if (keep && editor.Text != Text)
            {
                Text = editor.Text;
                if (EditedEvent != null)
                    EditedEvent();
            }
        }
    }
}
