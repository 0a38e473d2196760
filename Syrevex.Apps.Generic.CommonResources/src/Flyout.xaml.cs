/*
 * Builds a drop-down of 16-pixel image buttons, one per toolbar entry that has an image name. Each
 * entry carries, in its Tag, a GUI command created by reference name. Choosing an entry, or
 * clicking its image, runs that command. Data store items keep the control in step with the
 * application: a "Sensitive/" item per entry enables or disables it, and an optional "Toggle/"
 * item selects the entry when its value becomes non-zero. A guard flag makes sure that selection
 * by a toggle does not run the command again.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Syrevex.Apps.Generic.CommonResources;
using Syrevex.Shared.UI.WPF.GuiDlgWidgets;

using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for Flyout.xaml
    /// </summary>
    public partial class Flyout : ComboBox
    {
        public List<GAMLToolbarReader.FlyoutButtonInfo> flyoutButtonInfoList;
        /// <summary>
        /// Both maps are keyed by the full data store name, prefix included, because the change
        /// handlers receive that name. Add throws if two entries share a command name or a
        /// reference name.
        /// </summary>
        Dictionary<string, ComboBoxItem> cmdToItem = new Dictionary<string, ComboBoxItem>();
        Dictionary<string, ComboBoxItem> sensToItem = new Dictionary<string, ComboBoxItem>();

        List<IntItem> _toggleItems = new List<IntItem>();
        List<IntItem> _sensitivityItems = new List<IntItem>();

        /// <summary>
        /// Cleared only while a toggle change sets SelectedItem, so OnSelectionChanged can tell a
        /// data store update from a user choice.
        /// </summary>
        bool execute = true;

        public Flyout(List<GAMLToolbarReader.FlyoutButtonInfo> flyoutButtonInfoList)
        {
            this.flyoutButtonInfoList = flyoutButtonInfoList;
            // Entry 0 is the default selection. AddCommand moves it when a toggle is already on,
            // and the last such entry wins.
            this.SelectedIndex = 0;

            foreach (GAMLToolbarReader.FlyoutButtonInfo flyoutButtonInfo in flyoutButtonInfoList)
            {
                // Entries without an image name are skipped, so item indexes need not match
                // positions in flyoutButtonInfoList.
                if (!string.IsNullOrEmpty(flyoutButtonInfo.imageName))
                {
                    AddCommand(flyoutButtonInfo.refName, flyoutButtonInfo.imageSource, flyoutButtonInfo.cmdName);
                }
            }

            InitializeComponent();
        }

        public void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!execute)
                return;
            // Only the first newly selected item is used.
            ComboBoxItem item = e.AddedItems[0] as ComboBoxItem;
            if (item != null)
            {
                var cmd = item.Tag as ICommand;
                cmd.Execute(sender);
            }
        }

        public void AddCommand(string refName, ImageSource imageSource, string cmdName)
        {
            ComboBoxItem t = new ComboBoxItem();
            Image i = new Image();
            i.Source = imageSource;
            i.Width = 16;
            i.Height = 16;
            t.Content = i;
            // Clicking the image runs the command even when its entry is already selected, a case
            // in which SelectionChanged does not fire.
            i.MouseLeftButtonUp += new MouseButtonEventHandler(OnComboBoxItemClicked);
            IGUICommandFactory iCommandFactory = Svc<IGUICommandFactory>.Value;
            IGuiCommand cmd = iCommandFactory.newCommand(refName);
            cmd.RefName = refName;
            t.Tag = cmd;

            if ((cmdName != null) && (cmdName != ""))
            {
                IntItem toggle = new IntItem("Toggle/" + cmdName);
                toggle.OnValueChanged += (DS_Toggle_Changed);
                cmdToItem.Add("Toggle/" + cmdName, t);
                if (toggle.Value != 0)
                {
                    // Items.Count is the index this item will take once it is added at the end.
                    // For example, with two entries already present, it becomes selected index 2.
                    this.SelectedIndex = this.Items.Count;
                }
                _toggleItems.Add(toggle);
            }

            string sensName = "Sensitive/" + refName;
            IntItem sensitivity = new IntItem(sensName);
            sensitivity.OnValueChanged += (DS_Sensitivity_Changed);
            sensToItem.Add(sensName, t);
            // Applies the current sensitivity at once instead of waiting for the first change.
            DS_Sensitivity_Changed(sensName, sensitivity.Value);
            _sensitivityItems.Add(sensitivity);

            t.ToolTip = cmd.Text;
            // Keeps the command's tooltip showing on entries that are disabled.
            System.Windows.Controls.ToolTipService.SetShowOnDisabled(t, true);
            this.Items.Add(t);
        }

        public void OnComboBoxItemClicked(object sender, MouseButtonEventArgs e)
        {
            Image i = e.Source as Image;
            // The image is the item's Content, so its logical parent is the ComboBoxItem.
            ComboBoxItem item = i.Parent as ComboBoxItem;
            if (item != null)
            {
                var cmd = item.Tag as ICommand;
                cmd.Execute(sender);
            }
        }

        protected void DS_Sensitivity_Changed(string sensName, int val)
        {
            if (sensToItem.ContainsKey(sensName))
            {
                ComboBoxItem item = sensToItem[sensName];
                // Any non-zero value enables the entry, and both the item and its image are
                // switched together.
                item.IsEnabled = (val != 0);
                Image i = item.Content as Image;
                i.IsEnabled = (val != 0);
            }
        }

        protected void DS_Toggle_Changed(string cmdName, int val)
        {
            // Only a non-zero value changes the selection; a toggle going back to zero leaves the
            // current entry selected.
            if (val != 0)
            {
                if (cmdToItem.ContainsKey(cmdName))
                {
                    execute = false;
                    this.SelectedItem = cmdToItem[cmdName];
                    execute = true;
                }
            }
        }
    }
}
