/*
 * Edits one macro script file in a syntax editor, reading and writing it as UTF-8 and tracking
 * whether it has unsaved edits. The text-change handlers call setDirty(true), which mirrors the
 * flag into the document's IsModified and colors the owning tab red or black, but only after
 * setTab has supplied a tab. setMacroInfo picks Python highlighting or plain text from the
 * interpreter name that MacroSupport reports, and GetPythonDir asks the same service for
 * completion names and their docs. Parse results are buffered: a parse-data change only raises a
 * flag, and the next UI update copies the data and its errors into bindable properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.IO;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for ScriptingEditor.xaml
    /// </summary>
    public partial class ScriptingEditor : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor and used for interpreter names, completion hints and per-name
        /// docs.
        /// </summary>
        private Syrevex.Shared.Interop.Services.MacroSupport _macroSupport = null;
        private int documentNumber = 0;
        private string _fileName = "";
        private int _oldNumberOfLines = -1;
        /// <summary>
        /// Set by the parse-data-changed handler and cleared by the UI update handler, so ParseData
        /// and ParseErrors are refreshed at most once per UI update rather than on every parse.
        /// </summary>
        private bool hasPendingParseData = false;
        /// <summary>
        /// Both edit actions are built once in the constructor and reused by Comment and Uncomment
        /// on every call.
        /// </summary>
        ActiproSoftware.Windows.Controls.SyntaxEditor.EditActions.CommentLinesAction _commentLines = null;
        ActiproSoftware.Windows.Controls.SyntaxEditor.EditActions.UncommentLinesAction _uncommentLines = null;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Skips raising the event when nothing has subscribed.
        /// </summary>
        protected virtual void NotifyPropertyChanged(String PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
        private ListView _errorView = null;

        private ActiproSoftware.Text.Parsing.LLParser.ILLParseData _parseData = null;
        /// <summary>
        /// Written only by OnCodeEditorUserInterfaceUpdate; the setter notifies on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public ActiproSoftware.Text.Parsing.LLParser.ILLParseData ParseData
        {
            get { return _parseData; }
            set
            {
                _parseData = value; NotifyPropertyChanged("ParseData");
            }
        }
        private System.Collections.Generic.IEnumerable<ActiproSoftware.Text.Parsing.IParseError> _parseErrors = null;
        public System.Collections.Generic.IEnumerable<ActiproSoftware.Text.Parsing.IParseError> ParseErrors
        {
            get { return _parseErrors; }
            set
            {
                _parseErrors = value; NotifyPropertyChanged("ParseErrors");
            }
        }
        /// <summary>
        /// Pairs a name returned by getHints with the docs fetched for it.
        /// </summary>
        public struct Attribute
        {
            public string AttributeName;
            public string Description;
        }


        MacroInfo _macroInfo = null;
        System.Windows.Controls.TabItem _tabItem;
        /// <summary>
        /// True only while open is running load, so the exception filter in load lets an
        /// IOException through to open instead of swallowing it.
        /// </summary>
        bool _loading = false;
        bool _dirty = false;
        public ScriptingEditor()
        {
            InitializeComponent();
            _macroSupport = new Syrevex.Shared.Interop.Services.MacroSupport();

            ScriptingManager manager = ScriptingManager.GetInstance();
            // Python is the default language until setMacroInfo selects one from the macro's
            // interpreter.
            textBox.Document.Language = manager.PythonLanguage;

            textBox.Document.TextChanged += new System.EventHandler<ActiproSoftware.Text.TextSnapshotChangedEventArgs>(Document_TextChanged);
            _commentLines = new ActiproSoftware.Windows.Controls.SyntaxEditor.EditActions.CommentLinesAction();
            _uncommentLines = new ActiproSoftware.Windows.Controls.SyntaxEditor.EditActions.UncommentLinesAction();
        }

        void Document_TextChanged(object sender, ActiproSoftware.Text.TextSnapshotChangedEventArgs e)
        {
            setDirty(true);
        }

        private void OnCodeEditorDocumentParseDataChanged(object sender, System.EventArgs e)
        {
            this.hasPendingParseData = true;
        }
        private void OnCodeEditorUserInterfaceUpdate(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reads the document's current parse data, so several parse changes between two UI
            // updates produce a single refresh.
            if (this.hasPendingParseData)
            {
                this.hasPendingParseData = false;
                this.ParseData = this.textBox.Document.ParseData as ActiproSoftware.Text.Parsing.LLParser.ILLParseData;
                // Errors fall back to null when there is no parse data or it is not LL parse data.
                this.ParseErrors = (this.ParseData != null) ? this.ParseData.Errors : null;
            }
        }
        private void OnCodeEditorViewSelectionChanged(object sender, ActiproSoftware.Windows.Controls.SyntaxEditor.EditorViewSelectionEventArgs e)
        {
            if (e.View.IsActive) { }
        }
        /// <summary>
        /// For each hint name, docs are fetched under the qualified name; for symbol "os" and hint
        /// "path" the lookup is "os.path". The list is created before the try, so an exception
        /// part-way returns the entries gathered so far, and an immediate failure returns an empty
        /// list.
        /// </summary>
        public List<Attribute> GetPythonDir(string interpreterName, string symbol)
        {
            List<Attribute> alist = new List<Attribute>();
            try
            {
                // We need to query the interpreter about this thing.
                foreach (string thing in _macroSupport.getHints(interpreterName, symbol))
                {
                    Attribute attribute = new Attribute();
                    attribute.AttributeName = thing;
                    attribute.Description = _macroSupport.getDocs(interpreterName, symbol + "." + thing);
                    alist.Add(attribute);
                }
            }
            catch
            {
            }
            return alist;
        }
        public void setMacroInfo(MacroInfo macroInfo)
        {
            _macroInfo = macroInfo;
            // A null macro info leaves the current language in place.
            if (_macroInfo != null)
            {
                string interpreterName = _macroSupport.getInterpreterName(_macroInfo.macroIndex_);
                if (!String.IsNullOrEmpty(interpreterName))
                {
                    // Lower-casing makes the check case-insensitive, so "Python3" matches; a null
                    // or empty name, or any name without "python", falls through to plain text.
                    interpreterName = interpreterName.ToLower();
                }
                if (interpreterName != null && interpreterName.Contains("python"))
                {
                    ScriptingManager manager = ScriptingManager.GetInstance();
                    textBox.Document.Language = manager.PythonLanguage;
                }
                else
                {
                    textBox.Document.Language = ActiproSoftware.Text.Implementation.SyntaxLanguage.PlainText;
                }
            }
        }
        public MacroInfo getMacroInfo()
        {
            return _macroInfo;
        }
        private bool reload_ = false;
        /// <summary>
        /// Prompts only if setReload was called since the last reload; the flag is cleared whatever
        /// the answer, so a second call does nothing until setReload runs again.
        /// </summary>
        public void reload()
        {
            if (reload_)
            {
                string message = Syrevex.Shared.Interop.Services.I18n.Value("The file '%1' has been modified by another program. Do you want to reload it?", getFilename());
                string caption = Syrevex.Shared.Interop.Services.I18n.Value("Reload");
                MessageBoxResult result = System.Windows.MessageBox.Show(message, caption, MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    load(getFilename());
                    // The reloaded text matches the file on disk, so the tab goes back to
                    // unmodified.
                    setDirty(false);
                }
            }
            reload_ = false;
        }
        public void setReload()
        {
            reload_ = true;
        }
        public void load(string fileName)
        {
            _fileName = fileName;
            // Only IOException is caught here, and not while open is loading: open reports it. On
            // that failure the text stays unchanged while _fileName already points at the new file.
            try
            {
                string content = System.IO.File.ReadAllText(fileName,
                    System.Text.Encoding.UTF8
                );
                // Replaces the whole editor text with the file contents.
                textBox.Text = content;
            }
            catch (IOException) when (!_loading)
            {
            }
        }
        public void save(string filename)
        {
            // The name is stored before the empty check, so save("") clears the file name, writes
            // nothing and leaves the dirty state as it was.
            _fileName = filename;
            if (_fileName == "")
                return;
            // Writes out a file that can be read back in using UTF8 encoding.
            System.IO.File.WriteAllText(_fileName, textBox.Text,
                System.Text.Encoding.UTF8);
            // Dirty state is cleared after the write, so a write that throws leaves the tab shown
            // as modified.
            setDirty(false);
        }

        private void textBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        private void textBox_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            // Accepting every effect and marking the event handled keeps later handlers from
            // changing the drop effect.
            e.Effects = System.Windows.DragDropEffects.All;
            e.Handled = true;
        }
        private void textChangedEventHandler(object sender, TextChangedEventArgs args)
        {
            setDirty(true);
        }
        /// <summary>
        /// Returns false only for an IOException from load; other exception types propagate to the
        /// caller.
        /// </summary>
        public bool open(string filename)
        {
            _fileName = filename;
            try
            {
                _loading = true;
                load(_fileName);
                _loading = false;
                // A successfully opened file is shown as modified until it is saved.
                setDirty(true);
            }
            catch (IOException)
            {
                _loading = false;
                return false;
            }
            return true;
        }
        public string getFilename()
        {
            return _fileName;
        }
        public bool isDirty()
        {
            return _dirty;
        }
        /// <summary>
        /// Without a tab only _dirty changes; the document's IsModified and the tab color are left
        /// untouched.
        /// </summary>
        public void setDirty(bool on)
        {
            _dirty = on;
            if (_tabItem != null)
            {
                textBox.Document.IsModified = _dirty;
                if (_dirty)
                {
                    _tabItem.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    _tabItem.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }
        public void setTab(TabItem tab)
        {
            _tabItem = tab;
        }
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            setDirty(true);
        }
        private void OnCodeEditorDocumentChanged(object sender, ActiproSoftware.Windows.Controls.SyntaxEditor.EditorDocumentChangedEventArgs e)
        {
        }

        public void Comment()
        {
            // Acts on the view at the Embedded0 placement, which is not necessarily the active
            // view.
            ActiproSoftware.Windows.Controls.SyntaxEditor.IEditorView view = textBox.GetView(ActiproSoftware.Windows.Controls.SyntaxEditor.EditorViewPlacement.Embedded0);
            _commentLines.Execute(view);
        }
        public void Uncomment()
        {
            // Uses the same view placement as Comment, so the two actions always work on the same
            // view.
            ActiproSoftware.Windows.Controls.SyntaxEditor.IEditorView view = textBox.GetView(ActiproSoftware.Windows.Controls.SyntaxEditor.EditorViewPlacement.Embedded0);
            _uncommentLines.Execute(view);
        }

        public void Whitespace(bool val)
        {
            textBox.IsWhitespaceVisible = val;
        }

        public void WhitespaceNormalize(bool val)
        {
            textBox.Document.AutoConvertTabsToSpaces = val;
        }

        /// <summary>
        /// A null error is ignored; otherwise only the selection start moves to where the error
        /// begins, and focusing the editor brings the caret there.
        /// </summary>
        public void Select(ActiproSoftware.Text.Parsing.IParseError error)
        {
            if (error != null)
            {
                textBox.ActiveView.Selection.StartPosition = error.PositionRange.StartPosition;

                textBox.Focus();
            }
        }
    }
}
