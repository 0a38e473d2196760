/*
 * An image button that runs the command named by its ref name. Its enabled state follows the data
 * store integer "Sensitive/" plus that ref name, where zero disables it. The command factory
 * supplies only the tooltip text, and each click builds a fresh ADPCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Core.ComponentServices;

using static Syrevex.Apps.Generic.CommonResources.GAMLToolbarReader;

namespace Syrevex.Apps.Generic.CommonResources {
    /// <summary>
    /// Interaction logic for ToolButton.xaml
    /// </summary>
    public partial class ToolButton : Button
    {
        IntItem _sensitivityItem;

        public ToolButton(FlyoutButtonInfo flyoutInfo)
        {
            AddCommand(flyoutInfo.refName, flyoutInfo.imageSource, flyoutInfo.cmdName);
            InitializeComponent();            
        }

        public void AddCommand(string refName, ImageSource imageSource, string cmdName)
        {           
            Image img = new Image { Source = imageSource};
            Content = img;
            // The ref name is stored in Tag and read back in the click handler.
            Tag = refName;
            string sensName = "Sensitive/" + refName;

            _sensitivityItem = new IntItem(sensName);
            _sensitivityItem.OnValueChanged += new IntDelegate(DS_Sensitivity_Changed);
            // Takes the initial state from the current stored value, so a stored 0 starts the
            // button disabled.
            IsEnabled = (_sensitivityItem.Value == 0) ? false : true;

            IGUICommandFactory guiCommandFactory = Svc<IGUICommandFactory>.Value;
            IGuiCommand command = guiCommandFactory.newCommand(refName);

            command.RefName = refName;
            ToolTip = command.Text;
            // Keeps the tooltip visible while the button is disabled.
            System.Windows.Controls.ToolTipService.SetShowOnDisabled(this, true);
        }

        protected void ToolButton_OnClick(object sender, RoutedEventArgs e)
        {
            string refName = Tag as string;
            // A new command is created on each click, using only the stored ref name.
            ADPUtils.ADPCommand command = new ADPUtils.ADPCommand();
            command.RefName = refName;
            command.Execute(sender);
        }

        protected void DS_Sensitivity_Changed(string sensName, int val)
        {
            // Nonzero enables the button and zero disables it.
            IsEnabled = (val == 0) ? false : true;
        }
        

    }
 
}
