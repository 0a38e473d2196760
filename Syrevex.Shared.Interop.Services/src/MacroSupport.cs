/*
 * Wraps the native macro list with 1-based indices. Each method that takes an index subtracts one
 * before calling the native side, so index 1 is the first file. Counts and names are fetched
 * through NativeMacros.Files() on every call, and nothing is cached here.
 */
using System.Collections.Generic;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// The native core's macros (script files). Macro indices start at 1.
    /// </summary>
    public class MacroSupport
    {
        public int numMacros()
        {
            return NativeMacros.Files().Count;
        }

        public string macroFileName(int index)
        {
            // Index 1 maps to element 0, so 0 or a value above numMacros() falls outside the list.
            return NativeMacros.Files()[index - 1];
        }

        public string getInterpreterName(int index)
        {
            // The interpreter is looked up by file name, so the index goes through macroFileName
            // and follows its 1-based rule.
            return NativeMacros.Interpreter(macroFileName(index));
        }

        public void restartPythonInterpreter()
        {
            NativeMacros.RestartInterpreter();
        }

        public string macroDirectory()
        {
            return NativeMacros.Directory;
        }

        public void copyToMacrosDir(string file)
        {
            NativeMacros.CopyIn(file);
        }

        public void move(int from, int to)
        {
            // Both positions are 1-based like the other indices, so move(1, 3) asks the native
            // side to move element 0 to position 2.
            NativeMacros.Move(from - 1, to - 1);
        }

        public bool newMacro()
        {
            return NativeMacros.New();
        }

        /// <summary>
        /// The stand-in core asks no confirmation, so confirm is not used.
        /// </summary>
        public bool remove(int index, bool confirm)
        {
            return NativeMacros.Remove(index - 1);
        }

        public bool removeAll()
        {
            return NativeMacros.RemoveAll();
        }

        public void rename(int index)
        {
            NativeMacros.Rename(index - 1);
        }

        public void updateMacrosFromFileSystem()
        {
            NativeMacros.Files();
        }

        public void displayMessageToUser(string message)
        {
            NativeMacros.Message(message);
        }

        public bool isRunningScript()
        {
            return NativeMacros.IsRunningScript();
        }

        public IEnumerable<string> getHints(string interpreter, string symbol)
        {
            return NativeMacros.Hints(interpreter, symbol);
        }

        public string getDocs(string interpreter, string dottedSymbol)
        {
            return NativeMacros.Docs(interpreter, dottedSymbol);
        }
    }
}
