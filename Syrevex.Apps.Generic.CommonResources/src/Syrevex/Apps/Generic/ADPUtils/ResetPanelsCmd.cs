using System.IO;
using System.Windows;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.ADPUtils
{
	/// <summary>
	/// ResetPanels command
	///
	/// Use this command to restore the programs' default layout
	/// </summary>
	internal class ResetPanelsCmd : DotNetCommand
	{
		/// <summary>
		/// Initialize command name and default value
		/// </summary>
		public ResetPanelsCmd()
		{
			RefName = "Reset Panels";
			CommandName = I18n.Value("Reset Panels");
		}

		/// <summary>
		/// always true
		/// </summary>
		/// <param name="parameter"></param>
		/// <returns></returns>
		public override bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Delete the saved dock state and tell the user to restart.
		/// </summary>
		public override void Execute(object parameter)
		{
			//Turn off the save dock state item
			BoolDsItem boolItem = new BoolDsItem();
			// Turning off saving of the dock state keeps the current layout from being written
			// back over the deletion on exit.
			boolItem.Ref = "General/Save Dock State";
			boolItem.Value = false;
            DirectoryInfo config = DirectoryFinder.findDir("userconfig");
			string configStateFile = config + "\\" + "DockManagerState.xml";

			//Delete our dock manager's state
			File.Delete(configStateFile);

			//Notify the user that they need to close the app
			string title = I18n.Value("Reset Layout");
			string mes = I18n.Value("You must restart the application to see your changes.");
			MessageBox.Show(mes, title, MessageBoxButton.OK);

		}
	}
}
