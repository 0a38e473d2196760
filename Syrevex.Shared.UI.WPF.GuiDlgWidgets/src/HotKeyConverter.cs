using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Shows a mouse action's two hot keys (HotKey1, HotKey2) as one text; empty ones are left out.
    /// </summary>
    public class HotKeyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Join(", ", values.OfType<string>().Where(s => s.Length > 0));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
