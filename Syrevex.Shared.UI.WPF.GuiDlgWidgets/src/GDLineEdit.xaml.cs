using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Interaction logic for GDLineEdit.xaml
    /// Line edit with an optional UpDown control.
    /// Provides validation on text box.
    /// Enters changes on textbox when focus is lost.
    /// </summary>
    public partial class GDLineEdit : UserControl
    {
        #region Internal Data
         
        /// <summary>
        /// This field holds the validated text in the textbox and
        /// is restored when the text will not validate.
        /// </summary>
        private string _validatedText;

        /// <summary>
        /// Set only by the first TextChanged, which seeds _validatedText and _previousLine from
        /// whatever text the box starts with.
        /// </summary>
        private bool _first = true;
        private MultiBinding _theMultiBinding;
        private int _errorCount = 0;
        private bool _useLostFocus = false;
        private ValidatorTypes _validatorType;
        private bool _textChangedEnabled = true;
        private ToolTip _tt = null;
        private IToolTipHelper _tipHelper = null;
        private int _prevDecimals = 0;
        private bool _processValidationErrors = true;
        /// <summary>
        /// Last text reported through LineTextChanged; RaiseLineTextChanged fires only when the
        /// current text differs from this, so repeated commits of the same text raise nothing.
        /// </summary>
        private string _previousLine = System.String.Empty;
        /// <summary>
        /// Set just before RaiseLineTextChanged so LineTextChanged handlers can read
        /// ReasonForValueChange; Return resets it to Unknown afterwards, other paths leave it set.
        /// </summary>
        private ValueChangeReason _valueChangeReason;

        private bool _debugPrint = false;
        #endregion // Internal Data

        #region Constructor
        public GDLineEdit()
        {
            this.InitializeComponent();

            // Registered with handledEventsToo so Return and the arrow keys are still seen after
            // the TextBox has marked the key event handled.
            _textBox.AddHandler(KeyDownEvent, new RoutedEventHandler(_textBox_KeyDown), true);
            //can handle this differently if we wish.
            _textBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(_textBox_LostKeyboardFocus);

            // need this event for updating source.
            _textBox.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(_textBox_GotKeyboardFocus);
            // could handle events to do more global validation

            _textBox.AddHandler(Validation.ErrorEvent, new RoutedEventHandler(_textBox_ValidationError));
            // Click bubbles up from the repeat buttons inside the arrows control, so one handler
            // covers both up and down.
            _arrows.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(_arrows_ButtonClick));
            ToolTipOpening += new ToolTipEventHandler(GDLineEdit_ToolTipOpening);
            _textBox.MouseWheel += new MouseWheelEventHandler(_textBox_MouseWheel);
        }

        #endregion // Constructor

        #region Properties

        public IDisplayValueCalculator DisplayValueCalculator
        {
            set { _arrows.DisplayValueCalculator = value; }
        }

        public TextBox TextBox
        {
            get { return _textBox; }
        }

        /// <summary>
        /// This function sets the text and value without changing the state of
        /// the widget. This does not call any widget controller code when called.
        /// </summary>
        public void SetNoValidate(string newText, double val)
        {
            TextBox.Text = newText;
            _arrows.Value = val;

            // update validated text here because Text may change by other bindings.
            _validatedText = newText;
        }

        /// <summary>
        /// This property gives access to the range widget.
        /// </summary>
        public System.Windows.Controls.Primitives.RangeBase Range
        {
            get
            {
                return _arrows;
            }
        }

        /// <summary>
        /// This event indicates that a validation error occurred in the line edit.
        /// It does not translate the controls validation error to this widget set.
        /// So to get the most benefit the actual controls have to be bound to them
        /// so that WPF sets them appropriately.  This can occur when a user changes
        /// the line edit inappropriately and then tabs away.
        /// This event is not called when the validation is triggered in code.
        /// You only get this event if SetDoubleValueFromCode was not called.
        /// </summary>
        public event RoutedEventHandler ValidationError;

        /// <summary>
        /// This can be used to get access to the binding.
        /// </summary>
        public MultiBinding TheBinding
        {
            get
            {
                // Built once and cached; ClearBinding drops the cache so the next read builds a
                // fresh one.
                if (_theMultiBinding == null)
                {
                    _theMultiBinding = new MultiBinding();
                    // Without this the TextBox never raises Validation.ErrorEvent, and _errorCount
                    // and ValidationError stay idle.
                    _theMultiBinding.NotifyOnValidationError = true;

                    Binding binding1 = new Binding();
                    // Resolved by name in this control's namescope, so the arrows element must
                    // keep the x:Name "_arrows".
                    binding1.ElementName = "_arrows";
                    binding1.Path = new PropertyPath("Value");
                    binding1.Mode = BindingMode.TwoWay;

                    Binding binding2 = new Binding();

                    // this property is not the slider property ... it is the slider widget property.
                    binding2.Source = this;
                    binding2.Path = new PropertyPath("Precision");
                    binding2.Mode = BindingMode.OneWay;

                    _theMultiBinding.Bindings.Add(binding1);
                    // Order matters to the converter: index 0 is the numeric Value, index 1 is the
                    // Precision.
                    _theMultiBinding.Bindings.Add(binding2);
                }
                return _theMultiBinding;
            }
        }

        /// <summary>
        /// This property indicates that there are validation errors in the binding.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return _errorCount > 0;
            }
        }

        /// <summary>
        /// This property indicates if the this widget is data bound or not.
        /// Values set by binding will not be set directly by this set of
        /// widgets.
        /// </summary>
        public bool UseBinding
        {
            get
            {
                return BindingOperations.IsDataBound(_textBox, TextBox.TextProperty);
            }
            set
            {
                if (value)
                {
                    Binding b = BindingOperations.GetBinding(_textBox, TextBox.TextProperty);
                    // An existing binding is left as is, so a binding set by the caller is never
                    // replaced.
                    if (b != null)
                        return;
                    _textBox.SetBinding(TextBox.TextProperty, TheBinding);
                }
                else
                {
                    BindingOperations.ClearBinding(_textBox, TextBox.TextProperty);
                }
            }
        }

        public bool UnitsEnabled
        {
            get
            {
                return _validatorType == ValidatorTypes.FloatWithUnitsValidator;
            }
        }

        /// <summary>
        /// This property indicates if the value is committed
        /// when focus is lost on the textbox.
        /// </summary>
        public bool UseLostFocus
        {
            get { return _useLostFocus; }
            set { _useLostFocus = value; }
        }

        /// <summary>
        /// This property indicates if the text box change event should
        /// be processed. It may be disabled in order to prevent updating
        /// of the textbox while we are editing the text.
        /// </summary>
        public bool TextChangedEnabled
        {
            get
            {
                return _textChangedEnabled;
            }
            set
            {
                _textChangedEnabled = value;
            }
        }

        public ValidatorTypes ValidatorType
        {
            get { return _validatorType; }
            set { _validatorType = value; }
        }

        /// <summary>
        /// This function installs a tip helper that is
        /// called when the tooltip is opened so the application
        /// can change the ToolTip.
        /// </summary>
        public IToolTipHelper TipHelper
        {
            set
            {
                // Read-only boxes get no tooltip; set IsReadOnly before assigning the helper or
                // the helper is ignored.
                if (_textBox.IsReadOnly)
                    return;
                _tt = new ToolTip();
                ToolTip = _tt;
                _tipHelper = value;
            }
        }

        /// <summary>
        /// This function is the tool tip opening event. The _tipHelper
        /// calls the application and request the tooltip for this given widget.
        /// </summary>
        private void GDLineEdit_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            if (_tipHelper == null || _tt == null)
                return;

            string tip = _tipHelper.ToolTip;
            _tt.Content = tip; 
        }

        /// <summary>
        /// This property sets the previous number of decimals to use
        /// when incrementing or decrementing the current value.
        /// </summary>
        public int PrevDecimals
        {
            get { return _prevDecimals; }
            set { _prevDecimals = value; }
        }

        /// <summary>
        /// This property is used to indicate the precision of the text results.
        /// </summary>
        public int Precision
        {
            get { return (int)GetValue(PrecisionProperty); }
            set { SetValue(PrecisionProperty, value); }
        }

        #endregion // Properties

        /// <summary>
        /// This function allows the calling code to set a value and
        /// not invoke the ValidationError event. If a validation error occurred
        /// the widget returns to the validated text and value.
        /// </summary>
        /// <param name="val">The value to set.</param>
        public void SetDoubleValueFromCode(double val)
        {
            _processValidationErrors = false;
            // The Value write and UpdateTarget must both run while the flag is off so their
            // validation errors are not counted or raised.
            Range.Value = val;
            UpdateTarget();
            // Not restored in a finally block, so if UpdateTarget throws, validation errors stay
            // suppressed.
            _processValidationErrors = true;
        }

        /// <summary>
        /// This is an implementation detail.
        /// The validator asks this property if it should
        /// process validation errors.
        /// </summary>
        public bool ProcessValidationErrors
        {
            get { return _processValidationErrors; }
        }

        /// <summary>
        /// This function allows the binding class to be reset
        /// so that the caller can swap out the validators on
        /// a linedit. This should not be called by widget code
        /// unless the widget testing infrastructure is failing.
        /// </summary>
        public void ClearBinding()
        {
            _theMultiBinding = null;
        }

        /// <summary>
        /// This event is thrown when a user hits the return key
        /// Can be used for OK/Accept.
        /// This event followed by an LineTextChanged event. That is that
        /// when return is processed by the dialog both this event and the
        /// text change event are processed ... in the order shown.
        /// </summary>
        public event RoutedEventHandler ReturnPressed
        {
            add { AddHandler(ReturnPressedEvent, value); }
            remove { RemoveHandler(ReturnPressedEvent, value); }
        }

        /// <summary>
        /// This event is thrown whenever the length of the text in the text
        /// box is valid or invalid according to the length validator. Default
        /// for data is valid.
        /// </summary>
        public event LengthValidEventHandler LengthValid
        {
            add { AddHandler(LengthValidEvent, value); }
            remove { RemoveHandler(LengthValidEvent, value); }
        }

        /// <summary>
        /// This event is similar to the text changed event ... but
        /// we can control when it is thrown. We do not need this widget
        /// to be tied to the ComponentEditors pretty much only to throw
        /// this event. 
        /// This event is followed by the ReturnPressed event, and more than
        /// one event may be thrown. If this event occurs then the code in 
        /// the calling dialog can expect to need to data from the line edit.
        /// These events are thrown when leaving the textbox or hitting return
        /// or when the arrow keys are selected.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<string> LineTextChanged
        {
            add { AddHandler(LineTextChangedEvent, value); }
            remove { RemoveHandler(LineTextChangedEvent, value); }
        }

        /// <summary>
        /// Dependency property to specify precision for conversion of
        /// value to text string.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty =
                DependencyProperty.Register("Precision", typeof(int), typeof(GDLineEdit), new UIPropertyMetadata(1));

        /// <summary>
        /// This event when hitting return in the text box.
        /// </summary>
        public static readonly RoutedEvent ReturnPressedEvent = EventManager.RegisterRoutedEvent(
            "ReturnPressed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GDLineEdit));

        /// <summary>
        /// This event when the length validity changes
        /// </summary>
        public static readonly RoutedEvent LengthValidEvent = EventManager.RegisterRoutedEvent(
           "LengthValid", RoutingStrategy.Bubble, typeof(LengthValidEventHandler), typeof(GDLineEdit));

        /// <summary>
        /// This event is fired when the text changes.
        /// </summary>
        public static readonly RoutedEvent LineTextChangedEvent = EventManager.RegisterRoutedEvent(
            "LineTextChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<string>), typeof(GDLineEdit));

        #region Event Handlers
        void _arrows_ButtonClick(object sender, RoutedEventArgs e)
        {
            if (_debugPrint)
                System.Diagnostics.Debug.WriteLine("LineEdit Arrow Click " + _textBox.Name);

            _valueChangeReason = ValueChangeReason.ArrowChange;
            // This call look for difference in text 
            RaiseLineTextChanged();
        }

        /// <summary>
        /// This event handler is here just to refresh the validation text.
        /// This event occurs when a user is typing into the textBox
        /// and the text is valid. So given this valid text we save it
        /// because if the user types illegal text we want to be able to
        /// restore the last valid text.
        /// </summary>
        private void _textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_first)
            {
                _first = false;

                // this is needed because it is sometimes not set in the validation event
                // until well later and we cannot then update it.
                _validatedText = _textBox.Text;
                _previousLine = _textBox.Text;
            }

            if (_debugPrint)
                System.Diagnostics.Debug.WriteLine("LineEdit TextChanged");

            // This boolean may actually be redundant.
            if (!_textChangedEnabled)
            {
                e.Handled = true;
            }
        }

        private void InvokeElement(FrameworkElement e)
        {
            AutomationPeer automPeer = UIElementAutomationPeer.CreatePeerForElement(e);
            IInvokeProvider invokeProv = automPeer.GetPattern(
                    System.Windows.Automation.Peers.PatternInterface.Invoke)
                    as IInvokeProvider;
            try
            {
                // invokeProv is cast with as; if the peer has no Invoke pattern it is null and
                // this throws NullReferenceException. A disabled button is ignored.
                invokeProv.Invoke();
            }
            catch ( ElementNotEnabledException )
            {}
        }

        private void _textBox_KeyDown(object sender, RoutedEventArgs e)
        {
            KeyEventArgs k = e as KeyEventArgs;
            // KeyEventArgs is not null-checked; this handler assumes it is only attached to
            // KeyDownEvent.
            if (k.Key == Key.Return)
            {
                if (_debugPrint)
                    System.Diagnostics.Debug.WriteLine("LineEdit Return Pressed " + _textBox.Name);

                _valueChangeReason = ValueChangeReason.ReturnPressed;
                // The binding source must be pushed before ReturnPressed so handlers see the
                // committed value.
                UpdateSource();
                RoutedEventArgs r = new RoutedEventArgs(ReturnPressedEvent, this);
                this.RaiseEvent(r);

                // force this text changed event after the ReturnPressed event
                RaiseLineTextChanged();
                // Reset so a following LostFocus is reported as LostFocus, not ReturnPressed.
                _valueChangeReason = ValueChangeReason.Unknown;
                e.Handled = true;
            }
            else if (k.Key == Key.Up)
            {
                if (_arrows.Visibility == Visibility.Visible)
                {
                    RepeatButton b = _arrows.UpArrow;
                    if (b != null)
                    {
                        InvokeElement(b);
                        e.Handled = true;
                    }
                }
            }
            else if (k.Key == Key.Down)
            {
                if (_arrows.Visibility == Visibility.Visible)
                {
                    RepeatButton b = _arrows.DownArrow;
                    if (b != null)
                    {
                        InvokeElement(b);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// This function is currently used to select all text when a triple click
        /// occurs in the control.
        /// </summary>
        private void _textBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 3)
            {
                _textBox.SelectAll();
                e.Handled = true;
            }
        }

        /// <summary>
        /// This function is invoked when the text box is losing
        /// focus. It is here where the widget fires off the 
        /// TextChanged event.
        /// </summary>
        private void _textBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (_debugPrint)
                System.Diagnostics.Debug.WriteLine("LineEdit lost " + _textBox.Name);

            // this hack just to be sure there is only one event thrown
            // I wanted to avoid using RaiseLineTextchanged twice.
            if (ReasonForValueChange != ValueChangeReason.ReturnPressed)
            {
                _valueChangeReason = ValueChangeReason.LostFocus;
            }

            if (_useLostFocus)
            {
                RaiseLineTextChanged();
            }
        }

        /// <summary>
        /// This function computes the decimal delta depending on the location
        /// of the caret or text box cursor relative to the decimal place.
        /// </summary>
        /// <returns>False if there is no decimal part, or the caret is not in
        /// the number string. Otherwise true.</returns>
        private bool ComputeChange(int caretIndex, int decimalIndex, int length, ref double delta)
        {
            // The caret index counts from the start of the text and length is the length of the
            // number, units excluded. For "123" with the caret at 1, p = 3-1-1 = 1, giving a delta of 10.
            if (decimalIndex == -1 && caretIndex > -1)
            {
                // no decimals but caret is in region then use the precision.
                int p = length - caretIndex -1;
                if (p < 0)
                    p = 0;
                delta = Math.Pow(10.0, p);
                return true;
            }
            else if (caretIndex > -1 && decimalIndex > -1)
            {
                // there are decimals and the caret is in the region and on the left
                // of the decimal.
                int f = decimalIndex - caretIndex;

                // the caret is to the left of the decimal point but no digits to delete between.
                // since the numbers to the right have more significance.
                if (f >= 0)
                    f--;
                // if there are no digits between the
                // caret and the decimal pt then this is true.
                // if it is the left most digit then we are okay.
                delta = Math.Pow(10.0, f);

                // Caps how fine the step can be. With Precision 2, a caret past the last shown
                // digit still steps by 0.01.
                double smallest = Math.Pow(10.0, -Precision);
                if (delta < smallest)
                {
                    delta = smallest;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function increments the current value in various ways depending
        /// on the caret location.
        /// </summary>
        private void _textBox_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (_textBox.IsReadOnly)
                return;

            int cursor = _textBox.CaretIndex;
            string str = _textBox.Text;
            int strLength = str.Length;

            // Stays 0 when the text is empty, so the caret fix-up below compares against position
            // 0.
            int decimalIndex = 0;

            if (strLength > 0)
            {
                // The units may change their length because gmp numbers
                // do not have units in them. This function erases the units
                // from the string only to find out where the decimal part is.
                int unitsPos = str.IndexOf(' ');
                if (unitsPos >= 0)
                {
                    // the caret is int he units position then do nothing.
                    if (cursor > unitsPos)
                        return;

                    // fake out since the wheel mouse will update
                    // the other part of the string later.
                    // this lets us continue to find the decimal.
                    str = str.Substring(0, str.IndexOf(' '));
                    
                  
                }
                decimalIndex = str.IndexOf('.');

                // compute small change depending on the location of the cursor
                double delta = 0;
                if (ComputeChange(cursor, decimalIndex, str.Length, ref delta))
                {
                    _arrows.SmallChange = delta;
                }

                // compute the decimals depending on the location of the cursor
                if (cursor > -1 && decimalIndex > -1 && unitsPos > -1)
                {
                    // This is the count of digits between the point and the units. For "1.250 mm":
                    // 4-1-1 = 3, then capped by Precision.
                    int precision = unitsPos - decimalIndex - 1;
                    
                    // use the whichever is smaller; the maximum dec places
                    // or the number of dec places given the length of the string.
                    precision = Math.Min(precision, this.Precision);
                    PrevDecimals = (precision > 0) ? precision : 0;
                }
            }

            // the following code invokes the RepeatButton commands
            // so it sets off the standard arrows for the linedit.
            int wheel = e.Delta;

            // wheel positive
            if (wheel > 0)
            {
                // The command target is _arrows, so the step comes from the SmallChange set above.
                if (ComponentCommands.MoveUp.CanExecute(this, _arrows))
                {
                    ComponentCommands.MoveUp.Execute(this, _arrows);
                }
            }
            // wheel negative
            else if (wheel < 0)
            {
                if (ComponentCommands.MoveDown.CanExecute(this, _arrows))
                {
                    ComponentCommands.MoveDown.Execute(this, _arrows);
                }
            }

            _valueChangeReason = ValueChangeReason.WheelChange;
            // This call look for difference in text 
            // this will update the text with the wheel change
            RaiseLineTextChanged();
            
            // recompute position of caret.
            if (decimalIndex  > -1)
            {
                int newDec = _textBox.Text.IndexOf('.');
                if (newDec > -1)
                {
                    // Shifts the caret by however far the decimal point moved, so it stays on the
                    // same digit when the integer part gains or loses digits, for example 9.9 to
                    // 10.0.
                    cursor += (newDec - decimalIndex);
                }
            }

            // this gets messed up is the text caret is left at
            // a -1 index temporarily.
            if (cursor < 0)
                cursor = 0;

            _textBox.CaretIndex = cursor;
            e.Handled = true;
        }

        /// <summary>
        /// This function gets called when a validation error is added or removed.
        /// It keeps count of the errors and raises the ValidationError event.
        /// </summary>
        private void _textBox_ValidationError(object sender, RoutedEventArgs e)
        {
            ValidationErrorEventArgs ve = e as ValidationErrorEventArgs;

            // Added errors are skipped here, so errors added during SetDoubleValueFromCode are
            // never counted; removals are still counted.
            if (_processValidationErrors == false && ve.Action == ValidationErrorEventAction.Added)
                return;

            switch (ve.Action)
            {
                case ValidationErrorEventAction.Added:
                    if (_debugPrint)
                        System.Diagnostics.Debug.WriteLine("LineEdit Error occurred");

                    _errorCount++;
                    if (ValidationError != null)
                        ValidationError(this, e);
                    break;
                case ValidationErrorEventAction.Removed:
                    if (_debugPrint)
                        System.Diagnostics.Debug.WriteLine("LineEdit Error Cleared");

                    _errorCount--;
                    // Clamped because a Removed can arrive for an error whose Added was skipped
                    // while processing was off.
                    if (_errorCount < 0)
                        _errorCount = 0;
                    break;
            }
        }

        /// <summary>
        /// This function is notified when the text box gets the keyboard focus.
        /// </summary>
        private void _textBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (_debugPrint)
                System.Diagnostics.Debug.WriteLine("LineEdit GOT FOCUS");
        }

        /// <summary>
        /// This function updates the source if the text has been validated
        /// and will update the source value.
        /// </summary>
        public void UpdateSource()
        {
            if (UseBinding)
            {
                // this updates the source with the text and arrow value
                MultiBindingExpression b = BindingOperations.GetMultiBindingExpression(_textBox, TextBox.TextProperty);
                // Only valid while UseBinding is true; the returned expression is assumed to be a
                // MultiBindingExpression.
                b.UpdateSource();
            }
        }

        /// <summary>
        /// This function updates the source if the text has been validated
        /// and will update the source value but expects no validation errors.
        /// </summary>
        public void UpdateSourceValidation()
        {
            if (UseBinding)
            {
                // set the text change reason to validated because we know
                // the validation should happen.
                _valueChangeReason = ValueChangeReason.ValidatorChange;

                // this updates the source with the text and arrow value
                // validation must already have occurred for this to work.
                MultiBindingExpression b = BindingOperations.GetMultiBindingExpression(_textBox, TextBox.TextProperty);
                b.UpdateSource();
            }
        }

        /// <summary>
        /// This function updates the textbox value with the current value
        /// from the range.
        /// </summary>
        public void UpdateTarget()
        {
            // Skipped for FloatValidator and LengthValidator. Then neither _validatedText nor the
            // text is refreshed from the source.
            if (UseBinding && _validatorType != ValidatorTypes.FloatValidator
                && _validatorType != ValidatorTypes.LengthValidator)
            {
            // this copies the data from the source to the text box.
                _validatedText = _textBox.Text;
                MultiBindingExpression b = BindingOperations.GetMultiBindingExpression(_textBox, TextBox.TextProperty);
                b.UpdateTarget();
            }
        }

        #endregion // Event Handlers

        internal void RaiseLineTextChanged()
        {
            // find the delta ... if different then fire off event.

            string currLine = _textBox.Text;
            
            if (_validatorType == ValidatorTypes.LengthValidator)
            {
                // Maximum of the arrows range acts as the maximum text length here; the 0.5 rounds
                // a double such as 9.9999 up to 10.
                int length = (int)(_arrows.Maximum + 0.5); // epsilon hack
                if (length >= 0 && currLine.Length > length)
                {
                    // Only the reported value is truncated; the TextBox text itself stays as
                    // typed.
                    currLine = currLine.Substring(0, length);
                }
            }

            // compare the previous line to the current line.
            if (currLine != _previousLine)
            {
                RoutedPropertyChangedEventArgs<String> args =
                    new RoutedPropertyChangedEventArgs<String>(_previousLine, currLine,
                    LineTextChangedEvent);

                RaiseEvent(args);

                // Updated only after handlers run, so a handler that triggers another raise still
                // compares against the old line.
                _previousLine = currLine;
            }
        }

        /// <summary>
        /// This function restores the last validated text to the textbox.
        /// </summary>
        public void RestorePreviousText()
        {
            _textBox.Text = _validatedText;
        }

        /// <summary>
        /// This property holds the reason that the text changed event
        /// was fired off.
        /// </summary>
        public ValueChangeReason ReasonForValueChange
        {
            get { return _valueChangeReason; }
        }

    }  // end of GDLineEdit class
}  // end of namespace
