/*
 * Keeps the main window's position, size and maximized flag in persistent data store items under
 * WpfDimensions. save writes them from the window and restore applies them at startup, and each
 * first calls init so the items exist with defaults. A window stored as maximized is first placed
 * over the work area of its screen, and onFirstRendered maximizes it after the first render. It
 * then arms resetSize to put back the stored normal size on the next state change. The static
 * fields carry that size and the pending handlers between these calls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using Syrevex.Shared.Core;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Interop.Services;
using Microsoft.Win32;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class MainWindowState
    {
        /// <summary>
        /// Set only when init creates the items; if they already exist it stays false, and init
        /// repeats the validity check on each call.
        /// </summary>
        private static bool _init;
        private static int _oldWidth;
        private static int _oldHeight;
        private static System.EventHandler maximizeEvent;
        private static System.EventHandler onRendered;

        public static void init()
        {
            if (!_init)
            {
                // The X item stands for the whole group: if it exists, none of the five items are
                // created.
                if (!DataStoreItem.valid("WpfDimensions/X"))
                {
                    DataStore ds = new DataStore();

                    ds.CreateDir("WpfDimensions");
                    // Set a default size, and center the window
                    IntItem.CreateItem("WpfDimensions/X", -1, int.MinValue + 1, int.MaxValue, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);
                    IntItem.CreateItem("WpfDimensions/Y", -1, int.MinValue + 1, int.MaxValue, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);
                    IntItem.CreateItem("WpfDimensions/Width", 1280, -1, int.MaxValue, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);
                    IntItem.CreateItem("WpfDimensions/Height", 1024, -1, int.MaxValue, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);
                    IntItem.CreateItem("WpfDimensions/Maximized", 0, 0, 1, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);

                    ds.Visit("WpfDimensions");

                    _init = true;
                }
            }
        }

        public static void restore()
        {
            if (!_init)
            {
                init();
            }

            Window mainWindow = Syrevex.Shared.Core.ComponentServices.Svc<ILayoutService>.Value.MainWindow;

            IntItem ix = new IntItem("WpfDimensions/X");
            IntItem iy = new IntItem("WpfDimensions/Y");
            IntItem iwidth = new IntItem("WpfDimensions/Width");
            IntItem iheight = new IntItem("WpfDimensions/Height");
            IntItem imaximized = new IntItem("WpfDimensions/Maximized");

            if(imaximized.Value == 1)
            { // if maximized, we actually can't restore to maximized state until fully initialized
              // use an event to resize before maximizing.
              // find the current screen of the position before maximized
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine;
                regkey = regkey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\FontDPI");
                int dpi = 96;
                      if (regkey != null && regkey.GetValue("LogPixels") != null)
                {
                    dpi = (int)regkey.GetValue("LogPixels");
                }
                double scaleFactor = dpi / 96.0;
                // Stored X and Y are in WPF units and screen work areas are in pixels, so the
                // point is scaled by LogPixels/96 and moved inward before the screen test. At 120
                // dpi the factor is 1.25 and the shift is (int)(8 * 1.25) + 1 = 11.
                int inwardShift = ((int)(8*scaleFactor))+1;
                
                    foreach (var screen in Screen.AllScreens)
                {
                        int winLeft = (int) (ix.Value*scaleFactor+inwardShift);
                        int winTop = (int) (iy.Value*scaleFactor+inwardShift);
                    System.Drawing.Rectangle r = screen.WorkingArea;
                    // If no work area contains the point, the window keeps its current bounds;
                    // screens are tested in order, so a later match would override an earlier one.
                    if (r.Contains(winLeft, winTop))
                    {
                        mainWindow.Left = r.Left/scaleFactor;
                        mainWindow.Top = r.Top/scaleFactor;
                        mainWindow.Width = r.Width/scaleFactor;
                        mainWindow.Height = r.Height/scaleFactor;
                    }
                }

                // The normal size is held here because the window's Width and Height now hold the
                // work-area size; resetSize applies these values later.
                _oldWidth = iwidth.Value;
                _oldHeight = iheight.Value;
                onRendered = new System.EventHandler(onFirstRendered);
                mainWindow.ContentRendered += onRendered;
            } 
            else
                {
                if (ix.Value == -1 && iy.Value == -1)
                {
                    mainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                    // Make sure we don't exceed the screen resolution
                    System.Windows.Rect screenRect = System.Windows.SystemParameters.WorkArea;
                    // Clamping also writes the smaller size back to the stored items.
                    iwidth.Value = Math.Min(iwidth.Value, (int)screenRect.Width);
                    iheight.Value = Math.Min(iheight.Value, (int)screenRect.Height);
                }
                else
                {
                    mainWindow.Left = ix.Value;
                    mainWindow.Top = iy.Value;
                }
                mainWindow.Width = iwidth.Value;
                mainWindow.Height = iheight.Value;
            }
        }
        /// <summary>
        /// Runs once: it detaches itself from ContentRendered after setting the state and hands
        /// over to resetSize.
        /// </summary>
        public static void onFirstRendered(object Sender, EventArgs args)
        {
            Window mainWindow = Syrevex.Shared.Core.ComponentServices.Svc<ILayoutService>.Value.MainWindow;
            IntItem imaximized = new IntItem("WpfDimensions/Maximized");
            mainWindow.WindowState = imaximized.Value == 1 ? WindowState.Maximized : WindowState.Normal;
            maximizeEvent = new System.EventHandler(resetSize);
            mainWindow.StateChanged += maximizeEvent;
            mainWindow.ContentRendered -= onRendered;

        }
        /// <summary>
        /// Runs on the first StateChanged after the deferred maximize. It applies the held normal
        /// size and detaches itself, and clearing maximizeEvent tells save that RestoreBounds is
        /// meaningful again.
        /// </summary>
        public static void resetSize(object sender,EventArgs args)
        {
            Window mainWindow = Syrevex.Shared.Core.ComponentServices.Svc<ILayoutService>.Value.MainWindow;
            mainWindow.Width = _oldWidth;
            mainWindow.Height = _oldHeight;
            mainWindow.StateChanged -= maximizeEvent;
            maximizeEvent = null;
        }

        public static void save()
        {
            if (!_init)
            {
                init();
            }

            Window mainWindow = Syrevex.Shared.Core.ComponentServices.Svc<ILayoutService>.Value.MainWindow;
            // Nothing is written while the window is minimized, so the last non-minimized values
            // stay stored.
            if (mainWindow.WindowState == WindowState.Minimized)
            {
                return;
            }

            IntItem ix = new IntItem("WpfDimensions/X");
            IntItem iy = new IntItem("WpfDimensions/Y");
            IntItem iwidth = new IntItem("WpfDimensions/Width");
            IntItem iheight = new IntItem("WpfDimensions/Height");
            IntItem imaximized = new IntItem("WpfDimensions/Maximized");

            bool maximized = mainWindow.WindowState == WindowState.Maximized;
            System.Windows.Rect bounds = maximized ? mainWindow.RestoreBounds : new System.Windows.Rect(mainWindow.Left, mainWindow.Top, mainWindow.ActualWidth, mainWindow.ActualHeight);
            // While the window is still maximized from restore, the stored normal bounds stay valid.
            if (!bounds.IsEmpty && !(maximized && maximizeEvent != null))
            {
                ix.Value = (int)bounds.Left;
                iy.Value = (int)bounds.Top;
                // The width and height are truncated to whole units to fit the integer
                // settings.
                iwidth.Value = (int)bounds.Width;
                iheight.Value = (int)bounds.Height;
            }
            // The maximized flag is written in every non-minimized case, even when the bounds are
            // kept.
            imaximized.Value = maximized ? 1 : 0;
        }
    }
}
