/*
 * Wraps a ribbon RadioButtonTool behind the GUI radio interface, passing caption, image, id, group
 * name and key tip straight to the tool and routing Command, Parameter and ExtraCmdText through
 * the IGuiCommand attached to it. BindChecked links IsChecked both ways with a bool property on a
 * source object: the tool's Checked and Unchecked events write that property by reflection, and
 * the source's PropertyChanged reads it back onto the tool. The _recursiveCall flag is raised
 * around each proxy-made write so that the source's notification is not pushed straight back onto
 * the button. Clone builds a new radio from the service and replays either the bindings or the
 * plain values.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.ComponentModel;
using Infragistics.Windows.Ribbon;

using Syrevex.Shared.UI.WPF.IFGuiService;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

using Syrevex.Shared.Core;
using Syrevex.Shared.Core.ComponentServices;
using System.Windows.Controls.Primitives;

namespace Syrevex.CustomGuiService
{
    class RadioButtonProxy : TipableControlProxy, IGuiRadio
    {
        private RadioButtonTool _button = new RadioButtonTool();

        public RadioButtonProxy()
            : base()
        {
            // Installing the tool as the base Control lets the shared proxy code, such as tooltip
            // and enabled handling, act on it.
            this.Control = _button;

            _button.Unchecked += new RoutedEventHandler(_button_Unchecked);
            _button.Checked += new RoutedEventHandler(_button_Checked);
        }

        /// <summary>
        /// Logging happens only on check, not on uncheck; with a bound source it writes true into
        /// the property named by _checkedPath, with the guard raised so npc_PropertyChanged ignores
        /// the resulting notification.
        /// </summary>
        void _button_Checked(object sender, RoutedEventArgs e)
        {
            if (null != Logger)
            {
                Logger.LogPropertyChange(this, "Checked");
                Logger.LogEvent(this, e);
            }
            if (null != _checkedSource)
            {
                object[] a = new object[1];
                a[0] = true;
                Type sourceType = _checkedSource.GetType();
                _recursiveCall = true;
                sourceType.InvokeMember(_checkedPath, System.Reflection.BindingFlags.SetProperty, null, _checkedSource, a);
                _recursiveCall = false;
            }
        }
        /// <summary>
        /// Mirrors the Checked handler but writes false and does no logging.
        /// </summary>
        void _button_Unchecked(object sender, RoutedEventArgs e)
        {
            if (null != _checkedSource)
            {
                object[] a = new object[1];
                a[0] = false;
                Type sourceType = _checkedSource.GetType();
                _recursiveCall = true;
                sourceType.InvokeMember(_checkedPath, System.Reflection.BindingFlags.SetProperty, null, _checkedSource, a);
                _recursiveCall = false;
            }
        }

        // IGuiButton Members
        public event Clicked OnClicked;
        public String Command
        {
            get
            {
                IGuiCommand cmd = _button.Command as IGuiCommand;
                // Returns null when the tool has no IGuiCommand attached.
                return cmd == null ? null : cmd.RefName;
            }
            set
            {
                IGuiCommand cmd = _button.Command as IGuiCommand;
                // The first set creates the command through the factory, and later sets only
                // rename the existing command.
                if (cmd == null)
                {
                    cmd = Svc<IGUICommandFactory>.Value.newCommand(value);
                    _button.Command = cmd as System.Windows.Input.ICommand;
                }

                if (cmd != null)
                {
                    cmd.RefName = value;
                    // The tool's own large image takes precedence and is copied onto the command;
                    // the command's image fills the tool only when the tool has none.
                    if (_button.LargeImage != null)
                        cmd.Image = _button.LargeImage;
                    else if (cmd.Image != null)
                        _button.LargeImage = cmd.Image;
                    // The command text becomes the caption only when no caption is set yet, so
                    // setting Text before Command keeps a custom caption.
                    if (_button.Caption == null)
                        _button.Caption = cmd.Text;
                    // The ref name also becomes the tooltip id, which RibbonFilter compares to
                    // drop duplicate search hits.
                    ToolTipId = value;
                }
            }
        }
        public void BindCommand(object source, string path)
        {
            // Clone reads this binding on the Command property back and rebinds the copy to the
            // same source and path.
            SetBinding(source, path, typeof(string), ButtonBase.CommandProperty, "Button.BindCommand");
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
            }
        }

        /// <summary>
        /// Targets LargeImageProperty with the declared type ImageSource.
        /// </summary>
        public void BindImage(object source, string path)
        {
            SetBinding(source, path, typeof(ImageSource), ButtonTool.LargeImageProperty, "Button.BindImage");
        }

        public virtual string Text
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
            SetBinding(source, path, typeof(string), ButtonTool.CaptionProperty, "Button.BindText");
        }

        public void BindClick(object source, string path)
        {
            // Always throws, because a radio's state is exposed only through BindChecked.
            throw new Exception("Attempt to bind the click of a Radio button -- not allowed, use BindChecked instead");
        }

        public int? Parameter
        {
            get
            {
                IGuiCommand cmd = _button.Command as IGuiCommand;
                return cmd == null ? null : cmd.Parameter;
            }
            set
            {
                // Parameter and ExtraCmdText setters do nothing until a command exists, so Command
                // has to be set first.
                IGuiCommand cmd = _button.Command as IGuiCommand;
                if (cmd != null)
                    cmd.Parameter = value;
            }
        }

        public string ExtraCmdText
        {
            get
            {
                IGuiCommand cmd = _button.Command as IGuiCommand;
                return cmd == null ? null : cmd.ExtraString;
            }
            set
            {
                IGuiCommand cmd = _button.Command as IGuiCommand;
                if (cmd != null)
                    cmd.ExtraString = value;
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
        /// Gets a fresh radio from the service and copies values into it; for command and text, an
        /// existing binding is rebound to the same source and path instead of copying the current
        /// value, and enabled state is carried over only when it is bound.
        /// </summary>
        public override IGuiControl Clone()
        {
            IGuiRadio result = Svc<IGuiRadio>.Value;

            result.Checked = Checked;
            result.GroupName = GroupName;
            result.Id = Id;
            result.Name = Name;
            result.Size = Size;
            result.Checked = Checked;
            result.Image = Image;
            // Called only when a checked source was bound.
            if (_checkedSource != null)
                result.BindChecked(_checkedSource, _checkedPath);

            Binding commandBinding = BindingOperations.GetBinding(_button, ButtonBase.CommandProperty);
            if (commandBinding != null)
                result.BindCommand(commandBinding.Source, commandBinding.Path.Path);
            else
                if (Command != null)
                    result.Command = Command;

            // ExtraCmdText is applied after the command step, so the clone already holds a command
            // to receive it.
            result.ExtraCmdText = ExtraCmdText;

            Binding textBinding = BindingOperations.GetBinding(_button, ButtonTool.CaptionProperty);
            if (textBinding != null)
                result.BindText(textBinding.Source, textBinding.Path.Path);
            else
                result.Text = Text;
            Binding enabled = BindingOperations.GetBinding(_button, UIElement.IsEnabledProperty);
            if (enabled != null)
                result.BindEnabled(enabled.Source, enabled.Path.Path);
            return result;
        }

        private string _checkedPath;
        private object _checkedSource;
        /// <summary>
        /// True while the proxy itself is writing IsChecked or the source property;
        /// npc_PropertyChanged does nothing while it is set.
        /// </summary>
        private bool _recursiveCall;

        // IGuiRadio Members

        public Nullable<bool> Checked
        {
            get
            {
                return _button.IsChecked;
            }
            set
            {
                _button.IsChecked = value;
            }
        }

        /// <summary>
        /// Stores the source and path used by both directions of the link, then subscribes to
        /// change notification when the source provides it.
        /// </summary>
        public void BindChecked(object source, string path)
        {
            _checkedSource = source;
            _checkedPath = path;
            INotifyPropertyChanged npc = source as INotifyPropertyChanged;
            if (npc != null)
                npc.PropertyChanged += new PropertyChangedEventHandler(npc_PropertyChanged);
            // While the initial value is copied onto the tool, any PropertyChanged that the source
            // raises in response is ignored.
            _recursiveCall = true;
            _button.IsChecked = getBoundValue();
            _recursiveCall = false;
        }

        /// <summary>
        /// Runs for every property name, not only _checkedPath, and re-reads the bound property
        /// each time before setting IsChecked.
        /// </summary>
        private void npc_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_checkedSource != null)
            {
                if (!_recursiveCall)
                {
                    bool value = getBoundValue();
                    _button.IsChecked = value;
                }
            }
        }

        public string GroupName
        {
            get
            {
                return _button.GroupName;
            }
            set
            {
                _button.GroupName = value;
            }
        }

        /// <summary>
        /// The path must name a single public property directly on the source, not a dotted path,
        /// and its value must be a non-null bool for the unboxing cast to succeed.
        /// </summary>
        private bool getBoundValue()
        {
            return (bool)(_checkedSource.GetType().GetProperty(_checkedPath).GetValue(_checkedSource, null));
        }

        // IGuiCaptionable Members
        public string HelpCaption
        {
            get
            {
                // The help caption is the same text as the button caption.
                return this.Text;
            }
        }

        // IGuiKeyTipable Members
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
