/*
 * Collects a script command's reference name, script file, command text, phase list and two
 * availability flags in a WPF dialog. The constructor pairs each phase checkbox with the name
 * stored in the phase string. The Phases setter uses that pairing to tick boxes from a
 * comma-separated list. After that, the checkbox click handlers keep the private fields in step
 * with the user's edits, changing the comma list in place. The browse button fills the file box
 * from a file picker, and the OK handler closes the dialog with a true result only when the three
 * text fields are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Customizer
{
    /// <summary>
    /// Dialog for user to enter script command information
    /// </summary>
    public partial class ScriptCommandDialog : Window
    {
        /// <summary>
        /// Maps a checkbox's control Name to the name written into the phase string; only
        /// ExactSurfaces and ParametricSurfaces differ, becoming Shape and Fashion.
        /// </summary>
        private Dictionary<string, string> _phaseNames = new Dictionary<string, string>();
        /// <summary>
        /// Keyed the other way, by stored phase name, so the Phases setter can find the checkbox
        /// for each listed name.
        /// </summary>
        private Dictionary<string, UIElement> _phaseControls = new Dictionary<string, UIElement>();
        private bool _inCmd = false;
        private bool _recordingMacro = false;
        /// <summary>
        /// Comma-separated stored phase names; an empty string goes with the All box.
        /// </summary>
        private string _phases = "";

        public ScriptCommandDialog()
        {
            this.InitializeComponent();
            // Every phase checkbox needs an entry in both maps, because OnCheckBoxClick indexes
            // _phaseNames by the clicked box's Name and the dictionary indexer throws for an
            // absent key.
            _phaseNames.Add("Point", "Point"); _phaseControls.Add("Point", Point);
            _phaseNames.Add("Scan", "Scan"); _phaseControls.Add("Scan", Scan);
            _phaseNames.Add("Polygon", "Polygon"); _phaseControls.Add("Polygon", Polygon);
            _phaseNames.Add("Wrap", "Wrap"); _phaseControls.Add("Wrap", Wrap);
            _phaseNames.Add("Curve", "Curve"); _phaseControls.Add("Curve", Curve);
            _phaseNames.Add("ExactSurfaces", "Shape"); _phaseControls.Add("Shape",ExactSurfaces);
            _phaseNames.Add("ParametricSurfaces", "Fashion"); _phaseControls.Add("Fashion",ParametricSurfaces);
            _phaseNames.Add("CAD", "CAD"); _phaseControls.Add("CAD",CAD);
            _phaseNames.Add("World", "World"); _phaseControls.Add("World",World);
            _phaseNames.Add("Test", "Test"); _phaseControls.Add("Test",Test);
            _phaseNames.Add("Ref", "Ref"); _phaseControls.Add("Ref",Ref);
            _phaseNames.Add("Result", "Result"); _phaseControls.Add("Result",Result);

        }
        public string RefName
        {
            get { return _refName.Text; }
            set { _refName.Text = value; }
        }

        public string FileName
        {
            get { return _fileName.Text; }
            set { _fileName.Text = value; }
        }

        public string CommandText
        {
            get { return _cmdText.Text; }
            set { _cmdText.Text = value; }
        }

        public string Phases
        {
            get { return _phases; }
            set
            {
                // Null becomes empty. Setting IsChecked in code raises no Click event, so the
                // stored string is taken from the value directly rather than rebuilt by the
                // handlers.
                _phases = value ?? "";
                string[] phases = _phases.Split(',');
                bool anyPhases = false;
                foreach (string val in phases)
                {
                    // Names not in the map stay in _phases but tick nothing, and boxes whose names
                    // are not listed keep their current state.
                    if (_phaseControls.Keys.Contains(val))
                    {
                        var check = _phaseControls[val] as CheckBox;
                        check.IsChecked = true;
                        anyPhases = true;
                    }
                }
                // All is ticked only when no listed name matched; for example "" splits into one
                // empty entry, which matches nothing.
                All.IsChecked = !anyPhases;
            }
        }

        public bool AvailableInCommand
        {
            get { return _inCmd; }
            set
            {
                // Field and checkbox are set together, and InCommandCheck_Click updates the field
                // when the user changes the box.
                _inCmd = value;
                InCommandCheck.IsChecked = value;
            }
        }

        public bool AvaialableRecordingMacro
        {
            get { return _recordingMacro; }
            set
            {
                _recordingMacro = value;
                RecordingMacroCheck.IsChecked = value;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".py";
            openFileDialog.Filter = I18n.Value("Python Scripts (*.py)|*.py|All Files (*.*)|*.*");
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog() == true)
                _fileName.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// OK button: setting DialogResult closes the window with a true result; if any of the
        /// three text boxes is empty nothing happens and the dialog stays open.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (_fileName.Text.Length > 0 &&
                _cmdText.Text.Length > 0 &&
                _refName.Text.Length > 0)
            {
                this.DialogResult = true;
            }
        }

        private void OnCheckBoxClick(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;

            if (chk != null)
            {
                string name = chk.Name;
                if (name == "All")
                {
                    //All checked, disable the others
                    _phases = "";
                    Point.IsChecked = false;
                    Scan.IsChecked = false;
                    Polygon.IsChecked = false;
                    Wrap.IsChecked = false;
                    Curve.IsChecked = false;
                    ExactSurfaces.IsChecked = false;
                    ParametricSurfaces.IsChecked = false;
                    CAD.IsChecked = false;
                    World.IsChecked = false;
                    Test.IsChecked = false;
                    Ref.IsChecked = false;
                    Result.IsChecked = false;
                }
                else
                {
                    if (chk.IsChecked == true)
                    {
                        // Works on the stored name, so ticking ExactSurfaces appends "Shape":
                        // "Point" becomes "Point,Shape".
                        if (!_phases.Contains(_phaseNames[name]))  //don't add duplicates
                        {
                            var phases = new StringBuilder(_phases);
                            if (_phases.Length > 0)
                                phases.Append(",");
                            phases.Append(_phaseNames[name]);
                            _phases = phases.ToString();
                        }
                        All.IsChecked = false;
                    }
                    else if(_phases.Contains(_phaseNames[name]))
                    {
                        // Removal takes one adjacent comma with the name: in "Point,Scan,Wrap",
                        // unticking Scan gives start 6 and len 4, and the preceding comma moves
                        // them to 5 and 5, leaving "Point,Wrap". For the first entry the trailing
                        // comma goes instead, so "Point,Scan" becomes "Scan".
                        int start = _phases.IndexOf(_phaseNames[name]);
                        int len = _phaseNames[name].Length;

                        if(start > 0 && _phases[start -1] == ',')  //remove leading ',' if not first
                        {
                            start--;
                            len++;
                        }
                        else if (start + len < _phases.Length && _phases[start + len] == ',')  //remove trailing ',' if first
                        {
                            len++;
                        }
                        var phasesBefore = new StringBuilder(_phases.Substring(0,start));
                        phasesBefore.Append(_phases.Substring(start + len));
                        _phases = phasesBefore.ToString();  //recreate phases string without the removed name
                    }
                }
            }
        }

        private void RecordingMacroCheck_Click(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk != null)
            {
                // Only the field changes here; the AvaialableRecordingMacro getter reports it to
                // the caller.
                _recordingMacro = chk.IsChecked == true;
            }
        }

        private void InCommandCheck_Click(object sender, RoutedEventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk != null)
            {
                _inCmd = chk.IsChecked == true;
            }
        }
    }
} // namespace Syrevex.Customizer
