using System.Windows;

namespace Syrevex.Shared.Interop.Embedded
{
	/// <summary>
	/// Base window of the application's dialogs.
	/// </summary>
	public class WpfExtDialog : Window
	{
		/// <summary>
		/// Whether the dialog is modal to the native host's windows as well as to its owner.
		/// </summary>
		public bool Modal { get; set; }
	}
}
