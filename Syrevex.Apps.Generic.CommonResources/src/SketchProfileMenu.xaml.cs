using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.CustomGuiService;

namespace Syrevex.Apps.Generic.CommonResources
{
	/// <summary>
	/// Logic for the Sketch Profile context menu. Adds a Select menu item to
	/// the top of the menu when the component is not in the selection mode.
	/// </summary>
	public partial class SketchProfileMenu : ContextMenu
	{
		public SketchProfileMenu() : base()
		{
			InitializeComponent();
		}

		~SketchProfileMenu()
		{
		}

		private void CanvasMenu_Opened(object sender, RoutedEventArgs e)
		{
			I18nTextSource selectSource = Resources["SelectHeader"] as I18nTextSource;
			string selectHeader = selectSource.Value;
			BoolDsItem selectItem = new BoolDsItem();
			selectItem.Ref = "Sketch Profile/InSelectionMode";
			bool show = !selectItem.Value;
			
			// A previous opening may have left a Select item on top; it is matched by its header
			// text.
			ADPMenuItem firstMenuItem = Items[0] as ADPMenuItem;
			if ((firstMenuItem != null) && firstMenuItem.Header.Equals(selectHeader))
			{
				// We're looking at an existing select item, remove it and the associated separator.
				Items.RemoveAt(0);
				// The separator that sat below that item has now moved to index 0.
				Items.RemoveAt(0);
			}

			if (show)
			{
				// The separator goes in first so the later insert at index 0 lands above it.
				Items.Insert(0, new Separator());
				ADPMenuItem selectMenuItem = new ADPMenuItem();
				ADPMenuItem.SetRefName(selectMenuItem, "SketchMenuCmd");
				selectMenuItem.Header = selectHeader;
				Items.Insert(0, selectMenuItem);
			}
		}
	}
}
