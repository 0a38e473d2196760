namespace Syrevex.Customizer {

///<summary>
///Class CustomizeHotkeys. This class finds the DLL path, sets a custom GAML
///(if one exists), then gives the user a GUI that allows them to 
///change the hotkeys of all of the commands in the GAML.
///</summary>
	public partial class CustomizeHotkeys : System.Windows.Controls.UserControl {
    private System.Collections.Generic.IList<string> _untranslatedComboList = 
        new System.Collections.Generic.List<string>();
    private string _gamlPath;
    private string _customGamlPath;
    private System.Windows.Media.ImageSource _swirl;
    private System.Xml.XmlDocument _custom;
    private System.Xml.XmlDocument _original;
    private bool _hasUnsavedChanges;

    ///<summary>Goes through the steps to set up for the Customizer:
    ///looks for the Custom Path, and finds the GAML Path. Loads in the
    ///default GAML (the file containing the original hotkeys), then
    ///reads the commands into the GUI. </summary>
    public CustomizeHotkeys() {
      // The settings value is used as a file path. If that file does not exist, the defaults are
      // loaded in its place.
      InitializeComponent();
      var gamlSetting = new Syrevex.Shared.Interop.Services.
          DataStore.StringItem("General/GAML Name");
      _customGamlPath = gamlSetting.Value;
      GAMLUtilities.GetApplicationSpecifics(ref _gamlPath, ref _swirl);

      _custom = new System.Xml.XmlDocument();
      // _custom supplies the bindings shown to the user. _original always holds the default GAML
      // and supplies the tab and menu structure.
      if (System.IO.File.Exists(_customGamlPath)) {
        _custom.Load(_customGamlPath);
      } else {
        _custom.Load(_gamlPath);
      }

      // This document is never modified, so the tab list and command lists always come from the
      // defaults, whatever bindings are loaded.
      _original = new System.Xml.XmlDocument();
      _original.Load(_gamlPath);
      InitializeCommandList();
    }
		/// <summary>
		/// Maps a command reference to a pair: First is the attribute name it was read from ("Ref"
		/// or "Cmd") and is written back under that name; Second is the gesture in display form,
		/// for example "Ctrl + S".
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Pair<string, string>> _hotkeys = 
        new System.Collections.Generic.Dictionary<string, Pair<string, string>>();

    ///<summary>Gets the value of has unsaved changes</summary>
    public bool HasUnsavedChanges {
      get { return _hasUnsavedChanges; }
      private set { _hasUnsavedChanges = value; }
    }

    ///<summary>Saves the Customization into the customized Gaml.</summary>
    ///<param name="filePath">The filepath to save to.</param>
    public void Save(string filePath) {
      try {
        // The target file is reloaded rather than reusing _custom, so everything in it except the
        // key bindings is kept as it is on disk. When the file is absent, the defaults provide the
        // rest of the document.
        _custom = new System.Xml.XmlDocument();
        if (System.IO.File.Exists(filePath)) {
          _custom.Load(filePath);
        } else {
          _custom.Load(_gamlPath);
        }

        // Every existing KeyBinding is removed, so the dictionary becomes the complete set of
        // bindings. A command missing from _hotkeys ends up with no binding at all.
        var defaultBindings = _custom.SelectNodes("/GAML/InputBindings/KeyBinding");
        foreach (System.Xml.XmlNode node in defaultBindings) {
          node.ParentNode.RemoveChild(node);
        }

        var parentBind = _custom.SelectSingleNode("/GAML/InputBindings");
        // If the document has no InputBindings element, nothing is written back and the saved file
        // has no KeyBinding elements.
        if (parentBind != null) {
          foreach (var pair in _hotkeys) {
            var commandRef = pair.Key;
            var node = pair.Value.First;
            var gesture = pair.Value.Second;

            // This undoes the spacing added in Load and CaptureKey, so "Ctrl + Alt + S" is written
            // as "Ctrl+Alt+S".
            gesture = gesture.Replace(" ", "");

            var binding = _custom.CreateNode(
                    System.Xml.XmlNodeType.Element, "KeyBinding", "");
            var refAtt = _custom.CreateAttribute(node);
            refAtt.Value = commandRef;
            binding.Attributes.Append(refAtt);

            var gestureAtt = _custom.CreateAttribute("Gesture");
            gestureAtt.Value = GAMLUtilities.WriteGesture(gesture);
            binding.Attributes.Append(gestureAtt);
            parentBind.AppendChild(binding);
          }
        }

        // Only a successful save clears the flag. Any exception, whether from load or from save,
        // leaves it set and is shown to the user.
        _custom.Save(filePath);
        HasUnsavedChanges = false;
      } catch (System.Exception ex) {
        System.Windows.MessageBox.Show(
            "Hotkeys not saved to " + filePath + ":\n\n" + ex.Message, "Customize");
      }
    }

    ///<summary>Goes through the GAML file and puts all of the tabs'/menus'
    ///commands into the ListBox. For use with load and tab changing.</summary>
    private void InitializeCommandList() {
      // Bindings are reloaded from _custom first, so the list built below shows them.
      Load();
      // The index is read before the items are cleared, so a rebuild stays on the same tab.
      var idx = TabCombo.SelectedIndex;
      // _untranslatedComboList and TabCombo.Items are parallel. Index i in one names the same tab
      // as index i in the other, and lookups use the untranslated name. "Application Menu" is
      // always index 0.
      _untranslatedComboList.Clear();
      TabCombo.Items.Clear();
      TabCombo.Items.Add(Syrevex.Shared.Interop.Services.I18n.Value("Application Menu"));
      _untranslatedComboList.Add("Application Menu");

      var tabPath = "/GAML/Tabs/Tab";
      var nodes = _original.SelectNodes(tabPath);
      foreach (System.Xml.XmlNode node in nodes) {
        // Tabs that fail the license check are left out of both lists, which keeps the indexes
        // aligned.
        if (GAMLUtilities.LicenseAvailable(node)) {
          string cste = GAMLUtilities.GetText(node, false, false);
          string translatedName = GAMLUtilities.GetText(node, false, true);
          TabCombo.Items.Add(translatedName);
          _untranslatedComboList.Add(cste);
        }
      }

      tabPath = "/GAML/Tabs/Context/Tab";
      nodes = _original.SelectNodes(tabPath);
      foreach (System.Xml.XmlNode node in nodes) {
        if (GAMLUtilities.LicenseAvailable(node)) {
          string cste = GAMLUtilities.GetText(node, false, false);
          string translatedName = GAMLUtilities.GetText(node, false, true);
          TabCombo.Items.Add(translatedName);
          _untranslatedComboList.Add(cste);
        }
      }

      if (idx >= 0) {
        TabCombo.SelectedIndex = idx;
      } else {
        TabCombo.SelectedIndex = 0;
      }
      // This is called directly because setting the same index again does not raise
      // SelectionChanged.
      OnComboSelectionChanged(null, null);
    }
    ///<summary>Gathers all of the information about everything that's in the
    ///loaded GAML. (loads the defaults hotkeys into the Dictionary hotkeys).</summary>
    private void Load() {
      try {
        _hotkeys.Clear();
        var bindings = _custom.SelectNodes("/GAML/InputBindings/KeyBinding");
        foreach (System.Xml.XmlNode node in bindings) {
          // "Ref" is preferred over "Cmd". A binding that has neither attribute is skipped.
          string refOrName = "Ref";
          var refAtt = node.Attributes[refOrName];
          if (refAtt == null) {
            refOrName = "Cmd";
            refAtt = node.Attributes[refOrName];
            if (refAtt == null) {
              continue;
            }
          }

          var commandRef = refAtt.Value;
          var gesture = GAMLUtilities.ReadGesture(node.Attributes["Gesture"].Value);
          // This turns "Ctrl+S" into "Ctrl + S", the same form CaptureKey builds. Conflict checks
          // compare these strings exactly.
          gesture = gesture.Replace("+", " + ");

          _hotkeys.Add(commandRef, new Pair<string, string>(refOrName, gesture));
        }
      } catch (System.Exception) {}
    }

    ///<summary>Selects all of the text in the capture textbox
    ///when it gets focus. Because we are overriding global keys and not
    ///even using the general input system, there's a few special things
    ///that need to be added into the textbox.</summary>
    private void OnTextBoxFocus(object sender, System.Windows.RoutedEventArgs e) {
      KeyCaptureBox.SelectAll();
    }
    ///<summary>When a new tab is selected, we need to update the list box to have  
    ///all of the commands on the corresponding tab.
    ///First we find the currently selected text. From that, we look for the tab
    ///that has that text as an i18n_text attribute.
    ///From that, we look for all of the commands on that tab, or in the context
    ///tab, and put those commands into our list box.
    ///Finally, we go though
    ///the list box and fill in the hotkeys that we found from the input bindings. </summary>
    private void OnComboSelectionChanged(
        object sender, System.Windows.RoutedEventArgs e) {
      var idx = TabCombo.SelectedIndex;
      if (idx < 0) {
        return;
      }
      var tabName = _untranslatedComboList[idx];

      CommandHotkeyList cmdList = null;
      // This compares against the untranslated sentinel added at index 0, not the text shown to
      // the user.
      if (tabName == "Application Menu") {
        var menuNode = _original.SelectSingleNode("/GAML/Menus");
        if (menuNode != null) {
          cmdList = new CommandHotkeyList(menuNode, _hotkeys, true);
        }
      } else {
        // The paths are tried in order and the first match wins, so a CustomizerName match takes
        // priority over an i18n_Text match.
        string[] paths = { 
            "/GAML/Tabs/Tab[@CustomizerName=\'",
            "/GAML/Tabs/Context/Tab[@CustomizerName=\'", 
            "/GAML/Tabs/Tab[@i18n_Text=\'", 
            "/GAML/Tabs/Context/Tab[@i18n_Text=\'"
        };
        foreach (string path in paths) {
          var command = _original.SelectSingleNode(path + tabName + "']");
          if (command != null) {
            cmdList = new CommandHotkeyList(command, _hotkeys, false);
            break;
          }
        }
      }

      if (cmdList == null) {
        return;
      }
      foreach (CommandHotkeyItem item in cmdList) {
        // Commands without an icon get the application image instead, so every row shows one.
        if (item.Image == null) {
          item.Image = _swirl;
        }
      }

      CommandList.ItemsSource = cmdList;
      CommandList.Items.Refresh();

      if (CommandList.Items.Count > 0) {
        CommandList.ScrollIntoView(CommandList.Items[0]);
      }
    }
    ///<summary>When an item is selected in the list box, set the text capture
    ///box to be the hotkey currently associated with. This means if the item
    ///has no hotkey then it will just show a blank box.</summary>
    private void OnListBoxSelectionChanged(
        object sender, System.Windows.RoutedEventArgs e) {
      var item = CommandList.SelectedItem as CommandHotkeyItem;
      if (item != null) {
        KeyCaptureBox.Text = item.Hotkey;
      }
      // Focus moves to the capture box so the next key press is recorded for the selected command.
      KeyCaptureBox.Focus();
    }
    ///<summary>Finds the possible key that the user pressed because they
    ///are using a SystemKey (alt key).</summary>
    ///<returns>Returns the key that should be associated with, and
    ///None if that system key can be ignored</returns>
    private System.Windows.Input.Key DetermineSystemKey() {
      var systemKeys = new System.Windows.Input.Key[] { 
        System.Windows.Input.Key.LeftAlt, System.Windows.Input.Key.RightAlt, 
        System.Windows.Input.Key.LeftCtrl, System.Windows.Input.Key.RightCtrl, 
        System.Windows.Input.Key.LeftShift, System.Windows.Input.Key.RightShift, 
      };
      // With Alt held, WPF reports Key.System instead of the real key. This scans every Key value
      // for one that is down, skipping the modifiers themselves.
      foreach (System.Windows.Input.Key k in 
          System.Enum.GetValues(typeof(System.Windows.Input.Key))) {
        bool skip = false;
        foreach (var systemKey in systemKeys) {
          if (k == systemKey) {
            skip = true;
          }
        }
        if (!skip) {
          // Any exception for a single value only skips that value.
          try {
            if (System.Windows.Input.Keyboard.IsKeyDown(k)) {
              return k;
            }
          } catch { }
        }
      }
      return System.Windows.Input.Key.None;
    }

    ///<summary>When a key is pressed, it may have inadvertently been sent as a 
    ///system key (alt) so we need to capture that special key. 
    ///If it is a regular key, then we
    ///just pass it along to be captured.
    ///We then also need to mark this event as handled so 
    ///that the OS doesn't do something with this key.</summary>
    private void OnKeyCapture(object sender, 
        System.Windows.Input.KeyEventArgs e) {
      if (e.Key == System.Windows.Input.Key.System) {
        var key = DetermineSystemKey();
        if (key != System.Windows.Input.Key.None) {
          CaptureKey(key);
        }
      } else {
        CaptureKey(e.Key);
      }
      // The key is always marked handled so the TextBox never inserts it. HasUnsavedChanges is set
      // even when the key was ignored.
      e.Handled = true;
      HasUnsavedChanges = true;
    }
    ///<summary>Updates the currently selected item in the list box with a new
    ///hotkey. Will prompt for overwrites if necessary (indicating that a 
    ///command already holds that hotkey) and will replace hotkeys in the internal
    ///dictionary if needed. Reselects the item and scrolls it into view.</summary>
    ///<param name="hotkey">Hotkey to set to selected item</param>
    ///<returns>Returns whether the update was successful (true) or if
    ///it was cancelled (overwrite? = No) or if some other error
    ///(no selected item) occured (false)</returns>
    private bool UpdateSelectedItem(string hotkey) {
      var selectedItem = CommandList.SelectedItem as CommandHotkeyItem;
      if (selectedItem == null) {
        return false;
      }
      var currNode = selectedItem.Node;
      // Only commands that carry a Ref attribute can be rebound. Items that have only a "Cmd"
      // attribute are rejected here.
      var refAttr = currNode.Attributes["Ref"];
      if (refAttr == null) {
        return false;
      }
      var commandRef = refAttr.Value;

      // An empty hotkey means clear: the command's binding is removed without any prompt.
      if (hotkey == "") {
        selectedItem.Hotkey = "";
        if (_hotkeys.ContainsKey(commandRef)) {
          _hotkeys.Remove(commandRef);
        } 
        HasUnsavedChanges = true;
        return true;
      }

      if (_hotkeys.ContainsKey(commandRef)) {
        var hotkeyOld = _hotkeys[commandRef].Second;
        // Pressing the command's current hotkey again does nothing and shows no prompt.
        if (hotkey == hotkeyOld) {
          return false;
        }
      }

      // Only the first command holding this gesture loses it, after the user confirms. Answering
      // No leaves everything unchanged.
      foreach (var pair in _hotkeys) {
        if (pair.Value.Second == hotkey) {
          var messageResult = System.Windows.MessageBox.Show(
              "Hotkey already exists. Replace?", "Customize",
              System.Windows.MessageBoxButton.YesNo);
          if (messageResult == 
              System.Windows.MessageBoxResult.No) {
            return false;
          }
          _hotkeys.Remove(pair.Key);
          break;
        }
      }

      // The position is taken before the list is rebuilt, so the same row can be selected again
      // afterwards.
      int idx = CommandList.Items.IndexOf(selectedItem);
      if (selectedItem != null) {
        selectedItem.Hotkey = hotkey;
      }
      if (refAttr != null) {
        if (_hotkeys.ContainsKey(commandRef)) {
          // New or changed bindings are always stored under "Ref", since only Ref items get this
          // far.
          _hotkeys[commandRef] = new Pair<string, string>("Ref", hotkey);
        } else {
          _hotkeys.Add(commandRef, new Pair<string, string>("Ref", hotkey));
        }
      }

      // The list is rebuilt so a command that just lost its hotkey to a conflict is shown as
      // cleared.
      OnComboSelectionChanged(null, null);
      CommandList.SelectedItem = CommandList.Items[idx];
      CommandList.ScrollIntoView(CommandList.SelectedItem);
      HasUnsavedChanges = true;
      return true;
    }
    ///<summary> Captures a key that the user has been pressed and attempts to update the 
    ///text box as well as the list box with the key.
    ///Only takes keys that contain a modifier key try to update
    ///on the list box, to prevent unwanted character presses.
    ///Deletes are important because they take away a captured key.</summary>
    ///<param name="key">Captured key from the OS.</param>
    private void CaptureKey(System.Windows.Input.Key key) {
      // Delete and Backspace clear the binding rather than becoming part of a gesture.
      if (key == System.Windows.Input.Key.Delete ||
          key == System.Windows.Input.Key.Back) {
        if (UpdateSelectedItem("")) {
          KeyCaptureBox.Text = "";
        }
        return;
      }

      var specialKeys = new System.Windows.Input.Key[] { 
        System.Windows.Input.Key.F1, System.Windows.Input.Key.F2,
        System.Windows.Input.Key.F3, System.Windows.Input.Key.F4,
        System.Windows.Input.Key.F5, System.Windows.Input.Key.F6,
        System.Windows.Input.Key.F7, System.Windows.Input.Key.F8,
        System.Windows.Input.Key.F9, System.Windows.Input.Key.F10,
        System.Windows.Input.Key.F11, System.Windows.Input.Key.F12,
      };
      // Function keys are the only keys accepted without a modifier.
      foreach (var k in specialKeys) {
        if (key == k) {
          var hotkey = key.ToString();
          if (UpdateSelectedItem(hotkey)) {
            KeyCaptureBox.Text = hotkey;
          }
          return;
        }
      }
      var basicModifiers = new System.Windows.Input.Key[] {
        System.Windows.Input.Key.LeftAlt, 
        System.Windows.Input.Key.RightAlt,
        System.Windows.Input.Key.LeftCtrl,
        System.Windows.Input.Key.RightCtrl,
        System.Windows.Input.Key.LeftShift,
        System.Windows.Input.Key.RightShift,
      };
      // A modifier pressed alone is ignored until a non-modifier key arrives.
      foreach (var k in basicModifiers) {
        if (key == k) {
          return;
        }
      }

      bool alt = System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || 
          System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt);
      bool ctrl = System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) 
          || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl);
      bool shift = System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) 
          || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift);
      // Ctrl or Alt is required, and Shift alone is not enough, so plain typing cannot become a
      // hotkey. Modifiers are always ordered Ctrl, Alt, Shift, for example "Ctrl + Shift + D1"
      // becomes "Ctrl + Shift + 1".
      if (alt || ctrl) {
        var hotkey = "";
        if (ctrl) {
          hotkey += "Ctrl + ";
        }
        if (alt) {
          hotkey += "Alt + ";
        }
        if (shift) {
          hotkey += "Shift + ";
        }
        hotkey += TranslateKey(key);
        if (UpdateSelectedItem(hotkey)) {
          KeyCaptureBox.Text = hotkey;
        }
      }
    }

    ///<summary>Translates a numpad and an oem and specific keys to
    ///strings that the application can process.
    ///If the key is a number pad number, or an OEM key, then it
    ///will return the substitute.
    ///If the key is not a special key, it should return the
    ///string value of the key.</summary>
    ///<param name="k">Key that needs to be translated.</param>
    ///<returns>String representation of the key that the application can
    ///interpret. If no translation is found, k is simply converted to a string.</returns>
    private string TranslateKey(System.Windows.Input.Key k) {
      // These strings are stored as gestures and compared as text, so changing one affects
      // conflict detection with previously saved bindings.
      switch (k) {
        case System.Windows.Input.Key.D0:
          return "0";
        case System.Windows.Input.Key.D1:
          return "1";
        case System.Windows.Input.Key.D2:
          return "2";
        case System.Windows.Input.Key.D3:
          return "3";
        case System.Windows.Input.Key.D4:
          return "4";
        case System.Windows.Input.Key.D5:
          return "5";
        case System.Windows.Input.Key.D6:
          return "6";
        case System.Windows.Input.Key.D7:
          return "7";
        case System.Windows.Input.Key.D8:
          return "8";
        case System.Windows.Input.Key.D9:
          return "9";
        case System.Windows.Input.Key.NumPad0:
          return "NumPad 0";
        case System.Windows.Input.Key.NumPad1:
          return "NumPad 1";
        case System.Windows.Input.Key.NumPad2:
          return "NumPad 2";
        case System.Windows.Input.Key.NumPad3:
          return "NumPad 3";
        case System.Windows.Input.Key.NumPad4:
          return "NumPad 4";
        case System.Windows.Input.Key.NumPad5:
          return "NumPad 5";
        case System.Windows.Input.Key.NumPad6:
          return "NumPad 6";
        case System.Windows.Input.Key.NumPad7:
          return "NumPad 7";
        case System.Windows.Input.Key.NumPad8:
          return "NumPad 8";
        case System.Windows.Input.Key.NumPad9:
          return "NumPad 9";
        case System.Windows.Input.Key.Oem8:
          return "8";
        case System.Windows.Input.Key.Oem102:
          return "\\";
        case System.Windows.Input.Key.Oem1:
          return ";";
        case System.Windows.Input.Key.OemPlus:
          return "Plus";
        case System.Windows.Input.Key.Add:
          return "Add";
        case System.Windows.Input.Key.OemComma:
          return ",";
        case System.Windows.Input.Key.OemMinus:
          return "Minus";
        case System.Windows.Input.Key.Subtract:
          return "Subtract";
        case System.Windows.Input.Key.OemPeriod:
          return ".";
        case System.Windows.Input.Key.Oem2:
          return "?";
        case System.Windows.Input.Key.Oem3:
          return "~";
        case System.Windows.Input.Key.Oem4:
          return "[";
        case System.Windows.Input.Key.Oem5:
          return "\\";
        case System.Windows.Input.Key.Oem6:
          return "]";
        case System.Windows.Input.Key.Oem7:
          return "\"";
        case System.Windows.Input.Key.Prior:
          return "Page Up";
        case System.Windows.Input.Key.Next:
          return "Page Down";
        case System.Windows.Input.Key.Pause:
          return "Num Lock";
        case System.Windows.Input.Key.NumLock:
          return "Num Lock";
        default:
          return k.ToString();
      }
    }

    
    ///<summary>In order that we could disable all of the WPF/WinForm pre-defined
    ///commands, we have to disable the keyboard commands. In order to
    ///do this, we need to through (what is printed in the OutputWindow
    ///after openning a WPF) that every key press sends a new Event.
    ///Because of this even, we then can intercept the key press
    ///and call CaptureKey with that shortcut key, and then mark
    ///the event as handled, so the OS
    ///doesn't do commands like select all and copy.</summary>
    ///<param name="k">Key that needs to be intercepted (command key presses).</param>
    ///<param name="e">RoutedEventArgs to deal with the key press
    ///and mark it as handled.</param>
    private void RerouteKey(System.Windows.Input.Key k,
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      // This runs inside CanExecute. Reporting false and marking the event handled stops the
      // TextBox's own command, while Ctrl+A is still recorded as A with Ctrl down, giving "Ctrl +
      // A".
      CaptureKey(k);
      e.CanExecute = false;
      e.Handled = true;
    }
    ///<summary>When the user wants to select all, intercept that command,
    ///reroute it, and mark it as handled so the OS doesn't select
    ///everythign in the capture box.</summary>
    private void OnDisabledSelectAll(object sender, 
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      RerouteKey(System.Windows.Input.Key.A, e);
    }
    ///<summary>When the user wants to cut, intercept that command,
    ///reroute it, and mark it as handled so the OS doesn't cut
    ///anything from the capture box.</summary>
    private void OnDisabledCut(object sender, 
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      RerouteKey(System.Windows.Input.Key.X, e);
    }
    ///<summary>When the user wants to copy, intercept that command,
    ///reroute it, and mark it as handled so the OS doesn't copy
    ///anything from the capture box.</summary>
    private void OnDisabledCopy(object sender, 
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      RerouteKey(System.Windows.Input.Key.C, e);
    }
    ///<summary>When the user wants to delete, intercept that command,
    ///(by capturing a "backspace" for the delete key) and 
    ///marking it as handled so the OS doesn't delete
    ///anything from the capture box.</summary>
    private void OnDisabledDelete(object sender, 
        System.Windows.Input.ExecutedRoutedEventArgs e) {
      // Delete is routed as Backspace, which clears the selected command's hotkey.
      CaptureKey(System.Windows.Input.Key.Back);
      e.Handled = true;
    }
    ///<summary>When the user wants to paste, intercept that command,
    ///reroute it, and mark it as handled so the OS doesn't paste
    ///anything into the capture box.</summary>
    private void OnDisabledPaste(object sender, 
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      RerouteKey(System.Windows.Input.Key.V, e);
    }
    ///<summary>When the user wants to undo, intercept that command,
    ///reroute it, and mark it as handled so the OS doesn't undo
    ///anything from the capture box.</summary>
    private void OnDisabledUndo(object sender, 
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      RerouteKey(System.Windows.Input.Key.Z, e);
    }
    ///<summary>When the user wants to redo, intercept that command,
    ///reroute it, and mark it as handled so the OS doesn't redo
    ///anything in the capture box.</summary>
    private void OnDisabledRedo(object sender, 
        System.Windows.Input.CanExecuteRoutedEventArgs e) {
      RerouteKey(System.Windows.Input.Key.Y, e);
    }

    ///<summary>Sets the Customization to default, 
    ///closes current one and loads in new one.</summary>
    public void SetDefault() {
      // The defaults are marked unsaved because the custom file still holds the old bindings until
      // Save is called.
      _custom = new System.Xml.XmlDocument();
      _custom.Load(_gamlPath);
      InitializeCommandList();
      HasUnsavedChanges = true;
    }

    ///<summary>Executed when default is clicked. Resets the
    ///inputbindings in the list to the master defaults.</summary>
    private void OnDefault(object sender, System.Windows.RoutedEventArgs e) {
      SetDefault();
    }
    ///<summary>Executed when restore is clicked. Resets the
    ///inputbindings in the list to the custom loaded bindings.</summary>
    private void OnRestore(object sender, System.Windows.RoutedEventArgs e) {
      // This reloads the custom GAML file, or the defaults when it is absent, and discards unsaved
      // edits. HasUnsavedChanges is not reset here.
      _custom = new System.Xml.XmlDocument();
      if (System.IO.File.Exists(_customGamlPath)) {
        _custom.Load(_customGamlPath);
      } else {
        _custom.Load(_gamlPath);
      }
      InitializeCommandList();
    }
	}
}
