/*
 * Wraps typed macro arguments behind IMacroArg so a WPF multi-binding converter can turn them into
 * a plain object array. MacroArgT stores one value and GetValue returns it boxed, letting
 * MacroArgListConverter unwrap arguments without knowing their type.
 */
using System;
using System.Windows.Data;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class MacroArgT<T> : IMacroArg
    {
        private T _value;
        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public object GetValue()
        {

            return _value;
        }
    }
    public class IntArg : MacroArgT<int> { }
    public class FloatArg : MacroArgT<float> { }
    public class DoubleArg : MacroArgT<double> { }
    public class CStringArg : MacroArgT<string> { }
    public class StringArg : MacroArgT<string> { }


    public class MacroArgListConverter : IMultiValueConverter
    {
        public object Convert(object[] values,
          Type targetType,
          object parameter,
          System.Globalization.CultureInfo culture)
        {
            // The result keeps the length and order of values, one unwrapped argument per bound
            // input.
            object[] valueArray = new object[values.Length];
            int i = 0;
            foreach (object val in values)
            {
                IMacroArg argVal = values[i] as IMacroArg;
                valueArray[i] = argVal.GetValue();
                i++;
            }
            return valueArray;
        }

        public object[] ConvertBack(object value,
           Type[] targetTypes,
           object parameter,
           System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
