/*
 * Enforces single-instance behavior by inspecting processes that share the current process name.
 * Run can first kill same-named processes that have no main window and re-query the list. Then, if
 * only one instance is allowed and another exists, it can bring a main window to the foreground
 * before exiting the current process. The flags must be set before Run is called.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Syrevex.Utilities
{
    public class InstanceManager
    {
        private bool _AllowOnlyOneInstance;
        private bool _ActivateMainWindow;
        private bool _EliminateZombies;
        /// <summary>
        /// Milliseconds to wait for each killed process. The result of the wait is not checked, so
        /// Run carries on once the timeout passes.
        /// </summary>
        private int _Timeout = 1000; // 1 second

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindowNative(string className, string windowName);

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern IntPtr SetForegroundWindowNative(IntPtr hWnd);

        public bool AllowOnlyOneInstance
        {
            get { return _AllowOnlyOneInstance; }
            set { _AllowOnlyOneInstance = value; }
        }

        public bool ActivateMainWindow
        {
            get { return _ActivateMainWindow; }
            set { _ActivateMainWindow = value; }
        }

        public bool EliminateZombies
        {
            get { return _EliminateZombies; }
            set { _EliminateZombies = value; }
        }

        public int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = value; }
        }

        public InstanceManager()
        { }

        public void Run()
        {
            Process Thisproc = Process.GetCurrentProcess();
            Process[] Allprocs = Process.GetProcessesByName(Thisproc.ProcessName);

            // The current process is skipped by Id, so only other windowless instances are killed.
            if (EliminateZombies)
            {
                for (int i = 0; i < Allprocs.Length; i++)
                {
                    if (Allprocs[i].MainWindowHandle == IntPtr.Zero &&
                        Allprocs[i].Id != Thisproc.Id)
                    {
                        //Process has no main window; kill it and wait until it's gone
                        Allprocs[i].Kill();
                        Allprocs[i].WaitForExit(Timeout);
                    }
                }
                // Re-queried so that processes killed above no longer count toward the instance
                // total.
                Allprocs = Process.GetProcessesByName(Thisproc.ProcessName);
            }

            // The list includes this process, so a length above one means another instance is
            // running.
            if (AllowOnlyOneInstance && Allprocs.Length > 1)
            {
                IntPtr MainWindow = IntPtr.Zero;
                // Takes the first process reporting a main window, which may be this process if
                // its own window already exists.
                for (int i = 0; i < Allprocs.Length; i++)
                {
                    if (Allprocs[i].MainWindowHandle != IntPtr.Zero)
                    {
                        MainWindow = Allprocs[i].MainWindowHandle;
                        break;
                    }
                }
                if (ActivateMainWindow)
                {
                    SetForegroundWindowNative(MainWindow);
                }
                // Ends this process with exit code 0 immediately, so no code after Run executes in
                // the duplicate instance.
                Environment.Exit(0);
            }
        }
    }
}
