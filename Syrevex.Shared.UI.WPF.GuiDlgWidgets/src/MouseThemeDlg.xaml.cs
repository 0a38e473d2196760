/*
 * Lets the user bind up to two mouse gestures to each named action in a list. Choosing an action
 * shows its current gestures in a capture text box. A mouse press handled by OnMouseDown turns the
 * pressed button and any held Ctrl, Alt or Shift into a gesture string. If another action already
 * uses that gesture, the user is asked whether to take it over, and the gesture is then stored in
 * the selected action's first free slot. Delete and Backspace remove the most recently filled
 * slot, while save, cancel and reset raise events so a subscriber can persist or restore the data.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Syrevex.Shared.Interop.Embedded;
using Syrevex.Shared.Interop.Services;
using Media = System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class MouseThemeDlg : WpfExtDialog
    {
        /// <summary>
        /// Holds a title and the list of actions as plain CLR properties. Replacing Title or
        /// Actions raises no change notification, but ObservableCollection reports edits to the
        /// list's contents.
        /// </summary>
        public class Data : DependencyObject
        {
            string _title;
            ObservableCollection<MouseAction> _actions;

            public Data()
            {
            }

            public string Title
            {
                get { return _title; }
                set { _title = value; }
            }

            public ObservableCollection<MouseAction> Actions
            {
                get { return _actions; }
                set { _actions = value; }
            }
        }

        /// <summary>
        /// One bindable row. Name is a plain property, while HotKey1 and HotKey2 are dependency
        /// properties, so bound views refresh when the mouse and key handlers change them. Those
        /// handlers fill HotKey1 before HotKey2 and empty HotKey2 first.
        /// </summary>
        public class MouseAction : DependencyObject
        {
            string _name;

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string HotKey1
            {
                get { return (string)GetValue(HotKey1Property); }
                set { SetValue(HotKey1Property, value); }
            }

            public string HotKey2
            {
                get { return (string)GetValue(HotKey2Property); }
                set { SetValue(HotKey2Property, value); }
            }

            /// <summary>
            /// Registered without metadata, so an unset slot reads as null; the code below treats
            /// null and an empty string alike.
            /// </summary>
            static DependencyProperty HotKey1Property =
                DependencyProperty.Register("HotKey1", typeof(string), typeof(MouseAction));

            static DependencyProperty HotKey2Property =
                DependencyProperty.Register("HotKey2", typeof(string), typeof(MouseAction));
        }

        public delegate void MouseThemeDlgEventHandler(object sender, EventArgs e);

        /// <summary>
        /// onSave sets no DialogResult, so saving leaves the dialog open and a subscriber decides
        /// what to do with the edited actions.
        /// </summary>
        public event MouseThemeDlgEventHandler saveEvent;

        public event MouseThemeDlgEventHandler cancelEvent;

        public event MouseThemeDlgEventHandler resetEvent;

        public MouseThemeDlg()
        {
            InitializeComponent();
        }

        private void onSave(object sender, RoutedEventArgs e)
        {
            if (saveEvent != null)
                saveEvent(this, new EventArgs());
        }

        private void onCancel(object sender, RoutedEventArgs e)
        {
            if (cancelEvent != null)
                cancelEvent(this, new EventArgs());

            // cancelEvent subscribers run before the result is set, so they see the dialog still
            // open.
            DialogResult = false;
        }

        private void onReset(object sender, RoutedEventArgs e)
        {
            if (resetEvent != null)
                resetEvent(this, new EventArgs());
            // Only the capture box is cleared; the slots stored on the actions are left for
            // resetEvent subscribers to restore.
            MouseCaptureBox.Clear();
        }

        void OnListViewSelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateTextBox();
        }

        /// <summary>
        /// Joins both slots of the selected action into one display string through HotKeyConverter,
        /// passing no target type, parameter or culture. It then moves focus to the capture box,
        /// and with nothing selected it empties the box.
        /// </summary>
        private void UpdateTextBox()
        {
            var action = ActionList.SelectedItem as MouseAction;
            if (action != null)
            {
                var converter = new HotKeyConverter();
                var text = converter.Convert(new object[] {action.HotKey1, action.HotKey2}, null, null, null);
                MouseCaptureBox.Text = (string)text;
                MouseCaptureBox.Focus();
            }
            else
            {
                MouseCaptureBox.Clear();
            }
        }

        void OnMouseCaptureBoxFocus(object sender, RoutedEventArgs e)
        {
            MouseCaptureBox.SelectAll();
        }

        /// <summary>
        /// If several buttons are down, left wins over middle and middle wins over right. A press
        /// with none of the three returns early without marking the event handled.
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            var selectedItem = ActionList.SelectedItem as MouseAction;
            if (selectedItem == null)
                return;

            bool ctrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool alt = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
            bool shift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            bool leftDown = e.LeftButton == MouseButtonState.Pressed;
            bool middleDown = e.MiddleButton == MouseButtonState.Pressed;
            bool rightDown = e.RightButton == MouseButtonState.Pressed;

            var newGesture = new MouseGesture();
            if (ctrl)
                newGesture.Modifiers |= ModifierKeys.Control;
            if (alt)
                newGesture.Modifiers |= ModifierKeys.Alt;
            if (shift)
                newGesture.Modifiers |= ModifierKeys.Shift;

            if (leftDown)
                newGesture.MouseAction = System.Windows.Input.MouseAction.LeftClick;
            else if (middleDown)
                newGesture.MouseAction = System.Windows.Input.MouseAction.MiddleClick;
            else if (rightDown)
                newGesture.MouseAction = System.Windows.Input.MouseAction.RightClick;
            else
                return;

            var hotKeyConverter = new MouseGestureConverter();
            // This string form is what gets stored and compared, so the duplicate check matches
            // only slots saved in the same format.
            string text = hotKeyConverter.ConvertToString(newGesture);

            bool assign = true;
            // Only the first other action holding the same gesture is considered. The loop stops
            // after the question whatever the answer, and a No leaves assign false so nothing is
            // stored.
            foreach (MouseAction action in ActionList.Items)
            {
                if (action != selectedItem)
                {
                    bool isHotKey1 = action.HotKey1 == text;
                    bool isHotKey2 = action.HotKey2 == text;
                    if (isHotKey1 || isHotKey2)
                    {
                        var message = I18n.Value("%1 is a duplicate hotkey for %2.\nErase hotkey entry for %3?", text, action.Name, action.Name);
                        assign = MessageBoxResult.Yes ==  MessageBox.Show(message, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (assign)
                        {
                            // Keeps the other action's slots packed: with HotKey1 A and HotKey2 B,
                            // losing A gives HotKey1 B and HotKey2 empty.
                            if (isHotKey2)
                                action.HotKey2 = string.Empty;
                            else if (isHotKey1)
                            {
                                action.HotKey1 = action.HotKey2;
                                action.HotKey2 = string.Empty;
                            }
                        }
                        break;
                    }
                }
            }

            if (assign)
            {
                // An empty first slot takes the gesture. Otherwise a gesture that differs from
                // HotKey1 overwrites HotKey2 whatever it held, and a repeat of HotKey1 changes
                // nothing. Example: A and B plus a new C gives A and C.
                if (string.IsNullOrEmpty(selectedItem.HotKey1))
                {
                    selectedItem.HotKey1 = text;
                }
                else if (text != selectedItem.HotKey1)
                {
                    selectedItem.HotKey2 = text;
                }
            }
            // The box is refreshed even when nothing was assigned, and the press is marked handled
            // so later handlers on the route skip it.
            UpdateTextBox();
            e.Handled = true;
        }

        /// <summary>
        /// Every key is marked handled. Only Delete and Backspace change data, through HandleKey,
        /// while any other key just refreshes the box.
        /// </summary>
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            var key = e.Key;
            HandleKey(key);
            e.Handled = true;
        }

        private void HandleKey(Key key)
        {
            var selectedItem = ActionList.SelectedItem as MouseAction;
            if (selectedItem == null)
                return;

            // Removes the last filled slot, HotKey2 if set and otherwise HotKey1. For example, A
            // and B becomes A, and a second press leaves both empty.
            if (key == Key.Delete || key == Key.Back)
            {
                if (string.IsNullOrEmpty(selectedItem.HotKey2))
                {
                    selectedItem.HotKey1 = string.Empty;
                }
                else
                {
                    selectedItem.HotKey2 = string.Empty;
                }
            }
            UpdateTextBox();
        }

        /// <summary>
        /// Acts as Backspace, clearing the last filled slot of the selected action.
        /// </summary>
        private void OnDisabledDelete(object sender, ExecutedRoutedEventArgs e)
        {
            HandleKey(Key.Back);
            e.Handled = true;
        }
    }
}
