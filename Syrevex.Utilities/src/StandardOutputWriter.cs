/*
 * Writes text and sets colours through the system console, and serves as the default writer behind
 * StandardConsole.
 */
using System;
using System.IO;

namespace Syrevex.Utilities
{
    public class StandardOutputWriter : IConsoleWriter
    {
        public void SetBackgroundColor(ConsoleColor Color)
        {
            // The colour setters go through System.Console directly, while the writes go to the
            // raw output stream and bypass Console.Out.
            System.Console.BackgroundColor = Color;
        }

        public void SetForegroundColor(ConsoleColor Color)
        {
            System.Console.ForegroundColor = Color;
        }

        public void ResetColors()
        {
            System.Console.ResetColor();
        }

        public void Write(string Value)
        {
            // Each call opens the standard output stream, wraps it, and disposes the writer, which
            // flushes the text and closes that stream; the next call opens a fresh one.
            using (StreamWriter Writer = new StreamWriter(System.Console.OpenStandardOutput()))
            {
                Writer.Write(Value);
            }
        }

        public void WriteLine(string Value)
        {
            using (StreamWriter Writer = new StreamWriter(System.Console.OpenStandardOutput()))
            {
                Writer.WriteLine(Value);
            }
        }

        public void WriteLine()
        {
            using (StreamWriter Writer = new StreamWriter(System.Console.OpenStandardOutput()))
            {
                Writer.WriteLine();
            }
        }
    }
}
