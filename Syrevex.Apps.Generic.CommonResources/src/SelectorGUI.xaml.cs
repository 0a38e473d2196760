using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.CommonResources
{
	/// <summary>
	/// This is the GUI window that allows the user to easily navigate between the various selection candidates
	/// that are available at the current location of the mouse pointer.
	/// </summary>
	public partial class SelectorGUI : Window
	{
		private VoidItem _stopPreselect;
		private VoidItem _accept;
		private IntItem _changeSelection;
		DataStore _ds;

		public SelectorGUI()
		{
			InitializeComponent();
			this.MouseLeave += new MouseEventHandler(SelectorGUI_MouseLeave);

			_stopPreselect = new VoidItem("Selector/StopPreSelect");
			_accept = new VoidItem("Selector/Accept");
			_changeSelection = new IntItem("Selector/ChangeSelection");
			_ds = new DataStore();

			this.Hide();
		}

		/// <summary>
		/// Leaving the popup both hides it and ends preselection.
		/// </summary>
		private void SelectorGUI_MouseLeave(object sender, MouseEventArgs e)
		{
			this.Hide();

			// Stop the preselection
			_stopPreselect.Post();
		}

		public void ShowAt(Point pt)
		{
			this.Left = pt.X;
			this.Top = pt.Y;
			this.Show();
		}

		private void Previous_Click(object sender, RoutedEventArgs e)
		{
			// Forcing is set so that writing the same -1 again still notifies listeners, letting
			// repeated clicks keep stepping; the previous Forced state is restored afterwards.
			bool f = _ds.Forced;
			_ds.Forced = true;
			_changeSelection.Value = -1;
			_ds.Forced = f;
		}

		private void Accept_Click(object sender, RoutedEventArgs e)
		{
			_accept.Post();
		}

		private void Next_Click(object sender, RoutedEventArgs e)
		{
			// Same as Previous, with +1 to step forward.
			bool f = _ds.Forced;
			_ds.Forced = true;
			_changeSelection.Value = 1;
			_ds.Forced = f;
		}
	}
}
