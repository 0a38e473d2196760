/*
 * Wraps an Infragistics ribbon ToggleButtonTool behind IGuiToggleButton and ties it to up to two
 * commands: one run when a click leaves the button checked, one run when a click leaves it
 * unchecked. Both commands come from the IGUICommandFactory service when Command or UncheckCommand
 * is first set. Their CanExecuteChanged events drive the button's enabled state. The constructor
 * attaches this proxy to the tool, so ToggleMenu can find it and call LogNextToggle. The next
 * Checked or Unchecked event is then logged. Clone copies the state into a new service-provided
 * button. Bound properties are rebound to the same source and path rather than copied by value.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Data;
using Infragistics.Windows.Ribbon;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Core;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.CustomGuiService
{
   class ToggleButtonProxy :
      TipableControlProxy,
      IGuiToggleButton
   {
      ToggleButtonTool _button = new ToggleButtonTool();
      /// <summary>
      /// Handed to a command as ExtraString only while that command runs.
      /// </summary>
      string _extraCmdString = null;
      IGuiCommand _checkedCommand = null;
      IGuiCommand _uncheckedCommand = null;

      /// <summary>
      /// One-shot flag set by LogNextToggle and cleared by the next Checked or Unchecked event.
      /// </summary>
      bool logNextToggle_ = false;

      /// <summary>
      /// Constructor
      /// </summary>
      public ToggleButtonProxy()
      {
         Control = _button;
         _button.Click += new RoutedEventHandler(_button_Click);
         _button.Checked += new RoutedEventHandler(_button_toggled);
         _button.Unchecked += new RoutedEventHandler(_button_toggled);
         // Stores this proxy on the tool, so code holding only the ToggleButtonTool can reach the
         // proxy through ToggleButtonProxyParent.GetProxyParent.
         ToggleButtonProxyParent.SetProxyParent(_button, this);
      }

      /// <summary>
      /// WPF raises Click after the toggle, so IsChecked is already the new state. For example, a
      /// click that checks the button runs the checked command. With no command for that state, the
      /// change is only logged. A null IsChecked matches neither branch, so nothing happens.
      /// </summary>
      void _button_Click(object sender, RoutedEventArgs e)
      {
         if (_button.IsChecked == true)
         {
            if (_checkedCommand != null)
            {
               if (_extraCmdString != null)
               {
                  _checkedCommand.ExtraString = _extraCmdString;
               }
               // The command runs only if the IGuiCommand object also implements ICommand;
               // otherwise only its ExtraString is touched.
               ICommand cmd = _checkedCommand as ICommand;
               if (cmd != null)
               {
                  cmd.Execute(null);
               }
               // ExtraString is reset even when no extra text was set, so a run from anywhere else
               // never sees this button's text.
               _checkedCommand.ExtraString = null;
            } 
            else 
            {
               Logger.LogPropertyChange(this, "Checked");
               Logger.LogEvent(this, e);
            }
         }
         else if (_button.IsChecked == false)
         {
            if (_uncheckedCommand != null)
            {
               if (_extraCmdString != null)
               {
                  _uncheckedCommand.ExtraString = _extraCmdString;
               }
               ICommand cmd = _uncheckedCommand as ICommand;
               if (cmd != null)
               {
                  cmd.Execute(null);
               }
               _uncheckedCommand.ExtraString = null;
            }
            else
            {
               Logger.LogPropertyChange(this, "Checked");
               Logger.LogEvent(this, e);
            }
         }
      }

      /// <summary>
      /// Logs only once after LogNextToggle, so toggles that a menu performs on this button are
      /// recorded exactly one time.
      /// </summary>
      void _button_toggled(object sender, RoutedEventArgs e)
      {
         if(logNextToggle_)
         {
            logNextToggle_ = false;
            Logger.LogPropertyChange(this, "Checked");
            Logger.LogEvent(this, e);
         }
      }

      //Used by the button that is temporarily cloned to the menu. This is necessary because   
      //when a tool button is in a tool menu (split, state, etc.) then the toggle button tool  
      //needs to be handled by the menu. This comes from the Infragistics dll unfortunately.
      public void LogNextToggle()
      {
         logNextToggle_ = true;
      }

      #region IGuiToggleButton Members

      public bool Checked
      {
         get
         {
            // Reading this while IsChecked is null throws, because Value is taken without a check.
            return _button.IsChecked.Value;
         }
         set
         {
            _button.IsChecked = value;
         }
      }

      public void BindChecked(object source, string path)
      {
         SetBinding(source, path, typeof(bool), ToggleButton.IsCheckedProperty, "ToggleButtonProxy.BindChecked");
      }

      public event Clicked OnClicked;

      public string Command
      {
         get
         {
            if (_checkedCommand != null)
            {
               return _checkedCommand.RefName;
            }
            else
            {
               return null;
            }
         }
         // The factory is called only while no checked command exists; later sets just rename the
         // same command object. If the factory returns null, nothing else changes.
         set
         {
            if (_checkedCommand == null)
            {
               _checkedCommand = ComponentServices.Svc<IGUICommandFactory>.Value.newCommand(value);
            }

            if (_checkedCommand != null)
            {
               _checkedCommand.RefName = value;
               // An image already on the button wins and is pushed to the command; only an empty
               // button takes the command's image.
               if (_button.LargeImage != null)
               {
                  _checkedCommand.Image = _button.LargeImage;
               }
               else if (_checkedCommand.Image != null)
               {
                  _button.LargeImage = _checkedCommand.Image;
               }

               // The command's text fills the caption only when no caption was set before.
               if (_button.Caption == null)
               {
                  _button.Caption = _checkedCommand.Text;
               }

               // Whichever of Command and UncheckCommand is set last decides the tool tip id.
               ToolTipId = value;
               (_checkedCommand as ICommand).CanExecuteChanged += new EventHandler(cmd_CanExecuteChanged);
            }
         }
      }
      
      /// <summary>
      /// Enablement follows the command the next click would run. For example, when the button is
      /// checked and an unchecked command exists, that command's CanExecute decides. Otherwise the
      /// checked command decides, and with no checked command the button is enabled. So an
      /// unchecked button with only an unchecked command stays enabled.
      /// </summary>
      void cmd_CanExecuteChanged(object sender, EventArgs e)
      {
         var cmdchecked = _checkedCommand as ICommand;
         var cmdunchecked = _uncheckedCommand as ICommand;
         if(_button.IsChecked == true && cmdunchecked != null)
            _button.IsEnabled = cmdunchecked.CanExecute(null);
         else if(cmdchecked != null)
            _button.IsEnabled = cmdchecked.CanExecute(null);
         else
            _button.IsEnabled = true;
      }

      public void BindCommand(object source, string path)
      {
         SetBinding(source, path, typeof(string), ButtonBase.CommandProperty,
           "Button.BindCommand");
      }

      public ImageSource Image
      {
         get
         {
            return _button.LargeImage;
         }
         set
         {
            _button.LargeImage = value;
            // The image goes to the command in the button's Command property, which may differ
            // from _checkedCommand.
            var command = _button.Command as IGuiCommand;
            if (command != null)
            {
               command.Image = value;
            }
         }
      }

      public void BindImage(object source, string path)
      {
         SetBinding(source, path, typeof(ImageSource), ButtonTool.LargeImageProperty,
           "Button.BindImage");
      }

      public string Text
      {
         get
         {
            return _button.Caption;
         }
         set
         {
            _button.Caption = value;
         }
      }

      public void BindText(object source, string path)
      {
         SetBinding(source, path, typeof(string), ButtonTool.CaptionProperty,
           "Button.BindText");

      }

      public void BindClick(object source, string path)
      {
         // Always throws, whatever the source and path.
         throw new Exception("Attempt to bind the click of a toggle button -- not allowed, use BindChecked instead");
      }


      public Nullable<int> Parameter
      {
         get
         {
            // Reads only the command in the button's Command property, so it returns null when the
            // button has just a command set through the Command property of this class.
            var command = _button.Command as IGuiCommand;
            if (command != null)
            {
               return command.Parameter;
            }
            return null;
         }

         set
         {
            // Writes to the button's command or else the checked command, then to the unchecked
            // command unless it is that same object.
            var command = (_button.Command as IGuiCommand) ?? _checkedCommand;
            if (command != null) command.Parameter = value;
            if (_uncheckedCommand != null && _uncheckedCommand != command) _uncheckedCommand.Parameter = value;
         }
      }

      public string ExtraCmdText
      {
         get
         {
            return _extraCmdString;
         }
         set
         {
            _extraCmdString = value;
         }
      }

      public string Id
      {
         get
         {
            return _button.Id;
         }
         set
         {
            _button.Id = value;
         }
      }


      /// <summary>
      /// Each bound property (checked state, command, caption) is rebound on the clone to the same
      /// source and path; unbound ones are copied by value.
      /// </summary>
      public override IGuiControl Clone()
      {
         var clone = ComponentServices.Svc<IGuiToggleButton>.Value;
         clone.Checked = Checked;
         clone.Id = Id;
         clone.Name = Name;
         clone.Size = Size;
         clone.Image = Image;
         clone.IsEnabled = IsEnabled;
         Binding b;
         b = BindingOperations.GetBinding(_button, ToggleButton.IsCheckedProperty);
         if (b != null)
         {
            clone.BindChecked(b.Source, b.Path.Path);
         }
         else
         {
            clone.Checked= Checked;
         }
         b = BindingOperations.GetBinding(_button, ButtonBase.CommandProperty);
         if (b != null)
         {
            clone.BindCommand(b.Source, b.Path.Path);
         }
         else if (Command != null)
         {
            // Commands are copied by name, so the clone builds its own through its Command and
            // UncheckCommand setters.
            clone.Command = Command;
         }
         // Unlike Command, any binding on the unchecked command is not looked up; only its name is
         // copied.
         if (UncheckCommand != null)
         {
            clone.UncheckCommand = UncheckCommand;
         }
         clone.ExtraCmdText = ExtraCmdText;
         b = BindingOperations.GetBinding(_button, ButtonTool.CaptionProperty);
         if (b != null)
         {
            clone.BindText(b.Source, b.Path.Path);
         }
         else
         {
            clone.Text = Text;
         }

         return clone;
      }

      /// <summary>
      /// The unchecked command for the toggle button
      /// </summary>
      public string UncheckCommand
      {
         get
         {
            if (_uncheckedCommand != null)
            {
               return _uncheckedCommand.RefName;
            }
            else
            {
               return null;
            }
         }
         set
         {
            // Works like the Command setter, but leaves the image and caption untouched.
            if (_uncheckedCommand == null)
            {
               _uncheckedCommand = ComponentServices.Svc<IGUICommandFactory>.Value.newCommand(value);
            }

            if (_uncheckedCommand != null)
            {
               _uncheckedCommand.RefName = value;
               ToolTipId = value;
               (_uncheckedCommand as ICommand).CanExecuteChanged += new EventHandler(cmd_CanExecuteChanged);
            }
         }
      }

      /// <summary>
      /// Same as Text; there is no separate help caption.
      /// </summary>
      public string HelpCaption
      {
         get
         {
            return Text;
         }
      }

      public string KeyTip
      {
         get
         {
            return _button.KeyTip;
         }
         set
         {
            _button.KeyTip = value;
         }
      }

      #endregion
   }
}
