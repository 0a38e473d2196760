/*
 * A vertical slider kept in step with a float data store item named by the ref name. Its range,
 * step and height come from the SliderInfo. An optional sensitivity item enables the slider when
 * nonzero. Moving the slider writes to the data store, and data store changes move the slider.
 */
using System.Windows;
using System.Windows.Controls;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services;

using static Syrevex.Apps.Generic.CommonResources.GAMLToolbarReader;

namespace Syrevex.Apps.Generic.CommonResources {
    /// <summary>
    /// Interaction logic for ToolSlider.xaml
    /// </summary>
    public partial class ToolSlider : Slider
    {
        FloatItem dataStoreItem;
        IntItem _sensitivityItem;

        public ToolSlider(SliderInfo sliderInfo)
        {
            InitializeComponent();
            Minimum = sliderInfo.min;
            Maximum = sliderInfo.max;
            SmallChange = sliderInfo.increment;
            Height = sliderInfo.size;
            Orientation = Orientation.Vertical;

            // The sensitivity item is created only when a name is given; without one the slider
            // stays enabled.
            if(sliderInfo.sensitiveDSName != "")
            {
                _sensitivityItem = new IntItem(sliderInfo.sensitiveDSName);
                _sensitivityItem.OnValueChanged += new IntDelegate(DS_Sensitivity_Changed);
                IsEnabled = (_sensitivityItem.Value == 0) ? false : true;
            }
            dataStoreItem = new FloatItem(sliderInfo.refName);
            dataStoreItem.OnValueChanged += new FloatDelegate(DS_Value_Changed);
            // The handler is attached before Value is set, so a stored value that differs from the
            // slider's current value is written straight back to the data store.
            this.ValueChanged += ToolSlider_OnValueChanged;
            Value = dataStoreItem.Value;
        }
        //--------------------------------------------------------
        protected void ToolSlider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            double val = e.NewValue;
            // Writes the new value both to the item and through OverrideItem, cast to float, so
            // precision beyond float is dropped.
            dataStoreItem.Value = val;
            FloatItem.OverrideItem(dataStoreItem.RefName, (float)val);
        }
        //--------------------------------------------------------
        protected void DS_Sensitivity_Changed(string sensName, int val)
        {
            IsEnabled = (val == 0) ? false : true;
        }
        //-------------------------------------------------------
        protected void DS_Value_Changed(string sensName, double val)
        {
            // Setting Value raises ValueChanged when the value differs, which writes it back
            // through ToolSlider_OnValueChanged.
            Value = val;
        }

        
    }
 
}
