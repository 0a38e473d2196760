using System.Text.RegularExpressions;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Translated text from the native core's translation table.
    /// </summary>
    public static class I18n
    {
        /// <summary>
        /// Translates format, then puts args in place of its %1..%n placeholders: ("About %1",
        /// "X") gives "About X". A placeholder with no argument stays as it is.
        /// </summary>
        public static string Value(string format, params object[] args)
        {
            string text = NativeI18n.Translate(format);
            if (text == null || args == null || args.Length == 0)
            {
                return text;
            }
            return Regex.Replace(text, "%([0-9]+)", m =>
            {
                int index = int.Parse(m.Groups[1].Value);
                return index >= 1 && index <= args.Length ? string.Concat(args[index - 1]) : m.Value;
            });
        }
    }
}
