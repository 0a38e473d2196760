/*
 * Opens the selector window when the Selector/StartPreSelect data store item fires, provided the
 * installer found that item valid at startup. The pointer is nudged 15 units right and down, and
 * the window is placed 5 units up and left of the new pointer position. This means the pointer
 * starts inside the window, which hides itself when the pointer leaves.
 */
using System.Windows;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.CustomGuiService;

namespace Syrevex.Apps.Generic.CommonResources
{
	class SelectorGUIService
	{
		private VoidItem _selectorGUIStart;
		private SelectorGUI _gui;
		private IntItem _xpos;
		private IntItem _ypos;

		public SelectorGUIService()
		{
			_selectorGUIStart = new VoidItem("Selector/StartPreSelect");
			_selectorGUIStart.OnValueChanged += _selectorGUIStart_OnValueChanged;

			_gui = new SelectorGUI();

			_xpos = new IntItem("Selector/posX");
			_ypos = new IntItem("Selector/posY");
		}

		void _selectorGUIStart_OnValueChanged(string @ref)
		{
			Point mp = MouseUtilities.GetMousePosition(null);
			// For example, a pointer at (100, 200) moves to (115, 215), and the window's top-left
			// corner goes to (110, 210).
			mp.Offset(15, 15);
			MouseUtilities.SetMousePosition(mp);
			mp.Offset(-5, -5);
			_gui.ShowAt(mp);

		}
	}

	public class SelectorServiceInstaller : IStartupTask
	{
		static SelectorServiceInstaller()
		{
		}

		private static SelectorGUIService _selectorGUIService;

		public void Execute()
		{
			// Without that data store item, no service is created and the selector never opens.
			if (DataStoreItem.valid("Selector/StartPreSelect"))
			{
				_selectorGUIService = new SelectorGUIService();
			}
		}

		public void Start()
		{
		}

		public void Stop()
		{
		}
	}
}
