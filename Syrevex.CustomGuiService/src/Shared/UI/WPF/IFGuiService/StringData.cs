using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Reflection;
using Syrevex;
namespace Syrevex.Shared.UI.WPF.IFGuiService
{
	/// <summary>
	/// This class is used to expose strings, which in turn can be used in
	/// XAML.  Instead of passing a string from the back end to the GUI
	/// when it changes properties, one can reference the string within
	/// this class in the front end.  The back end will then simply need to
	/// tell the front end that this class has changed, rather than needing
	/// to set individual strings.
	/// </summary>
	public class StringData : INotifyPropertyChanged
	{
		private string _ref;    // The string resource to which this data object refers
		private string _value;  // The value of this string resource

		//*********************************************************************

		/// <summary>
		/// Initializes a new instance of the StringData class
		/// </summary>
		public StringData() { }

		//*********************************************************************

		/// <summary>
		/// Gets or sets the string resource to which this data object refers.
		/// Since the resource string must contain a Value property, the
		/// data is automatically synced.
		/// </summary>
		public string Ref
		{
			get
			{
				return _ref;
			}

			set
			{
				// get the string resource with the given key
				_ref = value;
				// FindResource searches the application's resources; the resource must implement
				// INotifyPropertyChanged, or the else branch throws.
				INotifyPropertyChanged obj = 
					Application.Current.FindResource(_ref)
						as INotifyPropertyChanged;

				// Attach the PropertyChanged event witin the resource string to 
				// give it a chance to update its value
				if (obj != null)
				{
					// Subscribe before reading the initial text so a change raised after this
					// point is still copied.
					obj.PropertyChanged += 
						new PropertyChangedEventHandler(obj_PropertyChanged);

					// set initial value
					PropertyInfo prop =
						obj.GetType().GetProperty("Value");
					if (prop != null)
					{
						// Going through the Value setter raises PropertyChanged, so bindings show
						// the initial text; a non-string Value makes this cast throw.
						Value = (string)prop.GetValue(obj, null);
					}
					else
					{
						throw new Exception(
							string.Format(
								"String Data reference {0} must have " +
								"a property named \"Value\"",
								_ref
							)
						);
					}
				}
				else
				{
					throw new Exception(
						string.Format(
							"Trying to set the reference on a string resource " +
							"({0}) that is not defined.",
							_ref
						)
					);
				}
			}
		}

		/// <summary>
		/// Occurs when the string resource changes
		/// </summary>
		private void obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// if the value of the resource changes, update this object
			if (e.PropertyName == "Value")
			{
				// Only a change named exactly "Value" is copied; other names, including null or
				// empty, are ignored.
				PropertyInfo prop = 
					sender.GetType().GetProperty("Value");
				if (prop != null)
				{
					Value = (string)prop.GetValue(sender, null);
				}
			}
		}


		/// <summary>
		/// Gets or sets the value of the string
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}

			set
			{
				// PropertyChanged fires on every set, even when the text is unchanged.
				_value = value;

				// fire event
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(
						this, new PropertyChangedEventArgs("Value")
					);
				}
			}
		}

		//*********************************************************************

		/// <summary>
		/// Fires when the Value property of the class changes
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
