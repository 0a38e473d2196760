using System;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Infragistics.Windows.Ribbon;
using System.Windows;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Core;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.CustomGuiService
{
	public class CheckBoxProxy : TipableControlProxy, IGuiCheckBox
	{
		private CheckBoxTool _button = new CheckBoxTool();

		public CheckBoxProxy()
		{
			this.Control = this._button;
			this._button.Click += this._button_Click;
		}

		private void _button_Click(object sender, RoutedEventArgs e)
		{
			if (this.Logger != null)
			{
				this.Logger.LogPropertyChange(this, "Checked");
				this.Logger.LogEvent(this, e);
			}
			if (this.OnClicked != null)
			{
				this.OnClicked(sender, e);
			}
		}

		#region IGuiCheckBox Members
		//--------------------------------------------------------------------------------
		/// This event is fired when the checkbox is clicked.
		public event Clicked OnClicked;
		/// This property gets or sets the checked state of the checkbox button.
		public bool Checked
		{
			// Throws InvalidOperationException when IsChecked is null; the wrapped tool is only
			// set through this proxy with a bool, so it stays non-null here.
			get { return this._button.IsChecked.Value; }
			set { this._button.IsChecked = value; }
		}
		/// This method binds a source to the checked state of the checkbox button.
		public void BindChecked(object source, String path)
		{
			this.SetBinding(source, path, typeof(bool), System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,"CheckBox.BindChecked");
		}

		#endregion

		#region IGuiButton Members
		//--------------------------------------------------------------------------------
		/// This property gets or sets the command handled when the button is clicked.
		public string Command
		{
			get {
				// Returns null when no command is attached or the attached command is not an
				// IGuiCommand.
				return (this._button.Command as IGuiCommand) != null ? (this._button.Command as IGuiCommand).RefName : null;
			}
			set {
				IGuiCommand c = this._button.Command as IGuiCommand;
				if (c == null)
				{
					// A command is only created the first time; later sets reuse the existing
					// command and just rename it.
					c = ComponentServices.Svc<IGUICommandFactory>.Value.newCommand(value);
					this._button.Command = c as System.Windows.Input.ICommand;
				}
				if (c != null)
				{
					// actually set the value.
					c.RefName = value;
					// The image flows one way: an image already on the button wins and is pushed
					// to the command, otherwise the command's image is shown.
					if (this._button.LargeImage != null)
					{
						c.Image = this._button.LargeImage;
					}
					else if (c.Image != null)
					{
						this._button.LargeImage = c.Image;
					}
					// An existing caption is kept, so a caption set before the command takes
					// precedence over the command text.
					if (this._button.Caption == null)
					{
						this._button.Caption = c.Text;
					}
					// The tooltip is looked up by the command name, so renaming the command also
					// changes the tooltip.
					ToolTipId = value;
				}
			}
		}

        /// This method binds a source to the command property.
        public void BindCommand(object source, String path)
		{
			this.SetBinding(source, path, typeof(string), 
                System.Windows.Controls.Primitives.ButtonBase.CommandProperty,"Button.BindCommand");
		}

		/// This property sets the image displayed by the button.
		public System.Windows.Media.ImageSource Image
		{
			get { return this._button.LargeImage; }
			set
			{
				this._button.LargeImage = value;
                // With no IGuiCommand attached, only the button shows the image.
                var cmd = this._button.Command as IGuiCommand;
                if (cmd != null)
				{
                    cmd.Image = value;
				}
			}
		}

		/// This method binds a source to the image displayed by the button.
		public void BindImage(object source, String path)
		{
			this.SetBinding(source, path, typeof(System.Windows.Media.ImageSource), 
                ButtonTool.LargeImageProperty, "Button.BindImage");
		}

		/// This property sets the text of the button.
		public String Text
		{
			get { return this._button.Caption; }
			set { this._button.Caption = value; }
		}

		/// This method binds a source to the text displayed by the button.
		public void BindText(object source, String path)
		{
			this.SetBinding(source, path, typeof(String), ButtonTool.CaptionProperty, "Button.BindText");
		}

		public void BindClick(object source, String path)
		{
			// Click binding is refused because the checked state is the value a check box exposes;
			// callers must bind IsChecked.
			throw new Exception("Attempt to bind the click of a checkbox button -- not allowed, use BindChecked instead");
		}
		#endregion
		#region IGuiCommand Members

		/// This property sets the parameter for the command of this button.
		public int? Parameter
		{
			get
			{
                var cmd = this._button.Command as IGuiCommand;
				return cmd != null ? cmd.Parameter : null;
			}
			set
			{
				var cmd = this._button.Command as IGuiCommand;
				if (cmd != null)
				{
					cmd.Parameter = value;
				}
			}
		}

		/// This property sets the extra string param for the command of this button.
		public String ExtraCmdText
		{
			get
			{
				var xx = this._button.Command as IGuiCommand;
				return xx != null ? xx.ExtraString : null;
			}
			set
			{
				var xx = this._button.Command as IGuiCommand;
				if (xx != null)
				{
					xx.ExtraString = value;
				}
			}
		}
		#endregion

		#region IGuiControl Members

		/// This property sets the Id of this control.
		public string Id
		{
			get { return this._button.Id; }
			set { this._button.Id = value; }
		}
		#endregion
		#region IGuiControl Members

        //--------------------------------------------------------------------------------
        /// This method returns a clone of the given control. This is used with clone
        /// controls.
        public override IGuiControl Clone()
		{
			// A fresh check box is obtained from the component service, so the clone may be any
			// registered IGuiCheckBox implementation.
			IGuiCheckBox b = ComponentServices.Svc<IGuiCheckBox>.Value;
			b.Id = this.Id;
			b.Name = this.Name;
			b.Size = this.Size;
			b.Text = this.Text;
			b.Image = this.Image;

			// Each property copies the binding when one exists, so the clone tracks the same
			// source; otherwise the current value is copied.
			var cb = System.Windows.Data.BindingOperations.GetBinding(this._button, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty);
			if (cb != null)
			{
				b.BindChecked(cb.Source, cb.Path.Path);
			}
			else
			{
				b.Checked = this.Checked;
			}

			cb = System.Windows.Data.BindingOperations.GetBinding(this._button, System.Windows.Controls.Primitives.ButtonBase.CommandProperty);
			if (cb != null)
			{
				b.BindCommand(cb.Source, cb.Path.Path);
			}
			else if (this.Command != null)
			{
				b.Command= this.Command;
			}

			// ExtraCmdText only sticks when the clone already has a command from the step above;
			// with no command it is dropped.
			b.ExtraCmdText = this.ExtraCmdText;

			cb = System.Windows.Data.BindingOperations.GetBinding(this._button, ButtonTool.CaptionProperty);
			if (cb != null)
			{
				b.BindText(cb.Source, cb.Path.Path);
			}
			else
			{
				b.Text = this.Text;
			}

			// Enabled state is copied only when bound; an unbound enabled value is left at the
			// clone's default.
			var cc = System.Windows.Data.BindingOperations.GetBinding(this._button, System.Windows.UIElement.IsEnabledProperty);
			if (cc != null)
			{
				b.BindEnabled(cc.Source, cc.Path.Path);
			}

			return b;
		}
		#endregion

		#region IGuiCaptionable Members

		/// <summary>
		/// The help caption is the button text, so it follows caption bindings too.
		/// </summary>
		public string HelpCaption
		{
			get { return this.Text; }
		}
		#endregion
	}
}
