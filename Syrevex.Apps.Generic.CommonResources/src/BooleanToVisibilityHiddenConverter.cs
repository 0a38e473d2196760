/*
 * Turns a bool or nullable bool binding value into Visible when true and Hidden otherwise, so the
 * element keeps its layout space. Null, a nullable without a value and any non-boolean value all
 * give Hidden.
 */
#region Using directives

using System;
using System.Windows.Data;
using System.Globalization;

using System.Windows;

#endregion

namespace Syrevex.Apps.Generic.CommonResources
{
    public class BooleanToVisibilityHiddenConverter : IValueConverter
    {                                       
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = false;

            if (value is bool)
            {
                visible = (bool)value;
            }
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                visible = nullable.HasValue ? nullable.Value : false;
            }

            return visible ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way, and converting back throws.
            throw new NotSupportedException();
        }
    }
}
