/*
 * Static console facade that forwards every call to a swappable IConsoleWriter, so output can be
 * redirected by assigning Writer; the static constructor installs a StandardOutputWriter.
 */
using System;

namespace Syrevex.Utilities
{
    public class StandardConsole
    {
        /// <summary>
        /// Assigning null makes every later call throw NullReferenceException.
        /// </summary>
        public static IConsoleWriter Writer
        {
            get;
            set;
        }

        static StandardConsole()
        {
            // Runs once before the class is first used, so a writer assigned afterwards replaces
            // this default.
            StandardConsole.Writer = new StandardOutputWriter();
        }

        public static void SetBackgroundColor(ConsoleColor Color)
        {
            StandardConsole.Writer.SetBackgroundColor(Color);
        }

        public static void SetForegroundColor(ConsoleColor Color)
        {
            StandardConsole.Writer.SetForegroundColor(Color);
        }

        public static void ResetColors()
        {
            StandardConsole.Writer.ResetColors();
        }

        public static void Write(string Value)
        {
            StandardConsole.Writer.Write(Value);
        }

        public static void WriteLine(string Value)
        {
            StandardConsole.Writer.WriteLine(Value);
        }

        public static void WriteLine()
        {
            StandardConsole.Writer.WriteLine();
        }
    }
}
