using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// IfAEqualsBThenCElseD is restricted to being used by a MultiBinding with 4 bindings (the first value in the array
    /// being tested for equality, the second value a test value, the third a result if the first two are equal, and 
    /// the fourth a result if they are not equal).
    /// </summary>
    class IfAEqualsBThenCElseDConverter : IMultiValueConverter
    {
        /// <summary>
        /// Brushes are compared by colour, because two separate SolidColorBrush instances with the
        /// same colour are not Equals. All other values use object.Equals.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length != 4)
                throw new Exception("IfAEqualsBThenCElseDConverter is restricted to use with a MultiBinding with 4 bindings");

            SolidColorBrush aBrush = values[0] as SolidColorBrush;
            SolidColorBrush bBrush = values[1] as SolidColorBrush;
            if ( (aBrush != null) && (bBrush != null) )
                return aBrush.Color == bBrush.Color ? values[2] : values[3]; // do comparison on colors
            else
                return object.Equals(values[0], values[1]) ? values[2] : values[3]; // do comparison on values
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
