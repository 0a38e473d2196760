using System;
using System.Collections.Generic;
using System.Linq;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Infragistics.Windows.Ribbon;

namespace Syrevex.CustomGuiService
{
	/// This class provides a context proxy.
	public class ContextProxy : Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControl, Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiContext
		, Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTabContainer
	{
		#region Private data
		private string _name;
		/// This is the standard constructor.
		public ContextProxy()
		{
		}

		/// This delegate is fired when a new control is added to this container.
		public event Syrevex.Shared.UI.WPF.GuiInterfaces.TabAdded OnTabbAdded;

		/// This delegate is fired when a control is removed from this container.
		public event Syrevex.Shared.UI.WPF.GuiInterfaces.TabRemoved OnTabRemoved;

		/// This method triggers the tab added event.
		private void TriggerTabAdded(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab)
		{
			// The proxy list and the ribbon tab collection are kept in the same order so that
			// indexes match between them.
			this._tabs.Add(tab);
			(tab as TabProxy).Parent = this;
			RibbonTabItem rti = (tab as TabProxy).RibbonTabItem;
			this._context.Tabs.Add(rti);
			if (this.OnTabbAdded != null)
			{
				Syrevex.Shared.UI.WPF.GuiInterfaces.TabAddedEventArgs e 
					= new Syrevex.Shared.UI.WPF.GuiInterfaces.TabAddedEventArgs(tab);
				this.OnTabbAdded(this, e);
			}
		}

		/// This method triggers the tab added event.
		private void TriggerTabInserted(int loc, Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab)
		{
			// Index must lie between 0 and the tab count, or Insert throws
			// ArgumentOutOfRangeException.
			this._tabs.Insert(loc, tab);
			(tab as TabProxy).Parent = this;
			RibbonTabItem rti = (tab as TabProxy).RibbonTabItem;
			this._context.Tabs.Insert(loc, rti);
			if (this.OnTabbAdded != null)
			{
				Syrevex.Shared.UI.WPF.GuiInterfaces.TabAddedEventArgs e
					= new Syrevex.Shared.UI.WPF.GuiInterfaces.TabAddedEventArgs(tab);
				this.OnTabbAdded(this, e);
			}
		}

		/// This method triggers the tab removed event.
		private void TriggerTabRemoved(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab)
		{
			this._tabs.Remove(tab);
			(tab as TabProxy).Parent = null;
			RibbonTabItem rti = (tab as TabProxy).RibbonTabItem;
			this._context.Tabs.Remove(rti);
			if (this.OnTabRemoved != null)
			{
				Syrevex.Shared.UI.WPF.GuiInterfaces.TabRemovedEventArgs e 
					= new Syrevex.Shared.UI.WPF.GuiInterfaces.TabRemovedEventArgs(tab);
				this.OnTabRemoved(this, e);
			}
		}
		#endregion
		#region IGuiContext Members
		private System.Collections.Generic.IList<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab> _tabs = new System.Collections.Generic.List<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab>();
	    private ContextualTabGroup _context = new ContextualTabGroup();

        //--------------------------------------------------------------------------------
		// IGuiContext methods

		/// This property gets or sets the context label.
		public string Text
		{
			get { return this._context.Caption; }
			set { this._context.Caption = value; }
		}

		/// This property returns the ContextualTab object.
		public ContextualTabGroup ContextTabGroup
		{
			get { return this._context; }
		}
        
		/// This property exposes the context tab name.
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

		/// This property gets or sets the visibility of the context panel.
		public bool IsVisible
		{
			get { return this._context.IsVisible; }
			set
			{
				this._context.IsVisible = value;
				// When a visibility binding exists, setting IsVisible writes back to the source
				// property, making it two-way.
				if (null != this._source)
				{
					Type stype = this._source.GetType();
					Object[] parms = { value };
					stype.InvokeMember(this._path, System.Reflection.BindingFlags.SetProperty
						, /*binder*/ null, this._source, parms);
				}
			}
		}

		private string _path;
		private Object _source;
        /// This method is an additional property to bind a source to the visibility of the context panel.
        public void BindVisibility(object source, String path)
		{
			System.ComponentModel.INotifyPropertyChanged npc = source as System.ComponentModel.INotifyPropertyChanged;
			if (npc != null)
			{
				// Subscribes without ever unsubscribing, and repeated calls add another handler,
				// so the source keeps this proxy alive.
				npc.PropertyChanged += sourceNotify_PropertyChanged;

				// This is what windows is supposed to do but does not. Ugg!
				this._path = path;
				this._source = source;
				System.ComponentModel.PropertyChangedEventArgs ea
					= new System.ComponentModel.PropertyChangedEventArgs(path);
				// Runs the handler once now so the group takes the source's current value without
				// waiting for a change.
				sourceNotify_PropertyChanged(this, ea);
			}
		}

		//--------------------------------------------------------------------------------
		/// This method handles property change for menu state.
		private void sourceNotify_PropertyChanged(object sender,
								System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == this._path)
			{
				Type stype = this._source.GetType();
				// The source property must be a bool; another type throws InvalidCastException.
				this._context.IsVisible = (bool)stype.InvokeMember(this._path, System.Reflection.BindingFlags.GetProperty
					, /*binder*/ null, this._source, null);
			}
		}

		#endregion
		#region IGuiControl Members

		/// This property gets or sets the enabled state of this group (all the
		/// controls added to it will be enabled or disable at the same time).
		public bool IsEnabled
		{
			// Enabled state is not supported for a context; the getter is always true and setting
			// has no effect.
			get { return true; }
			set {}
		}

		/// This method is an additional property to bind a source to the
		/// enabled state of this group.
		public void BindEnabled(object source, String path)
		{}

		/// This property returns the parent of this context (NULL).
		public IGuiControl Parent
		{
			get { return null; }
		}

		/// This property returns the control (null).
		public System.Windows.Controls.Control Control
		{
			get { return null; }
		}

		//--------------------------------------------------------------------------------
		/// This property sets the size of the controls in this context.
		public ControlSize Size
		{
			get
			{
				// Any maximum size other than ImageAndTextLarge reports as Small.
				if (RibbonGroup.GetMaximumSize(this._context) == RibbonToolSizingMode.ImageAndTextLarge)
				{
					return ControlSize.Large;
				}
				else
				{
					return ControlSize.Small;
				}
			}
			set
			{
				RibbonToolSizingMode rts
					= (value == ControlSize.Large) ? RibbonToolSizingMode.ImageAndTextLarge
					: RibbonToolSizingMode.ImageAndTextNormal;
				RibbonGroup.SetMaximumSize(this._context, rts);
			}
		}
		#endregion
		#region IGuiTabContainer Members

		/// This method adds a new tab to the context.
		public void AddTab(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab)
		{
			this.TriggerTabAdded(tab);
		}

		/// This method adds a new tab to the context after the tab indicated. The
		/// "after" string can also be "Begin" or "End".
		public void AddTab(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab, string after)
		{
			// Comparison to "begin" and "end" ignores case; a null after throws
			// NullReferenceException.
			if (after.ToLower() == "begin")
			{
				this.TriggerTabInserted(0, tab);
				return;
			}
			if (after.ToLower() == "end")
			{
				this.TriggerTabAdded(tab);
				return;
			}
			// Counting starts at 1 so the new tab goes right after the matching tab; for example a
			// match at position 0 inserts at index 1.
			int ii = 1; // after first tab.
			foreach (Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab test in this._tabs)
			{
				if (test.Name == after)
				{
					this.TriggerTabInserted(ii, tab);
					return;
				}
				// If no tab matches, nothing is added and no event fires.
				++ii;
			}
		}

		/// Add a tab at a specific location.
		public void InsetTab(int index, Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab)
		{
			this.TriggerTabInserted(index, tab);
		}

		/// This method removes a tab from the context.
		public void RemoveTab(Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab)
		{
			// Removing a tab that was never added is ignored silently.
			if (this._tabs.Contains(tab))
			{
				this.TriggerTabRemoved(tab);
			}
		}

		/// This method removes a tab given by name from the context.
		public void RemoveTab(string tabName)
		{
			Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab = this.Tab(tabName);
			if (tab != null)
			{
				this.RemoveTab(tab);
			}
		}

		/// This property returns the tab given by a specific name (or null)
		public Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab Tab(string name)
		{
			foreach (Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab in this._tabs)
			{
				if (tab.Name == name)
				{
					return tab;
				}
			}
			return null;
		}

		/// This propertyall lists all the tabs added to this context.
		public System.Collections.Generic.IList<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab> Tabs
		{
			get
			{
				// Returns a copy so callers cannot change the internal list without the ribbon
				// being updated too.
				System.Collections.Generic.IList<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab> tabs
					= new System.Collections.Generic.List<Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab>();
				foreach (Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiTab tab in this._tabs)
				{
					tabs.Add(tab);
				}
				return tabs;
			}
		}

		#endregion
		#region IGuiControl Members

        //--------------------------------------------------------------------------------
        /// This method returns a clone of the given control. This is used with clone
        /// controls.
        public Syrevex.Shared.UI.WPF.GuiInterfaces.IGuiControl Clone()
		{
			return null;
		}
		#endregion
	}
}
