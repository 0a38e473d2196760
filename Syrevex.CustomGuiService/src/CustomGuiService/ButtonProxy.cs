/*
 * Wraps a ribbon ButtonTool behind IGuiButton and keeps the button and its IGuiCommand in step.
 * Setting Command gets a command from the factory when none exists, then syncs image, caption and
 * tooltip id between the two. Parameter and ExtraCmdText reach the command only once it exists. A
 * click is logged when the tool has a known location, raised as OnClicked, then forwarded by
 * reflection to the method registered through BindClick.
 */
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Syrevex.Shared.Core;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.CustomGuiService
{
  public class ButtonProxy : TipableControlProxy, IGuiButton
  {
    #region IGuiButton Members

    private object _clickSource;
    private string _clickPath;

    private ButtonTool _button = new ButtonTool();

    public ButtonProxy()
      : base()
    {
      Control = _button;
      _button.Click += new RoutedEventHandler(_button_Click);
    }
    
    void _button_Click(object sender, RoutedEventArgs e)
    {
      // Logging is skipped while the tool's location is Unknown.
      if (Logger != null && _button.Location != ToolLocation.Unknown)
      {
        Logger.LogEvent(this, e);
      }

      if (OnClicked != null)
      {
        OnClicked(sender, e);
      }

      // Runs after the OnClicked handlers. It calls the no-argument method named by _clickPath on
      // the stored source, and does nothing until BindClick has supplied both.
      if (_clickSource != null && _clickPath != null)
      {
        _clickSource.GetType().InvokeMember(_clickPath, BindingFlags.InvokeMethod, null, _clickSource, null);
      }
    }

    public event Clicked OnClicked;
    
    public string Command
    {
      get
      {
        IGuiCommand cmd = _button.Command as IGuiCommand;
        if (cmd != null)
        {
          return cmd.RefName;
        }
        return null;
      }
      set
      {
        IGuiCommand cmd = _button.Command as IGuiCommand;

        // An existing command is reused and only renamed. A new one comes from the factory only
        // when the button has no IGuiCommand.
        if (cmd == null)
        {
          cmd = Svc<IGUICommandFactory>.Value.newCommand(value);
          _button.Command = cmd as System.Windows.Input.ICommand;
        }

        // If the factory yields null, the name, image, caption and tooltip all stay unchanged.
        if (cmd != null)
        {
          cmd.RefName = value;

          if (_button.LargeImage != null)
          {
            // if the button has a valid image use that, otherwise use the default command image for the button					
            cmd.Image = _button.LargeImage;
          }
          else if (cmd.Image != null)
          {
            _button.LargeImage = cmd.Image;
          }

          // An explicit caption wins, and the command text fills it only when none was set.
          if (_button.Caption == null)
          {
            _button.Caption = cmd.Text;
          }

          // The tooltip is keyed by the command's reference name.
          ToolTipId = value;
        }
      }
    }

    public void BindCommand(object source, string path)
    {
      this.SetBinding(source, path, typeof(string), ButtonBase.CommandProperty, "Button.BindCommand");
    }

    public System.Windows.Media.ImageSource Image
    {
      get
      {
        return _button.LargeImage;
      }
      set
      {
        _button.LargeImage = value;
        // Keeps the command's image the same as the button's, as the Command setter does.
        IGuiCommand cmd = _button.Command as IGuiCommand;
        if(cmd != null)
        {
          cmd.Image = value;
        }
      }
    }

    public void BindImage(object source, string path)
    {
      this.SetBinding(source, path, typeof(ImageSource), ButtonTool.LargeImageProperty, "Button.BindImage");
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
      this.SetBinding(source, path, typeof(string), ButtonTool.CaptionProperty, "Button.BindText");
    }

    public void BindClick(object source, string path)
    {
      _clickSource = source;
      _clickPath = path;
    }

    public int? Parameter
    {
      get
      {
        IGuiCommand cmd = _button.Command as IGuiCommand;
        if (cmd != null)
        {
          return cmd.Parameter;
        }

        return null;
      }
      set
      {
        // Without a command the value is dropped, so Command must be set before Parameter or
        // ExtraCmdText.
        IGuiCommand cmd = _button.Command as IGuiCommand;
        if (cmd != null)
        {
          cmd.Parameter = value;
        }
      }
    }

    public string ExtraCmdText
    {
      get
      {
        IGuiCommand cmd = _button.Command as IGuiCommand;
        if (cmd != null)
        {
          return cmd.ExtraString;
        }

        return null;
      }
      set
      {
        IGuiCommand cmd = _button.Command as IGuiCommand;
        if (cmd != null)
        {
          cmd.ExtraString = value;
        }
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

    #endregion

    public override IGuiControl Clone()
    {
      // Image is copied before the command, so the clone's Command setter pushes that image into
      // its new command.
      IGuiButton clone = Svc<IGuiButton>.Value;

      // first set the name
      clone.Name = this.Name;

      // set id
      clone.Id = this.Id;

      // now set the size
      clone.Size = this.Size;

      // set the image
      clone.Image = this.Image;

      // set the ButtonClicked
      clone.BindClick(this._clickSource, this._clickPath);

      // set the command with binding
      Binding bind = BindingOperations.GetBinding(_button, ButtonBase.CommandProperty);
      
      // A bound command is re-bound to the same source and path. Otherwise it is copied by
      // reference name, and the clone's setter gets its own command. This step must come before
      // ExtraCmdText, which is ignored while no command exists.
      if (bind != null)
      {
        clone.BindCommand(bind.Source, bind.Path.Path);
      }
      else if(this.Command != null)
      {
        clone.Command = this.Command;
      }

      // the cmdText
      clone.ExtraCmdText = this.ExtraCmdText;

      // set the caption with binding
      bind = BindingOperations.GetBinding(_button, ButtonTool.CaptionProperty);
      // Only source and path are carried over, so converters or modes on the original binding are
      // not copied.
      if (bind != null)
      {
        clone.BindText(bind.Source, bind.Path.Path);
      }
      else
      {
        clone.Text = this.Text;
      }

      // set the enablement with binding
      bind = BindingOperations.GetBinding(_button, ButtonTool.IsEnabledProperty);
      // Enablement is copied only when bound, and KeyTip is not copied at all.
      if (bind != null)
      {
        clone.BindEnabled(bind.Source, bind.Path.Path);
      }

      return clone;
    }

    public override string Name
    {
      get
      {
        return base.Name;
      }
      set
      {
        base.Name = value;
      }
    }

    public string HelpCaption
    {
      get
      {
        return this.Text;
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

  }
}
