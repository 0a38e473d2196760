/*
 * Multiplies the bound int level by the numeric converter parameter, e.g. level 3 with parameter
 * "12" gives 36.0; a missing or unparsable parameter leaves the factor 0, so the indent is 0.
 */
using System;
using System.Windows.Data;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public class LevelToIndentConverter : IValueConverter
    {
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            double IndentSize = 0.0;
            if (null != parameter)
                double.TryParse(parameter.ToString(), out IndentSize);
            return (int)o * IndentSize;
        }

        public object ConvertBack(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
