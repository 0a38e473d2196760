/*
 * Backs material and light editing dialogs with bindable color and number properties, and turns
 * colors into brushes for display. The base adaptor holds the ambient, diffuse and specular colors
 * and writes any property by name through reflection; the material and light adaptors derive from
 * it and add their own properties. The shared _control flag tells programmatic writes from edits:
 * SetColor and SetFloat clear it while writing, so any ChangeColor, ChangeMainColor or
 * MaterialChange call made during that write returns early and raises no event.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Reflection;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class MaterialLightDialogAdaptor : DependencyObject
    {
        /// <summary>
        /// Plain field, not a dependency property, so replacing Graphics sends no notice to
        /// bindings.
        /// </summary>
        private UIElement _graphics;
        public UIElement Graphics
        {
            get
            {
                return _graphics;
            }
            set
            {
                _graphics = value;
            }
        }

        #region dependency properties
        public Color AmbientColor
        {
            get { return (Color)GetValue(AmbientColorProperty); }
            set { SetValue(AmbientColorProperty, value); }
        }

        public Color DiffuseColor
        {
            get { return (Color)GetValue(DiffuseColorProperty); }
            set { SetValue(DiffuseColorProperty, value); }
        }

        public Color SpecularColor
        {
            get { return (Color)GetValue(SpecularColorProperty); }
            set { SetValue(SpecularColorProperty, value); }
        }

        /// <summary>
        /// Registered without metadata: the value starts as default(Color), with every channel 0
        /// including alpha, and no callback runs on change, so ColorChanged comes only from the
        /// ChangeColor overloads.
        /// </summary>
        private static DependencyProperty AmbientColorProperty =
            DependencyProperty.Register("AmbientColor", typeof(System.Windows.Media.Color), typeof(MaterialLightDialogAdaptor));

        private static DependencyProperty DiffuseColorProperty =
            DependencyProperty.Register("DiffuseColor", typeof(System.Windows.Media.Color), typeof(MaterialLightDialogAdaptor));
        
        private static DependencyProperty SpecularColorProperty =
            DependencyProperty.Register("SpecularColor", typeof(System.Windows.Media.Color), typeof(MaterialLightDialogAdaptor));
        #endregion

        #region events
        /// <summary>
        /// This nested delegate hides System.EventHandler in this class and its subclasses, so all
        /// four events here and in the derived adaptor use it and take handlers of this type.
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);
        public event EventHandler ColorChanged;
        public event EventHandler MaterialChanged;
        #endregion

        #region object functions
        /// <summary>
        /// Looks up a public property by exact name on the runtime type and silently does nothing
        /// for an unknown name; the property must be a Color or the reflective write throws.
        /// _control is restored to true rather than to its earlier value, which fits the Change
        /// methods because they only reach this point when it is already true.
        /// </summary>
        public void SetColor(string property, Color color)
        {
            _control = false;
            PropertyInfo propertyInfo = this.GetType().GetProperty(property);
            if (propertyInfo != null)
                propertyInfo.SetValue(this, color, null);
            _control = true;
        }

        /// <summary>
        /// Same pattern for float properties; since GetType() gives the runtime type, subclass
        /// names such as Shininess or Cutoff resolve as well.
        /// </summary>
        public void SetFloat(string property, float value)
        {
            _control = false;
            PropertyInfo propertyInfo = this.GetType().GetProperty(property);
            if (propertyInfo != null)
                propertyInfo.SetValue(this, value, null);
            _control = true;
        }

        /// <summary>
        /// Color.FromRgb sets alpha to 255, so the comparison includes alpha: with DiffuseColor at
        /// FromRgb(10, 20, 30), ChangeColor("DiffuseColor", 10, 20, 30) does nothing, while a
        /// current color with alpha 128 and the same channels differs, gets replaced and raises
        /// ColorChanged. An unknown name returns quietly; a property that is not a Color makes the
        /// cast throw.
        /// </summary>
        public void ChangeColor(string property, byte R, byte G, byte B)
        {
            if (false == _control)
                return;
            PropertyInfo propertyInfo = this.GetType().GetProperty(property);
            if (propertyInfo == null)
                return;
            Color currentColor = (Color)propertyInfo.GetValue(this, null);
            Color newColor = Color.FromRgb(R, G, B);
            if (newColor != currentColor)
            {
                SetColor(property, newColor);
                if (ColorChanged != null)
                    ColorChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Like the byte overload but compares the given color as is, alpha included.
        /// </summary>
        public void ChangeColor(string property, Color newColor)
        {
            if (false == _control)
                return;
            PropertyInfo propertyInfo = this.GetType().GetProperty(property);
            if (propertyInfo == null)
                return;
            Color currentColor = (Color)propertyInfo.GetValue(this, null);
            if (newColor != currentColor)
            {
                SetColor(property, newColor);
                if (ColorChanged != null)
                    ColorChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Changes no state; it only forwards MaterialChanged, and stays silent while SetColor or
        /// SetFloat is writing.
        /// </summary>
        public void MaterialChange()
        {
            if (false == _control)
                return;
            if (MaterialChanged != null)
                MaterialChanged(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// True except while SetColor or SetFloat runs; protected so ChangeMainColor in the derived
        /// adaptor checks the same flag.
        /// </summary>
        protected bool _control = true;
    }

    public class MaterialDialogAdaptor : MaterialLightDialogAdaptor
    {
        private string _mainColorLabel;
        public string MainColorLabel
        {
            get
            {
                return _mainColorLabel;
            }
            set
            {
                _mainColorLabel = value;
            }
        }
        
        private System.Collections.ObjectModel.Collection<string> _materialTypes;
        public System.Collections.ObjectModel.Collection<string> MaterialTypes
        {
            get
            {
                return _materialTypes;
            }
            set
            {
                _materialTypes = value;
            }
        }

        #region dependency properties
        public Color MainColor
        {
            get { return (Color)GetValue(MainColorProperty); }
            set { SetValue(MainColorProperty, value); }
        }

        public Color EmissionColor
        {
            get { return (Color)GetValue(EmissionColorProperty); }
            set { SetValue(EmissionColorProperty, value); }
        }

        public int SelectedMaterial
        {
            get { return (int)GetValue(SelectedMaterialProperty); }
            set { SetValue(SelectedMaterialProperty, value); }
        }

        public float Transmission
        {
            get { return (float)GetValue(TransmissionProperty); }
            set { SetValue(TransmissionProperty, value); }
        }

        public float Shininess
        {
            get { return (float)GetValue(ShininessProperty); }
            set { SetValue(ShininessProperty, value); }
        }

        public bool PropertiesBoxEnabled
        {
            get { return (bool)GetValue(PropertiesBoxEnabledProperty); }
            set { SetValue(PropertiesBoxEnabledProperty, value); }
        }

        /// <summary>
        /// These registrations also carry no metadata, so the colors start with all channels 0,
        /// SelectedMaterial and the floats at 0, and PropertiesBoxEnabled false.
        /// </summary>
        private static DependencyProperty MainColorProperty =
            DependencyProperty.Register("MainColor", typeof(System.Windows.Media.Color), typeof(MaterialDialogAdaptor));

        private static DependencyProperty EmissionColorProperty =
            DependencyProperty.Register("EmissionColor", typeof(System.Windows.Media.Color), typeof(MaterialDialogAdaptor));

        private static DependencyProperty SelectedMaterialProperty =
            DependencyProperty.Register("SelectedMaterial", typeof(int), typeof(MaterialDialogAdaptor));

        private static DependencyProperty TransmissionProperty =
            DependencyProperty.Register("Transmission", typeof(float), typeof(MaterialDialogAdaptor));

        private static DependencyProperty ShininessProperty =
            DependencyProperty.Register("Shininess", typeof(float), typeof(MaterialDialogAdaptor));

        private static DependencyProperty PropertiesBoxEnabledProperty =
            DependencyProperty.Register("PropertiesBoxEnabled", typeof(bool), typeof(MaterialDialogAdaptor));
        #endregion

        #region object functions
        public event EventHandler MainColorChanged;
        public event EventHandler MaterialTypeChanged;

        /// <summary>
        /// The first SelectionChange call never raises MaterialTypeChanged and clears this flag
        /// even with no subscriber; from the second call on, the event fires each time a handler is
        /// attached. _control is not consulted, so these calls are not muted during SetColor or
        /// SetFloat.
        /// </summary>
        protected bool _firstSelectionChange = true;
        public void SelectionChange()
        {
            if (MaterialTypeChanged != null && false == _firstSelectionChange)
                MaterialTypeChanged(this, new EventArgs());
            _firstSelectionChange = false;
        }

        /// <summary>
        /// Reads MainColor directly instead of through reflection and raises MainColorChanged, not
        /// ColorChanged; an equal color, alpha included, raises nothing.
        /// </summary>
        public void ChangeMainColor(Color newColor)
        {
            if (false == _control)
                return;
            Color currentColor = MainColor;
            if (newColor != currentColor)
            {
                SetColor("MainColor", newColor);
                if (MainColorChanged != null)
                    MainColorChanged(this, new EventArgs());
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds a scene ambient color, exponent, cutoff and three attenuation values; each starts at
    /// default(Color) or 0.
    /// </summary>
    public class LightDialogAdaptor : MaterialLightDialogAdaptor
    {
        #region dependency properties
        public Color AmbientSceneColor
        {
            get { return (Color)GetValue(AmbientSceneColorProperty); }
            set { SetValue(AmbientSceneColorProperty, value); }
        }

        public float Exponent
        {
            get { return (float)GetValue(ExponentProperty); }
            set { SetValue(ExponentProperty, value); }
        }

        public float Cutoff
        {
            get { return (float)GetValue(CutoffProperty); }
            set { SetValue(CutoffProperty, value); }
        }

        public float ConstAttenuation
        {
            get { return (float)GetValue(ConstAttenuationProperty); }
            set { SetValue(ConstAttenuationProperty, value); }
        }

        public float LinearAttenuation
        {
            get { return (float)GetValue(LinearAttenuationProperty); }
            set { SetValue(LinearAttenuationProperty, value); }
        }

        public float QuadAttenuation
        {
            get { return (float)GetValue(QuadAttenuationProperty); }
            set { SetValue(QuadAttenuationProperty, value); }
        }

        private static DependencyProperty AmbientSceneColorProperty =
            DependencyProperty.Register("AmbientSceneColor", typeof(System.Windows.Media.Color), typeof(LightDialogAdaptor));

        private static DependencyProperty ExponentProperty =
            DependencyProperty.Register("Exponent", typeof(float), typeof(LightDialogAdaptor));

        private static DependencyProperty CutoffProperty =
            DependencyProperty.Register("Cutoff", typeof(float), typeof(LightDialogAdaptor));

        private static DependencyProperty ConstAttenuationProperty =
            DependencyProperty.Register("ConstAttenuation", typeof(float), typeof(LightDialogAdaptor));

        private static DependencyProperty LinearAttenuationProperty =
            DependencyProperty.Register("LinearAttenuation", typeof(float), typeof(LightDialogAdaptor));

        private static DependencyProperty QuadAttenuationProperty =
            DependencyProperty.Register("QuadAttenuation", typeof(float), typeof(LightDialogAdaptor));
        #endregion

        /// <summary>
        /// Plain field with no change notification; this class stores it and does not act on it.
        /// </summary>
        private bool _updateModel;
        public bool UpdateModel
        {
            get
            {
                return _updateModel;
            }
            set
            {
                _updateModel = value;
            }
        }
    }

    /// <summary>
    /// A new SolidColorBrush is built on every conversion. targetType must be exactly Brush, so a
    /// binding whose target property is typed SolidColorBrush or object throws; the value must be a
    /// boxed Color for the unboxing cast to succeed.
    /// </summary>
    public class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(Brush))
                throw new InvalidOperationException("The target must be a Brush!");
            return new SolidColorBrush((Color)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported; any ConvertBack call throws.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
