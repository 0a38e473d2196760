// Stand-in for the Actipro SyntaxEditor WPF control: only what CommonResources' ScriptingEditor
// uses. It is a plain multi-line TextBox that holds the text and the settings given to it; its
// document raises TextChanged, its view moves the caret, and the comment actions put or take
// the language's line-comment delimiter at the start of the selected lines.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/syntaxeditor", "ActiproSoftware.Windows.Controls.SyntaxEditor")]

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public enum EditorViewPlacement { Embedded0 }

    public class EditorDocument
    {
        public ISyntaxLanguage Language { get; set; } = ActiproSoftware.Text.Implementation.SyntaxLanguage.PlainText;
        public IParseData ParseData { get; set; }
        public bool IsModified { get; set; }
        public bool AutoConvertTabsToSpaces { get; set; }
        public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;

        internal void OnTextChanged(string oldText, string newText)
        {
            if (TextChanged != null) TextChanged(this, new TextSnapshotChangedEventArgs(oldText, newText));
        }
    }

    public interface IEditorViewSelection
    {
        TextPosition StartPosition { get; set; }
    }

    public interface IEditorView
    {
        bool IsActive { get; }
        IEditorViewSelection Selection { get; }
        SyntaxEditor SyntaxEditor { get; }
    }

    public class EditorViewSelectionEventArgs : EventArgs
    {
        public EditorViewSelectionEventArgs(IEditorView view) { View = view; }
        public IEditorView View { get; }
    }

    public class EditorDocumentChangedEventArgs : EventArgs { }

    /// <summary>
    /// Derives from TextBox here, unlike the real SyntaxEditor control, which is not a TextBox.
    /// </summary>
    public class SyntaxEditor : TextBox
    {
        readonly View _view;
        string _lastText = string.Empty;

        public SyntaxEditor()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            _view = new View(this);
            SelectionChanged += (s, e) => { if (ViewSelectionChanged != null) ViewSelectionChanged(this, new EditorViewSelectionEventArgs(_view)); };
        }

        public EditorDocument Document { get; } = new EditorDocument();
        /// <summary>
        /// Has no effect on display here, unlike the real control, which draws whitespace marks
        /// when this is set.
        /// </summary>
        public bool IsWhitespaceVisible { get; set; }
        public IEditorView ActiveView { get { return _view; } }
        /// <summary>
        /// The placement is ignored and the one view is returned for any placement, whereas the
        /// real control can be split into several views.
        /// </summary>
        public IEditorView GetView(EditorViewPlacement placement) { return _view; }

        /// <summary>
        /// None of these three events is ever raised in this stub, while the real control raises
        /// them as the parse data, the document or its interface change.
        /// </summary>
        public event EventHandler DocumentParseDataChanged;
        public event EventHandler<EditorDocumentChangedEventArgs> DocumentChanged;
        public event RoutedEventHandler UserInterfaceUpdate;
        public event EventHandler<EditorViewSelectionEventArgs> ViewSelectionChanged;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            string old = _lastText;
            _lastText = Text;
            Document.OnTextChanged(old, _lastText);
        }

        class View : IEditorView, IEditorViewSelection
        {
            readonly SyntaxEditor _editor;
            public View(SyntaxEditor editor) { _editor = editor; }
            public bool IsActive { get { return _editor.IsKeyboardFocusWithin; } }
            public IEditorViewSelection Selection { get { return this; } }
            public SyntaxEditor SyntaxEditor { get { return _editor; } }

            public TextPosition StartPosition
            {
                get
                {
                    int line = _editor.GetLineIndexFromCharacterIndex(_editor.SelectionStart);
                    return new TextPosition(line, _editor.SelectionStart - _editor.GetCharacterIndexFromLineIndex(line));
                }
                set
                {
                    int start = _editor.GetCharacterIndexFromLineIndex(value.Line);
                    _editor.Select(Math.Max(0, start) + value.Character, 0);
                }
            }
        }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    public abstract class LineCommentActionBase
    {
        /// <summary>Rewrites each line that the view's selection touches.</summary>
        public void Execute(IEditorView view)
        {
            SyntaxEditor editor = view.SyntaxEditor;
            string delimiter = editor.Document.Language.LineCommentDelimiter;
            if (string.IsNullOrEmpty(delimiter)) return;
            string[] lines = editor.Text.Split('\n');
            int first = editor.GetLineIndexFromCharacterIndex(editor.SelectionStart);
            int last = editor.GetLineIndexFromCharacterIndex(editor.SelectionStart + editor.SelectionLength);
            for (int i = Math.Max(0, first); i <= last && i < lines.Length; i++)
                lines[i] = Rewrite(lines[i], delimiter);
            editor.Text = string.Join("\n", lines);
        }

        protected abstract string Rewrite(string line, string delimiter);
    }

    public class CommentLinesAction : LineCommentActionBase
    {
        protected override string Rewrite(string line, string delimiter) { return delimiter + line; }
    }

    public class UncommentLinesAction : LineCommentActionBase
    {
        protected override string Rewrite(string line, string delimiter)
        {
            int at = line.Length - line.TrimStart().Length;
            return string.CompareOrdinal(line, at, delimiter, 0, delimiter.Length) == 0 ? line.Remove(at, delimiter.Length) : line;
        }
    }
}
