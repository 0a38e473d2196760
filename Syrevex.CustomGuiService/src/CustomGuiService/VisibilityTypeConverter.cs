/*
 * Maps bool to Visibility for bindings and back, and passes other target types through unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Converts a bool to Visible or Collapsed for a Visibility target, and back.
    /// </summary>
    public class VisibilityTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // False gives Collapsed rather than Hidden, so the element takes no layout space.
            if (targetType == typeof(Visibility))
                return (bool)value ? Visibility.Visible : Visibility.Collapsed;
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both Hidden and Collapsed give false.
            if (targetType == typeof(bool))
                return (Visibility)value == Visibility.Visible;
            return value;
        }
    }
}
