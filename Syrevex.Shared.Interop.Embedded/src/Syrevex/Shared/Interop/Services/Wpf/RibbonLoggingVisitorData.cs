using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// What a ribbon-log replay looks for (controlName) and what RibbonControlFinder found (control).
	/// </summary>
	public class RibbonLoggingVisitorData
	{
		public string controlName;
		public IGuiControl control;
	}
}
