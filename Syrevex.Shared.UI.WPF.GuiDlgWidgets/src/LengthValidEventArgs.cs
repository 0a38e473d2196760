using System.Windows;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// This class holds on the validity of the current text
    /// regarding its length.
    /// </summary>
    public class LengthValidEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// This field holds the state of the validatiy.
        /// </summary>
        private bool _isValid;

        #region Constructor
        /// <summary>
        /// This is the object that holds on the validity of the
        /// lengthvalidator.
        /// </summary>
        /// <param name="routedEvent">The routed event being raised.</param>
        /// <param name="isValid">True if the string is within the limits.</param>
        public LengthValidEventArgs(RoutedEvent routedEvent, bool isValid)
            : base(routedEvent)
        {
            // Carries only validity; the event itself says nothing about the length limit.
            _isValid = isValid;
        }
        #endregion // Constructor

        #region Properties
        /// <summary>
        /// This property indicates if the text is within the length constraints.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }
        #endregion // Properties
    }
}
