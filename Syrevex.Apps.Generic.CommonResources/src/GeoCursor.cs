/*
 * Turns the Source string into a cursor: newCursor returns a WPF cursor and newWinFormCursor
 * returns a Windows Forms one. Both use the same rule. A Source with a file extension is loaded as
 * a cursor file, and one without is matched case-sensitively against a fixed set of stock cursor
 * names. A load failure or an unmatched name gives null rather than an exception. A null Source
 * has no extension and matches no case, so it also gives null.
 */
using System;
using System.IO;
using System.Windows.Input;
using System.Runtime.InteropServices;

using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class GeoCursor
    {
        private string source_;
        public string Source
        {
            get { return source_; }
            set { this.source_ = value; }
        }

        public Cursor newCursor()
        {
            Cursor cursor = null;

            // Path.HasExtension decides the branch, so "Arrow" is a stock cursor and "grab.cur" is
            // a file. The file branch always returns here, even on failure.
            if (Path.HasExtension(source_))
            {
                try
                {
                    string path = source_;
                    if (!Path.IsPathRooted(path))
                    {
                        // Relative paths are resolved against the directory that
                        // DirectoryFinder.findDir returns for "exe". For example,
                        // "cursors\grab.cur" becomes that directory's full name joined with
                        // "cursors\grab.cur".
                        DirectoryInfo di = DirectoryFinder.findDir("exe");
                        string exeDir = di.FullName;
                        path = Path.Combine(exeDir, source_);
                    }
                    // The WPF Cursor constructor reads the .cur or .ani file. Any exception from
                    // here or from path resolution is swallowed by the empty catch, which leaves
                    // cursor null.
                    cursor = new Cursor(path);
                }
                catch { }

                return cursor;
            }

            // Names map to the WPF Cursors member of the same name, except that "HandCursor" maps
            // to Hand and "WaitCursor" to Wait. An unlisted name leaves cursor null.
            switch (source_)
            {
                case "AppStarting":
                    cursor = Cursors.AppStarting;
                    break;
                case "ArrowCD":
                    cursor = Cursors.ArrowCD;
                    break;
                case "Arrow":
                    cursor = Cursors.Arrow;
                    break;
                case "Cross":
                    cursor = Cursors.Cross;
                    break;
                case "HandCursor":
                    cursor = Cursors.Hand;
                    break;
                case "Help":
                    cursor = Cursors.Help;
                    break;
                case "IBeam":
                    cursor = Cursors.IBeam;
                    break;
                case "No":
                    cursor = Cursors.No;
                    break;
                case "None":
                    cursor = Cursors.None;
                    break;
                case "Pen":
                    cursor = Cursors.Pen;
                    break;
                case "ScrollSE":
                    cursor = Cursors.ScrollSE;
                    break;
                case "ScrollWE":
                    cursor = Cursors.ScrollWE;
                    break;
                case "SizeAll":
                    cursor = Cursors.SizeAll;
                    break;
                case "SizeNESW":
                    cursor = Cursors.SizeNESW;
                    break;
                case "SizeNS":
                    cursor = Cursors.SizeNS;
                    break;
                case "SizeNWSE":
                    cursor = Cursors.SizeNWSE;
                    break;
                case "SizeWE":
                    cursor = Cursors.SizeWE;
                    break;
                case "UpArrow":
                    cursor = Cursors.UpArrow;
                    break;
                case "WaitCursor":
                    cursor = Cursors.Wait;
                    break;
            }

            return cursor;
        }

        /// <summary>
        /// Mirrors newCursor for Windows Forms, but loads files through the native
        /// LoadCursorFromFile handle instead of a managed constructor.
        /// </summary>
        public System.Windows.Forms.Cursor newWinFormCursor()
        {
            System.Windows.Forms.Cursor cursor = null;

            if (Path.HasExtension(source_))
            {
                try
                {
                    string path = source_;
                    if (!Path.IsPathRooted(path))
                    {
                        DirectoryInfo di = DirectoryFinder.findDir("exe");
                        string exeDir = di.FullName;
                        path = Path.Combine(exeDir, source_);
                    }

                    try
                    {
                      // LoadCursorFromFile returns a zero handle when it cannot load the file. An
                      // ArgumentException gets one more load attempt, and anything thrown after
                      // that reaches the outer catch, so the method returns null.
                      IntPtr handle = LoadCursorFromFile(path);
                      cursor = new System.Windows.Forms.Cursor(handle);
                    }
                    catch (ArgumentException)
                    {
                      IntPtr handle = LoadCursorFromFile( path );
	                    cursor = new System.Windows.Forms.Cursor(handle);
                    }
                }
                catch { }

                return cursor;
            }

            // Some names have no exact Windows Forms match: "ArrowCD" falls back to Arrow and
            // "ScrollSE" to PanSE. "None", "Pen" and "ScrollWE" have no case here and give null.
            switch (source_)
            {
                case "AppStarting":
                    cursor = System.Windows.Forms.Cursors.AppStarting;
                    break;
                case "ArrowCD":
                    cursor = System.Windows.Forms.Cursors.Arrow;
                    break;
                case "Arrow":
                    cursor = System.Windows.Forms.Cursors.Arrow;
                    break;
                case "Cross":
                    cursor = System.Windows.Forms.Cursors.Cross;
                    break;
                case "HandCursor":
                    cursor = System.Windows.Forms.Cursors.Hand;
                    break;
                case "Help":
                    cursor = System.Windows.Forms.Cursors.Help;
                    break;
                case "IBeam":
                    cursor = System.Windows.Forms.Cursors.IBeam;
                    break;
                case "No":
                    cursor = System.Windows.Forms.Cursors.No;
                    break;
                case "ScrollSE":
                    cursor = System.Windows.Forms.Cursors.PanSE;
                    break;
                case "SizeAll":
                    cursor = System.Windows.Forms.Cursors.SizeAll;
                    break;
                case "SizeNESW":
                    cursor = System.Windows.Forms.Cursors.SizeNESW;
                    break;
                case "SizeNS":
                    cursor = System.Windows.Forms.Cursors.SizeNS;
                    break;
                case "SizeNWSE":
                    cursor = System.Windows.Forms.Cursors.SizeNWSE;
                    break;
                case "SizeWE":
                    cursor = System.Windows.Forms.Cursors.SizeWE;
                    break;
                case "UpArrow":
                    cursor = System.Windows.Forms.Cursors.UpArrow;
                    break;
                case "WaitCursor":
                    cursor = System.Windows.Forms.Cursors.WaitCursor;
                    break;
            }

            return cursor;
        }

        /// <summary>
        /// A Win32 user32 function that loads a .cur or .ani file and returns its cursor handle. It
        /// is public static, so other code can call it directly.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr LoadCursorFromFile(string fileName);
    }
}
