/*
 * Keeps one static IConsoleWriter in Writer, which the static constructor sets to a
 * StandardOutputWriter before first use, and offers static color and write methods with
 * console-style signatures.
 */
using System;

namespace Syrevex.Utilities
{
    public class DebugConsole
    {
        public static IConsoleWriter Writer
        {
            get;
            set;
        }

        /// <summary>
        /// Runs once per application domain, so a Writer assigned later stays in place.
        /// </summary>
        static DebugConsole()
        {
            Writer = new StandardOutputWriter();
        }

        public static void SetBackgroundColor(ConsoleColor Color)
        {
        }

        public static void SetForegroundColor(ConsoleColor Color)
        {
        }

        public static void ResetColors()
        {
        }

        public static void Write(string Value)
        {
        }

        public static void WriteLine(string Value)
        {
        }

        public static void WriteLine()
        {
        }
    }
}
