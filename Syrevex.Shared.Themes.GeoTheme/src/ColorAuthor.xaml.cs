/*
 * Edits the solid color brushes of the active theme's resource dictionary through alpha, red,
 * green and blue sliders and text boxes. The theme list comes from IGeoThemes, and the selected
 * theme is kept in step with the shared "Theme" StringTheme object in both directions. After
 * button1 loads the brush keys, choosing a key loads its brush into the sliders. Each channel
 * change then builds a new brush and stores it in _currentDictionary under that key. Save writes
 * _currentDictionary as XAML, and restore reads one back into the IGeoThemes table and re-applies
 * the theme.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Markup;
using System.IO;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Core.ComponentServices;
using System.Collections.Generic;

namespace Syrevex.Shared.Themes.GeoTheme
{
    /// <summary>
    /// Interaction logic for ColorAuthor.xaml
    /// </summary>
    public partial class ColorAuthor : System.Windows.Window
    {
        /// <summary>
        /// Key of the brush being edited. It is null until a color is chosen, and while it is null
        /// the channel handlers change only the preview, not the dictionary.
        /// </summary>
        string _selectedColor;

        //this is the current selected brush color in the colorauthor ui
        private SolidColorBrush _brush = new SolidColorBrush();

        //this is the brush color that was there when the color was originally selected
        private SolidColorBrush _originalColor;

        //this is the current theme's resource dictionary
        private ResourceDictionary _currentDictionary;

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorAuthor()
        {

            // The controls used below come from the XAML, so they exist only after this call.
            InitializeComponent();

            _alpha.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_alpha_ValueChanged);
            _red.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_red_ValueChanged);
            _green.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_green_ValueChanged);
            _blue.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_blue_ValueChanged);

            button1.Click += new RoutedEventHandler(button1_Click);

            button2.Click += new RoutedEventHandler(button2_Click);

            _comboBox.SelectionChanged += new SelectionChangedEventHandler(_comboBox_SelectionChanged);

            _themes.SelectionChanged += new SelectionChangedEventHandler(_themes_SelectionChanged);

            _alphaDecimalValue.TextChanged += new TextChangedEventHandler(_alphaDecimalValue_TextChanged);
            _redDecimalValue.TextChanged += new TextChangedEventHandler(_redDecimalValue_TextChanged);
            _greenDecimalValue.TextChanged += new TextChangedEventHandler(_greenDecimalValue_TextChanged);
            _blueDecimalValue.TextChanged += new TextChangedEventHandler(_blueDecimalValue_TextChanged);
            
            // Cleared so the list holds only the names read from IGeoThemes.
            _themes.Items.Clear();

            IGeoThemes svc = Svc<IGeoThemes>.Value;
            foreach (string name in svc.Themes.Keys)
            {
                // The shown name is ThemeName.Value without "2k7", so "Office2k7Blue" becomes
                // "OfficeBlue". st_PropertyChanged later uses a shown name that equals the theme
                // value as a key into IGeoThemes.Themes, so such a name must also be a key there.
                ThemeName tn = svc.Themes[name]["ThemeName"] as ThemeName;
                string themeString = tn.Value;
                if (themeString.Contains("2k7"))
                {
                    themeString = themeString.Replace("2k7","");
                }
                _themes.Items.Add(themeString);
            }

            //register a property changed event on the theme's IStringTheme
            IWellKnownObjectService objectSvc = Svc<IWellKnownObjectService>.Value;
            // The handler is subscribed and then run once by hand, so the list and
            // _currentDictionary start on the current theme.
            StringTheme stringTheme = objectSvc.GetObject("Theme") as StringTheme;
            stringTheme.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(st_PropertyChanged);
            //initialize color author with the StringTheme object
            st_PropertyChanged(stringTheme, new System.ComponentModel.PropertyChangedEventArgs("Value"));

            // Revert, save and restore stay off until button1 has loaded the color keys. Revert is
            // enabled again by updateText.
            button2.IsEnabled = false;
            SaveButton.IsEnabled = false;
            RestoreButton.IsEnabled = false;
        }

        /// <summary>
        /// Typed values that do not parse, or that lie outside 0 to 255, are ignored. Valid ones go
        /// straight to the matching channel handler, so the slider itself does not move.
        /// </summary>
        void _blueDecimalValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            double newVal;
            if (!double.TryParse(_blueDecimalValue.Text, out newVal) || newVal < 0 || newVal > 255)
            {
                return;
            }
            // The old value 0 is a placeholder, since the channel handlers read only NewValue.
            _blue_ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(0, newVal));
        }

        void _greenDecimalValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            double newVal;
            if (!double.TryParse(_greenDecimalValue.Text, out newVal) || newVal < 0 || newVal > 255)
            {
                return;
            }
            _green_ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(0, newVal));
        }

        void _redDecimalValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            double newVal;
            if (!double.TryParse(_redDecimalValue.Text, out newVal) || newVal < 0 || newVal > 255)
            {
                return;
            }
            _red_ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(0, newVal));
        }

        void _alphaDecimalValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            double newVal;
            if (!double.TryParse(_alphaDecimalValue.Text, out newVal) || newVal < 0 || newVal > 255)
            {
                return;
            }
            _alpha_ValueChanged(this, new RoutedPropertyChangedEventArgs<double>(0, newVal));
        }

        /// <summary>
        /// Reads the theme name from the shared "Theme" object rather than from sender, selects the
        /// list item equal to it and points _currentDictionary at that theme's dictionary. With no
        /// equal item nothing changes, and selecting may raise _themes_SelectionChanged.
        /// </summary>
        void st_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            IWellKnownObjectService svc = Svc<IWellKnownObjectService>.Value;
            StringTheme st = svc.GetObject("Theme") as StringTheme;
            int count = 0;
            foreach (string defTheme in _themes.Items)
            {
                if (defTheme == st.Value)
                {
                    _themes.SelectedIndex = count;
                    IGeoThemes svcTheme = Svc<IGeoThemes>.Value;
                    _currentDictionary = svcTheme.Themes[defTheme];
                    break;
                }
                count++;
            }
        }

        /// <summary>
        /// Pushes the chosen name into the shared theme object, which notifies its listeners. It
        /// then loads the matching dictionary and reloads the chosen color key from it.
        /// </summary>
        void _themes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IWellKnownObjectService svc = Svc<IWellKnownObjectService>.Value;
            StringTheme st = svc.GetObject("Theme") as StringTheme;
            string themeKey = _themes.SelectedItem as string;
            st.Value = themeKey;
            setTheme(st.Value);
        }


        /// <summary>
        /// Picks the dictionary whose ThemeName value, without "2k7", equals themeStr; with no
        /// match nothing changes.
        /// </summary>
        private void setTheme(string themeStr)
        {
            IGeoThemes svc = Svc<IGeoThemes>.Value;
            foreach (string name in svc.Themes.Keys)
            {
                ThemeName tn = svc.Themes[name]["ThemeName"] as ThemeName;
                if (tn.Value.Replace("2k7", "") == themeStr)
                {
                    _currentDictionary = svc.Themes[name];
                    // Null arguments are fine here because the handler reads only _comboBox. This
                    // re-reads the selected key from the new dictionary and resets the sliders and
                    // _originalColor.
                    _comboBox_SelectionChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Set the revert button to restore the selected item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void button2_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing until a color key has been chosen.
            if (_selectedColor != null)
            {
                // Puts the saved brush object back in the dictionary. setupColor then moves the
                // sliders, whose handlers may store new brushes of the same color and enable this
                // button again.
                _currentDictionary[_selectedColor] = _originalColor;
                _brush = _originalColor;
                setupColor();
            }
        }

        /// <summary>
        /// When the selection changes get the color from the 
        /// dictionary and set up the alpha, red, green, and blue
        /// sliders correctly.  Also be sure to setup the current color.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the combo in button1_Click raises this handler with no selection, and this
            // check skips that case.
            if (_comboBox.SelectedItem != null)
            {
                _selectedColor = _comboBox.SelectedItem as string;

                SolidColorBrush prevBrush = _brush;

                // A missing key, or a value that is not a SolidColorBrush, gives null. That case
                // is reported and the previous brush is kept, though _selectedColor already holds
                // the new key.
                _brush = _currentDictionary[_selectedColor] as SolidColorBrush;
                if (_brush != null)
                {
                    // The brush object itself is kept for revert. This works because the channel
                    // handlers store new brushes instead of changing this one.
                    _originalColor = _brush;

                    setupColor();
                    // Disabled after setupColor, because the slider updates there call updateText,
                    // which enables it.
                    button2.IsEnabled = false;
                }
                else
                {
                    MessageBox.Show(String.Format("This color is not supported in this resource dictionary"));
                    _brush = prevBrush;
                }
            }
        }

        void setupColor()
        {
            label1.Background = _brush;
            // Each assignment that changes a slider runs its handler, which copies _brush with one
            // channel replaced. Since all four values come from the same color, the stored brush
            // ends up with that same color.
            _alpha.Value = _brush.Color.A;
            _red.Value = _brush.Color.R;
            _green.Value = _brush.Color.G;
            _blue.Value = _brush.Color.B;
        }

        void button1_Click(object sender, RoutedEventArgs e)
        {
            _comboBox.Items.Clear();
            //get our merged dictionary
            ResourceDictionary rd = System.Windows.Application.Current.Resources;

            //find the merged dictionary
            foreach (ResourceDictionary context in rd.MergedDictionaries)
            {
                // Only merged dictionaries with a "ThemeName" entry are scanned, and of their
                // entries only SolidColorBrush values are listed.
                if (context.Contains("ThemeName"))
                {
                    //merged dictionary has all our colors in them for painting only
                    foreach (string colorKeyString in context.Keys)
                    {
                        if (context[colorKeyString] is SolidColorBrush)
                        {
                            _comboBox.Items.Add(colorKeyString);
                        }
                    }
                }
            }

            // Disabled so the key list is built once, and save and restore become available only
            // after this.
            button1.IsEnabled = false;
            SaveButton.IsEnabled = true;
            RestoreButton.IsEnabled = true;
        }

        /// <summary>
        /// Gets or sets the color of the current brush in place, without updating the sliders or
        /// the hex text.
        /// </summary>
        public Color BrushColor
        {
            get { return _brush.Color; }
            set { _brush.Color = value; }
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Resource Dictionary (*.xaml)|*.xaml";
            if (sfd.ShowDialog(this) == true)
            {
                //turn the resource dictionary into a xaml file
                FileInfo fi = new FileInfo(sfd.FileName);
                // An existing file is opened with Truncate and a new one with Create, so in both
                // cases the XAML is written into an empty file.
                FileMode fm = FileMode.Create;
                if (fi.Exists)
                {
                    fm = FileMode.Truncate;
                }
                FileStream fs = fi.Open(fm);
                XamlWriter.Save(_currentDictionary, fs);
                fs.Close();
            }
        }

        private void OnRestore(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Resource Dictionary (*.xaml)|*.xaml";
            if (ofd.ShowDialog() == true)
            {
                //turn the xaml file into a resource dictionary
                FileInfo fi = new FileInfo(ofd.FileName);
                FileStream fs = fi.Open(FileMode.Open);
                // A file whose root is not a ResourceDictionary leaves _currentDictionary null.
                _currentDictionary = XamlReader.Load(fs) as ResourceDictionary;
                fs.Close();

                //now update the _currentDictionary in our existing Themes list
                //so when the user switches color authoring to a new dictionary
                //it will be the one that they just restored.

                IGeoThemes svc = Svc<IGeoThemes>.Value;
                IDictionary<string, ResourceDictionary> devices = svc.Themes;
                // Requires a selected theme. The restored dictionary replaces that theme's entry
                // in the table that IGeoThemes.Themes returns.
                string currentKey = (String)(_themes.Items[_themes.SelectedIndex]);
                devices[currentKey] = _currentDictionary;

                int count = 0;

                // Finds the first index other than the selected one, so a selection of 0 gives 1
                // and a selection of 2 gives 0. With a single theme, count stays 0, which is the
                // selected index.
                for (int i = 0; i < _themes.Items.Count; i++)
                {
                    count = i;
                    if (count != _themes.SelectedIndex)
                    {
                        break;
                    }
                }

                IWellKnownObjectService objectSvc = Svc<IWellKnownObjectService>.Value;
                StringTheme themeString = objectSvc.GetObject("Theme") as StringTheme;
                // Switching the shared value to another theme and back runs the theme listeners
                // again, so the dictionary swapped in for currentKey is the restored one.
                themeString.Value = _themes.Items[count] as string;

                //reset theme
                themeString.Value = currentKey;
            }
        }

        void _blue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Color is a struct, so c is a copy and only the new brush gets the changed channel.
            Color c = this._brush.Color;
            // Convert.ToByte rounds to the nearest whole number, so a typed 12.6 becomes 13.
            c.B = Convert.ToByte(e.NewValue);
            SolidColorBrush newColor = new SolidColorBrush(c);
            if (_selectedColor != null)
                _currentDictionary[_selectedColor] = newColor;
            _brush = newColor;
            label1.Background = newColor;
            updateText();
        }

        void _green_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Color c = this._brush.Color;
            c.G = Convert.ToByte(e.NewValue);
            SolidColorBrush newColor = new SolidColorBrush(c);
            if (_selectedColor != null)
                _currentDictionary[_selectedColor] = newColor;
            _brush = newColor;
            label1.Background = newColor;
            updateText();
        }

        void _red_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Color c = this._brush.Color;
            c.R = Convert.ToByte(e.NewValue);
            SolidColorBrush newColor = new SolidColorBrush(c);
            if (_selectedColor != null)
                _currentDictionary[_selectedColor] = newColor;
            _brush = newColor;
            label1.Background = newColor;
            updateText();
        }

        void _alpha_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Color c = this._brush.Color;
            c.A = Convert.ToByte(e.NewValue);
            SolidColorBrush newColor = new SolidColorBrush(c);
            if (_selectedColor != null)
                _currentDictionary[_selectedColor] = newColor;
            _brush = newColor;
            label1.Background = newColor;
            updateText();
        }

        /// <summary>
        /// Packs ARGB into one int and shows it as hex with leading zeros dropped, so A=0, R=0,
        /// G=0x12, B=0x34 shows "#1234". An alpha of 128 or more makes the int negative, but "X"
        /// prints its 32-bit pattern, for example "#FF102030".
        /// </summary>
        void updateText()
        {
            Color c = this._brush.Color;
            int value = (c.A << 24) + (c.R << 16) + (c.G << 8) + (c.B << 0);
            string v = "#" + value.ToString("X");
            _value.Text = v;
            // Any channel change marks the color as revertible.
            button2.IsEnabled = true;
        }
    }
}
