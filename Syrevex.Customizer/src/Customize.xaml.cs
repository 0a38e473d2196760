/*
 * Modal customization dialog that coordinates three customizer controls, for the ribbon, the
 * context menu and hotkeys. Reset deletes the user's custom files and returns each control to its
 * defaults. OK saves whichever controls report unsaved changes, using one file path chosen once
 * for both ribbon and hotkeys. It then assigns that path to a setting and shows a restart notice
 * if anything changed. CustomizeCmd is the command that opens the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.IO;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Core;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Embedded;

namespace Syrevex.Customizer
{
	/// <summary>
	/// Interaction logic for Customize.xaml
	/// </summary>
	public partial class Customize : WpfExtDialog
    {
		/// <summary>
		/// Set by reset or by any save, and once true it stays true for the dialog's life. So
		/// pressing OK after a reset shows the restart notice even when nothing is left to save.
		/// </summary>
		private bool _needRestart;
		public Customize()
		{
            InitializeComponent();
			Title = I18n.Value("Customize");
			Owner = System.Windows.Application.Current.MainWindow;
			Modal = true;
		}

		private void OnResetAll(object sender, RoutedEventArgs e)
		{
			// Nuke the old XML
			DirectoryInfo userDir = DirectoryFinder.findDir("userconfig");
			string customGaml = Path.Combine(userDir.FullName, "Custom.gaml");
			string customContext = Path.Combine(userDir.FullName, "CustomContextMenu.xml");
			if (File.Exists(customGaml))
				File.Delete(customGaml);
			if (File.Exists(customContext))
				File.Delete(customContext);
			ribbonCustomizer.SetDefault();
			contextMenuCustomizer.SetDefault();
            hotkeyCustomizer.SetDefault();
			_needRestart = true;
		}

		private void OnOk(object sender, RoutedEventArgs e)
		{
			// Check for unsaved change... if so, prompt for save and quit
			string path = "";
			// One path serves both the ribbon and hotkey saves, so both go into the same .gaml
			// file. Cancelling the file dialog returns before anything is saved and leaves this
			// dialog open.
			if (ribbonCustomizer.HasUnsavedChanges || hotkeyCustomizer.HasUnsavedChanges)
			{
				DirectoryInfo dir = DirectoryFinder.findDir("ribbon_layout");
				if (!System.IO.Directory.Exists(dir.FullName))
					System.IO.Directory.CreateDirectory(dir.FullName);
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.InitialDirectory = dir.FullName;
				dialog.Filter = "GAML files (*.gaml)|*.gaml";
				System.Windows.Forms.DialogResult result = dialog.ShowDialog();
				if (result != System.Windows.Forms.DialogResult.OK)
					return;
				path = dialog.FileName;
			}
			if (ribbonCustomizer.HasUnsavedChanges)
			{
			    ribbonCustomizer.Save(path);
				_needRestart = true;
			}
			if (contextMenuCustomizer.HasUnsavedChanges)
			{
				// The context menu saves without a path, so it needs no file dialog.
				contextMenuCustomizer.Save();
				_needRestart = true;
			}
			if (hotkeyCustomizer.HasUnsavedChanges)
			{
				hotkeyCustomizer.Save(path);
				_needRestart = true;
			}
			// The path stays empty when only the context menu changed, and in that case the
			// setting is left untouched.
			if (path != "")
			{
				var sttngName = new StringItem("General/GAML Name");
				sttngName.Value = path;
			}
			if (_needRestart)
			{
				string prompt = I18n.Value("You will need to restart the application for the changes to take effect.");
				string caption = I18n.Value("Customizer");

			    IGuiInfoDlgService service = ComponentServices.Svc<IGuiInfoDlgService>.Value;
                service.postAndWait(prompt, caption);
			}
			Close();
		}

		private void OnCancel(object sender, RoutedEventArgs e)
		{
			Close();
		}

    }

    public class CustomizeCmd : Syrevex.Apps.Generic.ADPUtils.DotNetCommand
    {
        public CustomizeCmd()
        {
            RefName = "Customize";
            CommandName = I18n.Value("Customize");
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            Customize c = new Customize();
            c.ShowDialog();
        }
    }
}
