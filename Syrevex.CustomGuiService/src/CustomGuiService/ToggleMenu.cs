/*
 * Presents ToggleButtonTools as a segmented state menu. When a tool is selected, handleProperties
 * copies its image, tool tip and (optionally) caption onto the menu. It also binds the menu's
 * checked state two-way to that tool's IsChecked. Any click within the menu tells the selected
 * tool's proxy to log its next toggle, because the toggle then happens through the menu rather
 * than through the proxy's own Click handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Infragistics.Windows.Ribbon;

namespace Syrevex.CustomGuiService
{
   class ToggleMenu:StateMenu
   {
      private ToggleButtonTool currentTool_ = null;

      public ToggleMenu()
      {
         ButtonType = MenuToolButtonType.SegmentedState;
         AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ToggleMenu_Click));
      }
      
      protected override ToolMenuItem CreateMenuToolPresenter()
      {
         return new ToggleMenuPresenter();
      }

      /// <summary>
      /// Clicks raised anywhere inside the menu arrive here; with no current tool they are ignored.
      /// </summary>
      protected void ToggleMenu_Click(object sender, RoutedEventArgs e)
      {
         if (currentTool_ != null)
         {
            var ttpp = ToggleButtonProxyParent.GetProxyParent(currentTool_);
            ttpp.LogNextToggle();
           }
      }

      /// <summary>
      /// A control that is not a ToggleButtonTool clears currentTool_, so later clicks log nothing.
      /// </summary>
      protected override void handleProperties(ButtonBase control)
      {
         var dcc = control as ToggleButtonTool;
         currentTool_ = dcc;
         if (dcc != null)
         {
            LargeImage = dcc.LargeImage;
            ToolTip = dcc.ToolTip;
            if (_updateCaption)
            {
               Caption = dcc.Caption;
            }
            Binding b = new Binding();
            b.Source = dcc;
            b.Path = new PropertyPath("IsChecked");
            b.Mode = BindingMode.TwoWay;
            // Two-way, so checking the menu toggles the tool too. This raises the tool's Checked
            // or Unchecked event, which its proxy logs once flagged.
            SetBinding(MenuTool.IsCheckedProperty, b);
         }
      }

      /// <summary>
      /// Only ButtonBase senders are selected; anything else is ignored.
      /// </summary>
      public void toggle_changed(object sender, RoutedEventArgs e)
      {
         var control = sender as ButtonBase;
         if (control != null)
         {
            this.setSelectedControl(control);
         }
      }


   }
}
