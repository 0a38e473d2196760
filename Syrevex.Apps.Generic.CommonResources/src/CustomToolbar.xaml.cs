/*
 * Turns a list of toolbar descriptors into WPF controls and places each one in one of two panels.
 * AddControls checks the runtime type of each descriptor, builds the matching control from that
 * descriptor's data, and passes it with the descriptor's placement string to AddControl.
 * AddControl appends it to the bottom panel or the top panel, so controls keep the list's order
 * within each panel. The constructor's InitializeComponent call must run before any controls are
 * added.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static Syrevex.Apps.Generic.CommonResources.GAMLToolbarReader;
using ControlsControls = System.Windows.Controls.Control;
using FormsControls = System.Windows.Forms.Control;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for CustomToolbar.xaml
    /// </summary>
    public partial class CustomToolbar : UserControl
    {
        public CustomToolbar()
        {
            InitializeComponent();                      
        }

        /// <summary>
        /// This is the toolbar control layout logic.
        /// </summary>
        /// <param name="toolBarControlList">List of custom toolbar controls</param>
        public void AddControls(List<ToolbarControl> toolBarControlList)
        {

            // A descriptor that matches none of the five checked types is skipped without error.
            // The if/else chain stops at the first type that matches.
            foreach (ToolbarControl customToolbarControl in toolBarControlList)
            {
                // The placement is read once, before the type checks, and every branch passes it
                // unchanged to AddControl.
                string specifiedPlacement = customToolbarControl.placement;

                // ToolbarControl is a base class
                // see which derived object type
                if (customToolbarControl is FlyoutInfo)
                {
                    FlyoutInfo customFlyoutControl = customToolbarControl as FlyoutInfo;
                    Flyout toolFly = new Flyout(customFlyoutControl.buttonList);

                    AddControl(toolFly, specifiedPlacement);

                }
                else if (customToolbarControl is ToolButtonInfo)
                {
                    ToolButtonInfo customButtonControl = customToolbarControl as ToolButtonInfo;
                    ToolButton toolButton = new ToolButton(customButtonControl.button);

                    AddControl(toolButton, specifiedPlacement);

                }
                else if (customToolbarControl is SliderInfo)
                {
                    SliderInfo customSliderControl = customToolbarControl as SliderInfo;
                    // Unlike the other branches, the slider gets the whole descriptor rather than
                    // only its button or button list.
                    ToolSlider toolSlider = new ToolSlider(customSliderControl);

                    AddControl(toolSlider, specifiedPlacement);
                }
                else if (customToolbarControl is ToggleButtonInfo)
                {
                    ToggleButtonInfo customToggleButtonControl = customToolbarControl as ToggleButtonInfo;
                    ToolToggleButton toolToggleButton = new ToolToggleButton(customToggleButtonControl.button);
                    // The two toggle flags are copied from the descriptor onto the new control
                    // before it is placed.
                    toolToggleButton.PreventToggleOff = customToggleButtonControl.preventToggleOff;
                    toolToggleButton.SelfToggle = customToggleButtonControl.selfToggle;

                    AddControl(toolToggleButton, specifiedPlacement);
                }
                else if (customToolbarControl is StickyStackInfo)
                {
                    StickyStackInfo stickyControl = customToolbarControl as StickyStackInfo;
                    StickyStack sticky = new StickyStack(stickyControl.buttonList);

                    AddControl(sticky, specifiedPlacement);
                }

            }
        }

        private void AddControl(System.Windows.UIElement elem, string placement)
        {
            // The comparison is exact and case-sensitive, so "bottom" or a null placement reaches
            // the throw below.
            if (placement == "Bottom")
            {
                this.BottomToolStack.Children.Add(elem);
            }
            else if (placement == "Top")
            {
                this.ToolStack.Children.Add(elem);
            }
            else
            {
                // The throw ends the AddControls loop at this descriptor. Controls added before it
                // stay in their panels, and later descriptors are not added.
                throw new Exception(string.Format("Invalid layout for toolbar control {0}", placement));
            }
        }

    }

}
