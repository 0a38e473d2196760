using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using GAMLInterfaces = Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    public partial class ToolToggleButton : CheckBox
    {
        /// <summary>
        /// The Click handler executes this command; the data store items below only mirror its
        /// state.
        /// </summary>
        private Syrevex.Shared.UI.WPF.GAMLInterfaces.IGuiCommand cmd_;

        #region ToolTip

        private Syrevex.Shared.Interop.Services.DataStore.IntItem _toggleItem;
        private Syrevex.Shared.Interop.Services.DataStore.IntItem _sensitivityItem;
        bool preventToggleOff_ = false;
        #endregion

        public ToolToggleButton(GAMLToolbarReader.FlyoutButtonInfo flyoutInfo)
        {
            AddCommand(flyoutInfo.refName, flyoutInfo.imageSource, flyoutInfo.cmdName);
            InitializeComponent();
        }

        public bool PreventToggleOff
        {
            set
            {
                preventToggleOff_ = value;
            }
            get
            {
                return preventToggleOff_;
            }
        }

        public bool SelfToggle
        {
            get;
            set;
        }

        public void AddCommand(string refName, ImageSource imageSource, string cmdName)
        {
            Image img = new Image();

            img.Source = imageSource;

            this.Content = img;

            GAMLInterfaces.IGUICommandFactory cmdFactory = Svc<GAMLInterfaces.IGUICommandFactory>.Value;
            cmd_ = cmdFactory.newCommand(refName);

            cmd_.RefName = refName;

            // Build the name used to decorate every system data store item associated with this tool.
            // The associated data may include:   toggle, enabled, sensitivity, etc.
            _toggleItem = new IntItem("Toggle/" + cmdName);
            _toggleItem.OnValueChanged += DS_Toggle_Changed;
            // If the button is toggled by command, Xaml does not automatically show the visual state.
            // Instead of connecting a new command as we did previously, here we get the DS value.
            this.IsChecked = _toggleItem.Value != 0;

            _sensitivityItem = new IntItem("Sensitive/" + refName);
            _sensitivityItem.OnValueChanged += DS_Sensitivity_Changed;
            this.IsEnabled = _sensitivityItem.Value != 0;

            // NOTE: For every tool button, the text should already include the tooltip,
            //       ensure that the button object reflects that setting.
            this.ToolTip = cmd_.Text;
            System.Windows.Controls.ToolTipService.SetShowOnDisabled(this, true);
        }


        protected void ToolToggleButton_OnToggled(object sender, RoutedEventArgs e)
        {
            bool enabled = (_toggleItem.Value != 0);
            // While PreventToggleOff is set, a click on an already-on button is undone and the
            // command never runs.
            if (preventToggleOff_ && enabled)
            {
                this.IsChecked = true;
                return;
            }

            System.Windows.Input.ICommand cmd = cmd_ as System.Windows.Input.ICommand;
            cmd.Execute(sender);

            // If the toggle button is self-maintaining, also update the data store here
            if (SelfToggle)
            {
                // The new value is the opposite of the state read before Execute, so a store
                // change made by the command itself is overwritten.
                _toggleItem.Value = (enabled) ? 0 : 1;
            }
        }

        protected void DS_Toggle_Changed(string sensName, int val)
        {
            this.IsChecked = val != 0;
        }

        protected void DS_Sensitivity_Changed(string sensName, int val)
        {
            this.IsEnabled = val != 0;
        }
    }
}
