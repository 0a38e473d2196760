using System;
using System.Collections.Generic;
using System.Linq;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Windows.Controls;
using Infragistics.Windows.Ribbon;

namespace Syrevex.CustomGuiService
{
	public class ControlLayoutProxy
		: Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControl,
		Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControlLayout, 
		Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControlContainer,
        IParentable, IGuiControlInternal
	{
		#region Private properties
		Panel _panel;
		ControlLayoutType _type;
		#endregion
		#region Constructor
		/// This is the standard constructor.
		public ControlLayoutProxy()
		{}
		#endregion

		#region IGuiControlLayout Members

		/// This property gets or sets the type of layout. Only allowed
		/// once, the first time it is set.
		public ControlLayoutType Type
		{
			get
			{ return this._type; }
			set
			{
				this._type = value;
				// _type is assigned before the check, so a rejected second set still changes Type
				// while the panel stays the original kind.
				if(_panel != null)
				{
					throw new Exception("Attempt to reset Control Layout type. This can only be done once.");
				}
				switch(value)
				{
				case ControlLayoutType.Vertical:
					this._panel = new ToolVerticalWrapPanel();
					break;
				case ControlLayoutType.Horizontal:
					this._panel = new ToolHorizontalWrapPanel();
					break;
				// Any value that is not Vertical or Horizontal produces a button group.
				case ControlLayoutType.Group:
				default:
					this._panel = new ButtonGroup();
					break;
				}
			}
		}
		#endregion
		#region IGuiControlContainer Members

		// I am creating my own version of this because the compiler support makes it too difficult
		// to create an interface that can convert between the Infragistics Control class and my
		// more homebrew IGuiControl -- and I do not want to make IGuiControl a subclass of Control.
		private List<IGuiControl> _controls = new List<IGuiControl>();

		/// This method adds a new control to this container.
		public void AddControl(IGuiControl control)
		{
			if (this._panel == null)
			{
				// A layout with no type chosen becomes vertical on first add, after which Type can
				// no longer be set.
				this.Type = ControlLayoutType.Vertical;
			}
			this._controls.Add(control);
			if (control.Control != null)
			{
				this._panel.Children.Add(control.Control);
			}
			else
			{
				// Nested layouts have no Control, so their panel is added through ControlObject
				// instead.
				ControlLayoutProxy proxy = control as ControlLayoutProxy;
				if (proxy != null)
				{
					this._panel.Children.Add(proxy.ControlObject as System.Windows.UIElement);
				}
			}
			(control as IParentable).Parent= this;

			if (this.OnControlAdded != null)
			{
				this.OnControlAdded(this, new ControlAddedEventArgs(control));
			}
		}

		/// This method removes a control from this container.
		public void RemoveControl(IGuiControl control)
		{
			this._controls.Remove(control);
			// Nested layouts were added by panel, not Control, so their panel is removed through
			// ControlObject instead.
			if (control.Control != null)
			{
				this._panel.Children.Remove(control.Control);
			}
			else
			{
				ControlLayoutProxy proxy = control as ControlLayoutProxy;
				if (proxy != null)
				{
					this._panel.Children.Remove(proxy.ControlObject as System.Windows.UIElement);
				}
			}
			(control as IParentable).Parent = null;
			if (this.OnControlRemoved != null)
			{
				this.OnControlRemoved(this, new ControlRemovedEventArgs(control));
			}
		}

		/// This method returns a control with a specific name (or null)
		public IGuiControl GuiControl(string name)
		{
			throw new NotSupportedException("Looking up a control by name is not supported by a control layout.");
		}

		/// This method returns a list of all the controls added to this container.
		public IList<IGuiControl> Controls
		{
			get
			{
				List<IGuiControl> ret = new List<IGuiControl>();
				ret.AddRange(this._controls);
				return ret;
			}
		}

		#endregion

        #region IGuiControl Members

        //--------------------------------------------------------------------------------
        /// This method returns a clone of the given control. This is used with clone
        /// controls.
        public IGuiControl Clone()
		{
			ControlLayoutProxy ret = new ControlLayoutProxy();
			// Type is set before adding children, as AddControl would otherwise default it to
			// Vertical.
			ret.Type = this.Type;
			foreach (IGuiControl c in this.Controls)
			{
				IGuiControl cc = c.Clone();
				// Children that cannot be cloned, such as contexts returning null, are skipped.
				if (cc != null)
				{
					ToolTipCloner.AddToolTips(c, cc);
					ret.AddControl(cc);
				}
			}
			return ret;
		}
		#endregion
		#region IGuiControlContainer Members

		// Event delegates.
		public event ControlAdded OnControlAdded;
		public event ControlRemoved OnControlRemoved;

		#endregion
		#region IGuiControl Members

		/// This property exposes the Name field for this control.
		public string Name
		{
            // Name throws NullReferenceException until Type or a first AddControl creates the
            // panel.
            get { return this._panel.Name; }
            set { this._panel.Name = value; }
		}

		/// This property gets or sets the visibility of this group (all the
		/// controls added to it will be hid or displayed at the same time).
		public bool IsVisible
		{
			get { return true; }
			set { }
		}

		/// This method is an additional property to bind a source to the
		/// visibility of this group.
		public void BindVisibility(object source, String path)
		{
			throw new NotSupportedException("Binding the visibility of a control layout is not supported.");
		}

		/// This property gets or sets the enabled state of this group (all the
		/// controls added to it will be enabled or disable at the same time).
		public bool IsEnabled
		{
			get { return true; }
			set { }
		}

		/// This method is an additional property to bind a source to the
		/// enabled state of this group.
		public void BindEnabled(object source, String path)
		{
			throw new NotSupportedException("Binding the enabled state of a control layout is not supported.");
		}

		public ControlSize Size
		{
			get
			{
				// Reading Size always throws, while setting it is ignored, so cloning code must
				// not copy Size from a layout.
				throw new NotSupportedException("A control layout has no size.");
			}
			set
			{
			}
		}

		/// This property is a work around. It returns null to indicate no general
		/// control layout is possible here.
		System.Windows.Controls.Control IGuiControl.Control
		{
			get { return null; }
		}

		private IGuiControl _parent;
		public IGuiControl Parent
        { get { return this._parent; } }
        IGuiControl IParentable.Parent { set { this._parent = value; } }

        /// This method provides a remove by name.
        public void RemoveControl(string name)
        {
            // Only the first control with the name is removed; returning right away also avoids
            // changing the list mid-enumeration.
            foreach (var v in this._controls)
            {
                if (v.Name == name)
                {
                    this.RemoveControl(v);
                    return;
                }
            }
        }


        #endregion

        #region IGuiControlInternal Members

        /// This property returns the underlying pane object for further configuration. Note that
        /// there are generally better ways to handle this than use this internal function. Please
        /// use this with care, only if other mechanisms are inadequate.
        public object ControlObject
        {
            get { return this._panel; }
        }

        #endregion
    }
}
