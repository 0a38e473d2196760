using System;
using System.Collections.Generic;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.Core;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;
using Infragistics.Windows.Ribbon;
using System.Windows;

namespace Syrevex.CustomGuiService
{
	/// This class provides a ComboBox proxy.
	public class ComboBoxProxy
		: TipableControlProxy
		, IGuiComboBox
	{
		private ComboEditorTool _comboBox = new ComboEditorTool();

		/// This is the standard constructor.
		public ComboBoxProxy()
		{
			this.Control = this._comboBox;
            // An items provider must exist before Items, BindItems or SetItemsSource are used,
            // since they all dereference it.
            this._comboBox.ItemsProvider = new Infragistics.Windows.Editors.ComboBoxItemsProvider();
			this._comboBox.SelectedItemChanged += this.OnSelectionChanged;
		}
		#region IGuiComboBox Members

		//--------------------------------------------------------------------------------
		/// This property gets or sets the selected item.
        public int Selected
		{
            get { return this._comboBox.SelectedIndex; }
            set { this._comboBox.SelectedIndex = value; }
		}

		private void OnSelectionChanged(object sender, RoutedEventArgs e)
		{
			if (this.Logger != null)
			{
				this.Logger.LogPropertyChange(this, "Selected");
				this.Logger.LogEvent(this, e);
			}
		}

		/// This method binds a source to the selected state of the combobox.
        public void BindSelected(object source, String path)
		{
            this.SetBinding(source, path, typeof(int), Infragistics.Windows.Editors.XamComboEditor.SelectedIndexProperty, "ComboBoxProxy.BindSelected");
		}

		//--------------------------------------------------------------------------------
		/// This property gets or sets the items.
		public System.Collections.IEnumerable Items
		{
            // Returns the backing collection, which reflects ItemsSource when one is set rather
            // than added items.
            get { return this._comboBox.ItemsProvider.Items.SourceCollection; }
			set
            { this._comboBox.ItemsProvider.Items.Clear();
				foreach (var v in value)
				{
                    this._comboBox.ItemsProvider.Items.Add(v);
				}
			}
		}

		/// This method binds a source to the items in the combo box.
		public void BindItems(object source, String path)
		{
			// Reads the named property once by reflection; later replacement of that property on
			// the source is not tracked, unlike a data binding. A missing property throws
			// MissingMethodException.
			System.Collections.IEnumerable ie =
				(System.Collections.IEnumerable)source.GetType().InvokeMember(path,
				  System.Reflection.BindingFlags.GetProperty
				 , /*binder*/null, source, /*InvokeArgs*/null
				 );
            this._comboBox.ItemsProvider.ItemsSource = ie;
		}

		/// This method sets the items using a list source.
		public void SetItemsSource(System.Collections.IEnumerable source)
		{
            this._comboBox.ItemsProvider.ItemsSource = source;
		}

		//--------------------------------------------------------------------------------
		/// This property determines whether the combo is editable.
		public bool IsEditable
		{
            get { return this._comboBox.IsEditable; }
			set { this._comboBox.IsEditable = value; }
		}

		//--------------------------------------------------------------------------------
		/// This property gets or sets the text (enabled when the combo is marked as
		/// editable).
		public String Text
		{
			get { return this._comboBox.Text; }
			set
			{
				// Text is ignored unless the combo is editable, so set IsEditable before Text.
				if (this._comboBox.IsEditable)
				{
					this._comboBox.Text = value;
					// Clearing the selection keeps the typed text from being replaced by a
					// selected item.
					this._comboBox.SelectedIndex = -1;
				}
			}
		}

		/// This method binds a source to the combo text.
		public void BindText(object source, String path)
		{
			this.SetBinding(source, path, typeof(string), Infragistics.Windows.Editors.ValueEditor.TextProperty, "ComboBoxProxy.BindText");
		}
		#endregion
		#region IGuiControl Members

		//--------------------------------------------------------------------------------
		/// This property gets or sets the text displayed to the left of the control.
		public String Caption
		{
			get { return this._comboBox.Caption; }
			set { this._comboBox.Caption = value; }
		}

		/// This property gets or sets the id of the control.
		public string Id
		{
			get { return this._comboBox.Id; }
			set { this._comboBox.Id = value; }
		}

		/// This method binds a source to the caption of the control.
		public void BindCaption(object source, String path)
		{
			this.SetBinding(source, path, typeof(string), ComboEditorTool.CaptionProperty, "ComboBoxProxy.BindCaption");
		}
		#endregion
		#region IGuiControl Members

        //--------------------------------------------------------------------------------
        /// This method returns a clone of the given control. This is used with clone
        /// controls.
        public override IGuiControl Clone()
		{
			// Assumes the service returns a ComboBoxProxy when an ItemsSource is present;
			// otherwise the cast yields null and SetItemsSource throws.
			IGuiComboBox b = ComponentServices.Svc<IGuiComboBox>.Value;
			b.IsEditable = this.IsEditable;
			b.Name = this.Name;
			b.Size= this.Size;
			// Shares the same source object rather than copying it, so both combos show the same
			// collection.
			if (this._comboBox.ItemsProvider.ItemsSource != null)
			{
				(b as ComboBoxProxy).SetItemsSource(this._comboBox.ItemsProvider.ItemsSource);
			}
			else
			{
				b.Items = this.Items;
			}

			var cb = System.Windows.Data.BindingOperations.GetBinding(this._comboBox, Infragistics.Windows.Editors.XamComboEditor.SelectedIndexProperty);
			if (cb != null)
			{
				b.BindSelected(cb.Source, cb.Path.Path);
			}
			else
			{
				// Selection is copied after items, so the index refers to the clone's already
				// filled list.
				b.Selected= this.Selected;
			}

			cb = System.Windows.Data.BindingOperations.GetBinding(this._comboBox, Infragistics.Windows.Editors.ValueEditor.TextProperty);
			if (cb != null)
			{
				b.BindText(cb.Source, cb.Path.Path);
			}
			else
			{
				// Copied text is dropped unless IsEditable, which is why IsEditable is set first.
				// A selected item already supplies the text, so it is only copied without one.
				if (this.Selected < 0)
				{
					b.Text = this.Text;
				}
			}

			cb = System.Windows.Data.BindingOperations.GetBinding(this._comboBox, ComboEditorTool.CaptionProperty);
			if (cb != null)
			{
				b.BindCaption(cb.Source, cb.Path.Path);
			}
			else
			{
				b.Caption= this.Caption;
			}

			var cc = System.Windows.Data.BindingOperations.GetBinding(this._comboBox, UIElement.IsEnabledProperty);
			if (cc != null)
			{
				b.BindEnabled(cc.Source, cc.Path.Path);
			}

			return b;
		}
		#endregion
		#region IGuiKeyTipable Members
		/// this property sets the keytip for this control.
		public string KeyTip
		{
			get
			{
				return this._comboBox.KeyTip;
			}
			set
			{
				this._comboBox.KeyTip = value;
			}
		}

		#endregion
	}
}
