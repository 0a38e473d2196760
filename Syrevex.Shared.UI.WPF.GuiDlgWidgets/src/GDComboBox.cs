/*
 * Wraps a labelled combo box in a templated control. The constructor applies the type-keyed style
 * and template at once, so the label and combo box parts exist right away. Applying the template
 * captures those parts and hooks their selection and text events. Those hooks set the events'
 * source to this wrapper, so handlers further up see the wrapper rather than the inner combo box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    [TemplatePart(Name = "PART_Label", Type = typeof(Label))]
    [TemplatePart(Name = "PART_ComboBox", Type = typeof(ComboBoxExt))]
    public class GDComboBox : ContentControl
    {
        private ComboBoxExt _comboBox;
        private Label _label;
        private GDComboBoxMode _mode;

        static GDComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDComboBox), new FrameworkPropertyMetadata(typeof(GDComboBox)));
            // The wrapper itself does not take keyboard focus by default.
            FocusableProperty.OverrideMetadata(typeof(GDComboBox), new FrameworkPropertyMetadata(false));
        }

        public GDComboBox()
        {
            this.Style = this.FindResource(typeof(GDComboBox)) as Style;
            // Applying the template here runs OnApplyTemplate, which fills _comboBox and _label
            // before the lines below use them.
            this.ApplyTemplate();

            _comboBox.SelectionChanged += new SelectionChangedEventHandler(_comboBox_SelectionChanged);
            _comboBox.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(_comboBox_TextChanged));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _label = GetTemplateChild("PART_Label") as Label;

            ComboBoxExt tempComboBox = GetTemplateChild("PART_ComboBox") as ComboBoxExt;

            // Handlers are attached only when the part instance changes, so reapplying a template
            // that yields the same combo box adds no second set of handlers.
            if (tempComboBox != _comboBox)
            {
                _comboBox = tempComboBox;

                if (_comboBox != null)
                {
                    _comboBox.SelectionChanged += new SelectionChangedEventHandler(_comboBox_SelectionChanged);
                    _comboBox.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(_comboBox_TextChanged));
                }
            }
        }
        public ComboBoxExt ComboBox
        {
            get { return _comboBox; }
        }

        public Label LabelObject
        {
            get { return _label; }
        }

        /// <summary>
        /// Reads and writes the content of the template label, so the template must already be
        /// applied.
        /// </summary>
        public object Label
        {
            get
            { return _label.Content; }
            set
            { _label.Content = value; }
        }

        public GDComboBoxMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        private void _comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // change source to this for descendant's event handlers.
            e.Source = this;
        }

        private void _comboBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // change source to this for descendant's event handlers.
            e.Source = this;
        }
    }
}
