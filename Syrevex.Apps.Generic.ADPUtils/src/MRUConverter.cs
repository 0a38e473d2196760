/*
 * Shows a stored path by its last segment: everything up to and including the final backslash is
 * cut, so a\b\c.txt gives c.txt, and a path without a backslash is returned whole. Conversion back
 * is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class MRUConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The value must be a non-null string for the LastIndexOf call that follows.
            string path = (string)value;
            int index = path.LastIndexOf("\\");
            if (index > -1)
            {
                path = path.Substring(1 + index);
            }
            return path;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
