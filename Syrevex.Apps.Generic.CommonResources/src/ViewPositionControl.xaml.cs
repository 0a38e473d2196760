using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Apps.Generic.CommonResources
{
    public partial class ViewPositionControl : ComboBox
    {
        IntDsItem _viewPos = new IntDsItem();

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewPositionControl()
        {
            InitializeComponent();
            _viewPos.Ref = "View/Current ViewPos";
            _viewPos.PropertyChanged += _viewPos_PropertyChanged;
            // Initialize with whatever we'are given
            _viewPos_PropertyChanged(this, new PropertyChangedEventArgs("Value"));
        }

        private void _viewPos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Data starts at 1 for standard view, but the items... aren't.
            int val = _viewPos.Value - 1;
            // If for some reason we get back something we don't know or track, treat it like u,v,w
            if (val > 6)
                val = 6;
            // A stored value of 0 or less gives a negative index, which leaves the combo box with
            // no selection.
            this.SelectedIndex = val;
        }
        #region Methods
        public void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            ComboBox viewPosCombo = sender as ComboBox;
            if (viewPosCombo != null)
            {
                ComboBoxItem selectedViewPos =
                    viewPosCombo.SelectedItem as ComboBoxItem;
                if (selectedViewPos != null)
                {
                    ADPCommand command = new ADPCommand();
                    command.Execute(selectedViewPos);
                }
            }
        }
        #endregion
    }
}
