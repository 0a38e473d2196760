using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.CommonResources
{
	/// <summary>
	/// Interaction logic for SpaceBallMonitor.xaml
	/// </summary>
	public partial class SpaceBallMonitor : Window
	{
		public SpaceBallMonitor()
		{
			// Loads the controls declared in the paired XAML markup.
			InitializeComponent();
		}
	}
}
