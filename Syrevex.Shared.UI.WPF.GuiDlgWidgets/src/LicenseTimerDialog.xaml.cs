/*
 * Shows a countdown dialog with an attempt counter, ticking once per second from 30. ShowIt
 * parents it to the main window and restarts the timer. Tick counts down and closes the window
 * once the count passes zero. OnClosing turns every close into a hide, so ShowIt or NewAttempt can
 * reuse the same instance.
 */
using Syrevex.Shared.Interop.Embedded;
using System;
using System.Windows;
using System.Windows.Controls;


namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Interaction logic for LicenseTimerDialog.xaml
    /// </summary>
    public partial class LicenseTimerDialog : WpfExtDialog
    {
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so Tick can update the text blocks directly.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer;
        private int attempt = 1;
        private int countdown = 30;
        /// <summary>
        /// Set by ShowIt and cleared by OnClosing; HideIt uses it to skip closing a window that is
        /// already hidden.
        /// </summary>
        private bool shown = false;

        public LicenseTimerDialog()
        {
            InitializeComponent();
            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 1);
            timer.Tick += new EventHandler(Tick);
            CountdownText.Text = countdown.ToString();
            CountdownAttemptText.Text = "Attempt #" + attempt.ToString();
        }

        public void ShowIt()
        {
            Owner = Application.Current.MainWindow;
            // Stopping before starting restarts the interval, so the first tick comes a full
            // second after showing.
            timer.Stop();
            timer.Start();
            shown = true;
            Show();
        }

        public void HideIt()
        {
            if (shown)
                Close();
        }

        public void ResetClock()
        {
            countdown = 30;
        }

        public void ResetAttempts()
        {
            attempt = 1;
            CountdownAttemptText.Text = "Attempt #" + attempt.ToString();
            ResetClock();
        }

        public void NewAttempt()
        {
            attempt = attempt + 1;
            ResetClock();
            CountdownAttemptText.Text = "Attempt #" + attempt.ToString();
            Show();
        }

        private void Tick(object sender, EventArgs args)
        {
            countdown = countdown - 1;
            // The window closes on the tick after reaching 0: from 30, the 31st tick sets it to -1
            // and closes.
            if (countdown < 0)
            {
                timer.Stop();
                Close();
            }
            CountdownText.Text = countdown.ToString();
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps the window alive, so later Show calls work on the same instance.
            e.Cancel = true;
            Hide();
            shown = false;
        }
    }
}
