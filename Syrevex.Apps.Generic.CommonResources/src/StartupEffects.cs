using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Syrevex.Shared.UI.WPF.Framework;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Shows the splash image in its own window, then fades the main window in while fading the
    /// splash out.
    /// </summary>
    public class StartupEffects
    {
        /// <summary>
        /// Splash window
        /// </summary>
        private Window _ss; // SplashScreen

        /// <summary>
        /// The static reference keeps this instance alive until the fade finishes, so the timer
        /// handlers can still reach the splash window.
        /// </summary>
        private static StartupEffects _self = null;

        #region Public Interface

        public StartupEffects()
        {
            // Usually effects for start up of an app
            // e.g. a periodic fade in of a splash screen, a fade out of the splash screen
            // feed in a fade in of the normal app (then return refs to the normal app in case it's needed)

            ILayoutService service = Svc<ILayoutService>.Value;

            IMainWindow window = service.MainWindow as IMainWindow;
            if (window != null)
            {
                ISplashScreen splashScreen = Svc<ISplashScreen>.Value;
                if (splashScreen != null)
                {
                    Window mainWind = window as Window;
                    Uri source = splashScreen.ImageResource;
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = source;
                    bitmap.EndInit();
                    System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                    image.Source = bitmap;
                    image.Stretch = Stretch.None;
                    // Owned by the main window so it stays above it.
                    _ss = new Window();
                    _ss.Owner = mainWind;
                    _ss.Content = image;
                    _ss.WindowStyle = WindowStyle.None;
                    // Added to guarantee there are no weird frames
                    _ss.BorderThickness = new Thickness(0.0);

                    _ss.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                    // From an odd quirk of Windows, sometimes your window will not be layered
                    // Say if your desktop switches from say 32 to 16 bit colour
                    _ss.AllowsTransparency = true;
                    // Sizing the window to the bitmap needs its size to be known right after
                    // EndInit, so this relies on the image loading synchronously.
                    _ss.Width = bitmap.Width;
                    _ss.Height = bitmap.Height;

                    _ss.ShowInTaskbar = false;

                    _ss.Show();
                    // The platform splash is closed only after the replacement window is visible,
                    // so no gap appears between them.
                    splashScreen.Close();
                }
                _self = this;
            }
        }

        public FrameworkElement MainControl
        {
            set
            {
                // The fade starts only once the given control has loaded. Setting this more than
                // once starts several timers.
                value.Loaded += new RoutedEventHandler(mainControl_Loaded);
            }
        }

        #endregion Public Interface


        #region Event Handlers

        private void mainControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading
            DispatcherTimer timer = new DispatcherTimer();
            // Set the interval to 100000 ticks = 0.01s
            timer.Interval = new TimeSpan(100000);
            timer.Tick += new System.EventHandler(timer_Tick);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            ILayoutService service = Svc<ILayoutService>.Value;

            Window mainWindow = service.MainWindow;

            if (mainWindow != null)
            {
                // Each tick adds 0.05 to the main window's opacity, snapping to 1 above 0.99.
                // Starting from 0, it takes about 20 ticks. The splash drops by 0.1 per tick, so
                // it is gone after about 10.
                double opacity = mainWindow.Opacity + 0.05;

                mainWindow.Opacity = opacity > 0.99 ? 1.0 : opacity;

                if (_ss != null)
                {
                    opacity = _ss.Opacity;
                    _ss.Opacity = opacity - 0.1;
                }

                if (mainWindow.Opacity > 0.99)
                {
                    // Detaching the owner keeps the hidden splash from being tied to the main
                    // window afterwards. The redraw repaints the 3D view once the window is fully
                    // shown.
                    if (_ss != null)
                    {
                        _ss.Hide();
                        _ss.Owner = null;
                    }
                    DispatcherTimer testTimer = sender as DispatcherTimer;
                    testTimer.Stop();
                    GfxRenderer.Instance().Redraw(true);
                    _self = null; // Isn't needed anymore
                }
            }
        }

        #endregion Event Handling
    }
}
