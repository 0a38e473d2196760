/*
 * Inverts a bool or nullable bool for binding: true gives Collapsed and false gives Visible, so
 * the hidden element gives up its layout space. Anything else, including null, counts as true and
 * collapses.
 */
#region Using directives

using System;
using System.Windows.Data;
using System.Globalization;

using System.Windows;

#endregion

namespace Syrevex.Apps.Generic.CommonResources
{
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {                                       
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = true;

            if (value is bool)
            {
                visible = (bool)value;
            }
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                visible = nullable.HasValue ? nullable.Value : true;
            }

            return visible ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way, and converting back throws.
            throw new NotSupportedException();
        }
    }
}
