/*
 * A combo box whose items are 24x24 images, each tied to a GUI command built from a button info
 * list. Clicking an image in the open list runs that item's command. Once the control has loaded,
 * clicking the image shown in the closed box runs the selected item's command. Each item's enabled
 * state follows a data store integer named "Sensitive/" plus its ref name, where zero disables it.
 * Entries with a command name also get a "Toggle/" data store item, which is kept in a list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;


using static Syrevex.Apps.Generic.CommonResources.GAMLToolbarReader;

namespace Syrevex.Apps.Generic.CommonResources
{
    public partial class StickyStack : ComboBox
    {
        /// <summary>
        /// Maps data store names to their items so the change callbacks can find the item to
        /// update; Add throws on a repeated name, so two entries with the same ref name or command
        /// name fail.
        /// </summary>
        Dictionary<string, ComboBoxItem> cmdToItem = new Dictionary<string, ComboBoxItem>();
        Dictionary<string, ComboBoxItem> sensToItem = new Dictionary<string, ComboBoxItem>();
        /// <summary>
        /// Keeps the created data store items referenced for the life of the control.
        /// </summary>
        List<IntItem> _toggleItems = new List<IntItem>();
        List<IntItem> _sensitivityItems = new List<IntItem>();

        public List<FlyoutButtonInfo> stickyStackButtonInfoList;

        public StickyStack(List<FlyoutButtonInfo> stickyStackButtonInfoList)
        {
            this.stickyStackButtonInfoList = stickyStackButtonInfoList;

            foreach(var item in stickyStackButtonInfoList)
            {                
                // Only entries with an image name get an item; the others are skipped.
                if (!string.IsNullOrEmpty(item.imageName))  // check to see if it IS actually a button.
                {
                    AddCommand(item.refName, item.imageSource, item.cmdName);
                }
            }

            InitializeComponent();
            SelectedIndex = 0;
            // The click handler is attached on Loaded rather than here.
            this.Loaded += new RoutedEventHandler(OnLoad);
        }


        public void OnLoad(object sender, RoutedEventArgs e)
        {
            // The preview event lets the selection-box hit test run before the combo box's own
            // handling of the release.
            this.PreviewMouseLeftButtonUp += OnComboBoxClicked;
        }

        
        public void AddCommand(string refName, ImageSource imageSource, string cmdName)
        {
            ComboBoxItem boxItem = new ComboBoxItem();

            Image img = new Image{Source = imageSource, Width = 24, Height = 24 };
            // Handles clicks on the image inside the open list; the closed box is handled by
            // OnComboBoxClicked.
            img.MouseLeftButtonUp += OnComboBoxItemClicked;
            boxItem.Content = img;
            IGUICommandFactory guiCommandFactory = Svc<IGUICommandFactory>.Value;
            IGuiCommand command = guiCommandFactory.newCommand(refName);
            command.RefName = refName;
            boxItem.Tag = command;
            // A toggle entry is made only for a non-empty command name.
            if (cmdName != null && cmdName != "")
            {
                var item = new IntItem("Toggle/" + cmdName);
                cmdToItem.Add("Toggle/" + cmdName, boxItem);
                _toggleItems.Add(item);
            }

            string sensName = "Sensitive/" + refName;
            var spar = new IntItem(sensName);
            spar.OnValueChanged += new IntDelegate(DS_Sensitivity_Changed);
            sensToItem.Add(sensName, boxItem);
            // Applies the current stored value at once, so an item whose stored value is 0 is
            // added already disabled.
            DS_Sensitivity_Changed(sensName, spar.Value);
            _sensitivityItems.Add(spar);
            

            Items.Add(boxItem);
        }

        public void OnComboBoxItemClicked(object sender, MouseButtonEventArgs e)
        {
            Image img = e.Source as Image;
            // The image's parent is the ComboBoxItem that AddCommand set it into as Content.
            ComboBoxItem boxItem = img.Parent as ComboBoxItem;
            
            if (boxItem != null)
            {
                ICommand command = boxItem.Tag as ICommand;
                command.Execute(sender);
            }            
        }

        public void OnComboBoxClicked(object sender, MouseButtonEventArgs e)
        {
            // SelectionBoxItem is the content shown in the closed box, which is the selected
            // item's image.
            var element = SelectionBoxItem as UIElement;
            if (element != null)
            {
                var relativePoint = e.GetPosition(element);


                // Hit test against the shown image; with a 24x24 image, a point at (10, 30) is
                // outside, so the click is left to the combo box.
                if (relativePoint.X >= 0 && relativePoint.X < element.RenderSize.Width &&
                    relativePoint.Y >= 0 && relativePoint.Y < element.RenderSize.Height)
                {
                    ComboBoxItem boxItem = SelectedItem as ComboBoxItem;
                    if (boxItem != null && boxItem.IsEnabled)
                    {
                        ICommand command = boxItem.Tag as ICommand;
                        command.Execute(sender);
                        e.Handled = true;
                    }
                }
            }
        }

        protected void DS_Sensitivity_Changed(string sensName, int val)
        {
            if (sensToItem.ContainsKey(sensName))
            {
                ComboBoxItem boxItem = sensToItem[sensName];
                // Any nonzero value enables both the item and its image, so 2 enables it and 0
                // disables it.
                boxItem.IsEnabled = (val == 0) ? false : true;
                Image img = boxItem.Content as Image;
                img.IsEnabled = (val == 0) ? false : true;
            }
        }

        
    }
}
