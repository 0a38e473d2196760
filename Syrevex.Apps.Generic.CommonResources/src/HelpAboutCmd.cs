/*
 * Defines the command registered as HelpAbout2, which has a localized About label, can always
 * execute, and opens the About box as a modal dialog.
 */
using System.Windows.Interop;
using Syrevex.Shared.Core;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Apps.Generic.CommonResources
{
	class HelpAboutCmd : DotNetCommand
	{
        public HelpAboutCmd()
            : base()
        {
            RefName = "HelpAbout2";
            CommandName = I18n.Value("About...");
		}

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            AboutBox ab = new AboutBox();
            ab.ShowDialog();
		}
	}
}
