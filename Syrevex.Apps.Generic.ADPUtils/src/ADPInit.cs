using System.Collections;
using System.Collections.Generic;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using System.Windows.Forms.Integration;
using Syrevex.Shared.Core.ComponentServices;
using System.Windows;
using Syrevex.Shared.Interop.Embedded;
using System.Windows.Forms;
using Syrevex.Shared.UI.WPF.UIElements;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Starts the GeoApp and hosts the graphics view inside WPF.
    /// </summary>
    public class ADPInit
    {
        public GeoApp GeoApp
        {
            get { return _geoApp; }
        }

        /// <summary>
        /// Initialize interop
        /// </summary>
        public UIElement Init(byte[] clcBinary, IDictionary<string, string> regValues)
        {
            //hook the exit event
            System.Windows.Application.Current.Exit += new ExitEventHandler(Current_Exit);

            //get the gfx layout
            IGfxLayoutService layout = Svc<IGfxLayoutService>.Value;
            // The registry values are set before init, then the graphics layout service is cast to
            // MainGfx to start updates.
            _geoApp = new GeoApp();
            _geoApp.SetRegValues(regValues);
            _geoApp.init(clcBinary, "");

            // The layout service must be a MainGfx, which is also a Windows Forms Control, or
            // this cast fails.
            MainGfx winForm = (MainGfx)layout;
            winForm.startUpdates();

            var winFormHost = new FastWindowsFormsHost();
            // Interval is 20, meaning about 50 updates per second if it is in milliseconds.
            winFormHost.Interval = 20;
            winFormHost.Child = winForm;
            winFormHost.SnapsToDevicePixels = true;

            var evntProcSvc = Svc<IEventProcessingService>.Value;

            return winFormHost;
        }

        /// <summary>
        /// Shuts down the GeoApp when the WPF application exits.
        /// </summary>
        private void Current_Exit(object sender, ExitEventArgs e)
        {
            // kill the main application
            _geoApp.shutdown();
        }

        private GeoApp _geoApp;
    }
}
