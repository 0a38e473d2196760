using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Finds the ribbon control whose name is the data's controlName and stores it in the data; the
	/// first match stops the walk. Ribbons, tabs, groups and the application menu are not matches.
	/// </summary>
	public class RibbonControlFinder : IGuiTreeVisitor
	{
		public bool Visit(IGuiRibbon ribbon, object data)
		{
			return false;
		}

		public bool Visit(IGuiTab tab, object data)
		{
			return false;
		}

		public bool Visit(IGuiTabGroup tabGroup, object data)
		{
			return false;
		}

		public bool Visit(IGuiControl control, object data)
		{
			RibbonLoggingVisitorData visitorData = data as RibbonLoggingVisitorData;
			if (visitorData == null || control == null || control.Name != visitorData.controlName)
				return false;
			visitorData.control = control;
			return true;
		}

		public bool Visit(IGuiAppMenu menu, object data)
		{
			return false;
		}
	}
}
