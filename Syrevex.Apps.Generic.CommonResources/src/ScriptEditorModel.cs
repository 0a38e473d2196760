/*
 * Keeps an in-memory list of macros mirrored from MacroSupport and forwards edits to it.
 * updateMacroList creates a fresh MacroSupport and one MacroInfo per macro, numbering them from 1,
 * while the list itself is addressed from 0. Each call that changes macros (copy, move, new,
 * remove, rename, file-system sync) rebuilds the list afterwards so positions stay in step. Labels
 * of the form "N) name" are parsed back to names to find a list position.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Core;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Holds one macro's full file path, its 1-based number as assigned by updateMacroList, and its
    /// interpreter name.
    /// </summary>
    public class MacroInfo
    {
        public MacroInfo(String filename, int index, String interpreter)
        {
            macroPath_ = filename;
            macroIndex_ = index;
            interpreter_ = interpreter;
        }

        /// <summary>
        /// Builds the list label: number 3 and path dir/foo.py give "3) foo". findMacroIndex and
        /// getMacroName parse this form back.
        /// </summary>
        public override String ToString()
        {
			string text = Path.GetFileNameWithoutExtension(macroPath_);
			return "" + macroIndex_ + ") " + text;
        }

        public String getPath()
        {
            return macroPath_;
        }

        public String getName()
        {
            return Path.GetFileNameWithoutExtension(macroPath_);
        }

        public String getInterpreter()
        {
            return interpreter_;
        }

        public String macroPath_;  // full file path
        public int macroIndex_;
        public String interpreter_;
    }


    public class ScriptEditorModel
    {
        public ScriptEditorModel()
        {
            updateMacroList();
        }

        public void updateMacroList()
        {
            // A new MacroSupport and a new list are created on every call, and the previous ones
            // are dropped.
            _macroSupport = new MacroSupport();
            _macroList = new List<MacroInfo>();
            // MacroSupport is queried with numbers 1 through numMacros, and macro x lands at list
            // position x-1.
            for (int x = 1; x <= _macroSupport.numMacros(); x++)
            {
                String filename = _macroSupport.macroFileName(x);
                String interpreter = _macroSupport.getInterpreterName(x);
                _macroList.Add(new MacroInfo(filename, x, interpreter));
            }
        }

        public int numMacros()
        {
            return _macroList.Count;
        }

        /// <summary>
        /// Here index is a 0-based list position, not the 1-based macro number.
        /// </summary>
        public MacroInfo getMacro(int index)
        {
            return _macroList[index];
        }

        public String getInterpreterName(int index)
        {
            // The index goes to MacroSupport unchanged, and updateMacroList addresses MacroSupport
            // from 1, so this numbering differs from getMacro's.
            return _macroSupport.getInterpreterName(index);
        }

        public void restartPythonInterpreter()
        {
            _macroSupport.restartPythonInterpreter();
        }

        /// <summary>
        /// Takes a label such as "2) foo.py", drops everything up to the first space, strips the
        /// extension to get "foo", and returns the 0-based position of the first macro whose label
        /// name matches, or -1. With no space, or a space only at the end, the whole text is used.
        /// </summary>
        public int findMacroIndex(String description)
        {
            String filename = "";

            int endOfIndex = description.IndexOf(" ");
            if (endOfIndex >= 0 && endOfIndex + 1 < description.Length)
            {
                filename = description.Substring(endOfIndex + 1); // filename without index but with path
            }
            else
            {
                filename = description;
            }

            int found = -1;
            for (int iFile = 0; iFile < _macroList.Count; iFile++)
            {
                String macroFilename = getMacroName(_macroList[iFile].ToString());
                if (System.IO.Path.GetFileNameWithoutExtension(filename).Equals(macroFilename))
                {
                    found = iFile;
                    break;
                }
            }

            return found;
        }

        public String macroName(int index)
        {
            return _macroList[index].ToString();
        }

        public String macroFileName(int index)
        {
            return _macroList[index].macroPath_;
        }

        public String macroDirectory()
        {
            return _macroSupport.macroDirectory();
        }

        public String interpreterName(int index)
        {
            return _macroSupport.getInterpreterName(index);
       }


        /// <summary>
        /// Copies a macro, with given full file path, to the macros directory...
        /// </summary>
        /// <param name="fileName"></param>
        public void copyToMacrosDir(String fileName)
        {
            _macroSupport.copyToMacrosDir(fileName);
            updateMacroList();
        }

        public void move(int index1, int index2)
        {
            _macroSupport.move(index1, index2);
            updateMacroList();
        }

        public bool newMacro()
        {
            bool reply = _macroSupport.newMacro();
            if (reply == true)
            {
                updateMacroList();
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool remove(int selectedIndex)
        {
            // A negative selection returns false without calling MacroSupport.
            if (selectedIndex >= 0)
            {
                bool reply = _macroSupport.remove(selectedIndex, true);
                if (reply == true)
                {
                    updateMacroList();
                    return true;
                }
            }

            return false;
        }

        public bool removeAll()
        {
            bool reply = _macroSupport.removeAll();
            if (reply == true)
            {
                updateMacroList();
                return true;
            }
            else
            {
                return false;
            }
        }

        public void rename(int selectedIndex)
        {
            if (selectedIndex >= 0)
            {
                _macroSupport.rename(selectedIndex);
                updateMacroList();
            }
        }

        public void updateMacrosFromFileSystem()
        {
            _macroSupport.updateMacrosFromFileSystem();
            updateMacroList();
        }

        /// <summary>
        /// Turns "4) bar" into "bar" by taking the text after the first space. With no usable
        /// space, as in "bar.py", the extension is stripped instead, which also gives "bar"; only
        /// this fallback strips extensions.
        /// </summary>
        public String getMacroName(String description)
        {
            String filename = "";

            int endOfIndex = description.IndexOf(" ");
            if (endOfIndex >= 0 && endOfIndex + 1 < description.Length)
            {
                filename = description.Substring(endOfIndex + 1);   // filename without index but with path
            }
            else
            {
                filename = System.IO.Path.GetFileNameWithoutExtension(description);
            }
            return filename;
        }

        public void displayMessageToUser(String message)
        {
            _macroSupport.displayMessageToUser(message);
        }

        public bool isRunningScript()
        {
            return _macroSupport.isRunningScript();
        }

        private MacroSupport _macroSupport;
        private List<MacroInfo> _macroList;
    }
}
