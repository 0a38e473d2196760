/*
 * Delays the arrange of a hosted Windows Forms control until layout settles. After the first
 * render, each ArrangeOverride call saves the size and restarts a Windows Forms timer, and the
 * tick runs the base arrange once with the latest saved size. Before that, arrange goes straight
 * to the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Forms.Integration;
using System.Windows.Forms;


namespace Syrevex.Shared.UI.WPF.UIElements
{
    public class FastWindowsFormsHost : System.Windows.Forms.Integration.WindowsFormsHost
    {
        private System.Windows.Forms.Timer _timer;
        private System.Windows.Size _lastArrangeSize;
        /// <summary>
        /// Set by OnRender; until then arranges are not delayed.
        /// </summary>
        private bool _everShown;

        private bool _debugOutput;
        private int _interval;

        public bool DebugOutput
        {
            get { return _debugOutput; }
            set { _debugOutput = value; }
        }

        /// <summary>
        /// Milliseconds of quiet before the delayed arrange; it is read at each restart, so a
        /// change affects the next arrange, not a timer already running.
        /// </summary>
        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public FastWindowsFormsHost() : base()
        {
            _interval = 100;

            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = _interval;
            _timer.Tick += new EventHandler(_timer_Tick);

            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnLoaded);
            SizeChanged += new SizeChangedEventHandler(FastWindowsFormsHost_SizeChanged);
        }

        void FastWindowsFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        void OnUnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Stopping here makes the timer fire once per burst instead of repeating.
            _timer.Stop();

            base.ArrangeOverride(_lastArrangeSize);
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            if (!_everShown)
            {
                return base.ArrangeOverride(finalSize);
            }

            _lastArrangeSize = finalSize;

            // With Interval 100 and arranges at 0, 30 and 60 ms, each restart pushes the tick
            // back, so the base arrange runs once near 160 ms with the 60 ms size.
            if (_timer.Enabled) 
            {
                _timer.Stop();
            }

            _timer.Interval = _interval;
            _timer.Start();

            // Reports the requested size at once while the real arrange waits for the timer.
            return finalSize;
        }

        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            System.Windows.Size result = base.MeasureOverride(constraint);

            return result;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            _everShown = true;

            base.OnRender(drawingContext);
        }
    }
}
