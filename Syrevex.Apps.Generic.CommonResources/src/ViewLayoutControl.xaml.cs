/*
 * A combo box that, when the user picks an item, runs an ADP command whose ref name is read from
 * the picked item's GuiOptions attached value.
 */
using System.Windows;
using System.Windows.Controls;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Apps.Generic.CommonResources
{
    public partial class ViewLayoutControl : ComboBox
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewLayoutControl()
        {
            InitializeComponent();
        }

        #region Methods
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DependencyObject selectedLayout = e.AddedItems[0] as DependencyObject;

            // Items that are not DependencyObjects carry no ref name, so no command runs for them.
            if (selectedLayout != null)
            {
                ADPCommand command = new ADPCommand();
                command.RefName = GuiOptions.GetRefName(selectedLayout);
                command.Execute(sender);
            }
        }
        #endregion
    }
}
