using System;
using System.Windows;
using System.Windows.Controls;

using Syrevex.Shared.Interop.Embedded;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
	/// <summary>
	/// Interaction logic for WpfLicenseDialog.xaml
	/// </summary>
	public partial class WpfLicenseMessageDialog : WpfExtDialog
	{
		public WpfLicenseMessageDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Null until one of the three buttons is clicked. Closing the window any other way leaves
		/// it null.
		/// </summary>
		public string PressedButtonName
		{
			get
			{
				return this.pressedButtonName;
			}
		}
		public TextBlock Message
		{
			get
			{
				return this.message;
			}
		}

		public TextBlock Button1Title
		{
			get
			{
				return this.button1Title;
			}
		}

		public TextBlock Button2Title
		{
			get
			{
				return this.button2Title;
			}
		}

		public TextBlock Button3Title
		{
			get
			{
				return this.button3Title;
			}
		}

		public TextBlock Button1Description
		{
			get
			{
				return this.button1Description;
			}
		}

		public TextBlock Button2Description
		{
			get
			{
				return this.button2Description;
			}
		}

		public TextBlock Button3Description
		{
			get
			{
				return this.button3Description;
			}
		}

		public CheckBox DontAskAgainCheckbox
		{
			get
			{
				return this.dontAskAgainCheckbox;
			}
		}

		public Button Button3
		{
			get
			{
				return this.button3;
			}
		}

		/// <summary>
		///  Nullable
		///  null means no value (checked, unchecked or neither)
		/// </summary>
		public bool? DontAskAgain
		{
			get
			{
				return this.DontAskAgainCheckbox.IsChecked;
			}
		}
		
		/// <summary>
		/// All three buttons share this handler, so the caller tells them apart by name:
		/// DialogResult is false for every choice. The name is stored before DialogResult is set
		/// because setting it closes the dialog, and that only works when the dialog was opened
		/// with ShowDialog.
		/// </summary>
		public  void OnClick(object sender, RoutedEventArgs e)
		{
            //remember the WPF name of pressed button
            //our unmanaged dialog controllr can use this name to determine selection

			this.pressedButtonName = ((Button)sender).Name;

            // redundantly trigger close() method of the created dialog.
			DialogResult = false;

		}

		string pressedButtonName;		
	}
}
