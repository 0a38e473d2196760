/*
 * Turns motion events from a 3D controller device into six navigation values and hands them to the
 * input-device service through the application dispatcher. Init reads data-store items for the
 * enable flag, navigation mode, sensitivities, reverse flags, zoom direction and dead zone, and
 * tracks whether the main window is active. When the enable item is 1, the device wrapper is
 * created on the main window's handle and its motion event is subscribed. WndProc then forwards
 * each window message to that wrapper, which raises MotionEvent. MotionEvent fills the shared
 * _accum list and queues OnUpdategfx, which passes the list to SetOrientation and, if present,
 * mirrors the values into a monitor window.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Core.ComponentServices;
using System.Collections.Generic;
using Message = System.Windows.Forms.Message;

namespace Syrevex.Apps.Generic.CommonResources
{

    public class SpaceBallService : ISpaceBallService, IWindowMessagehandler
    {
        private IntItem _spaceballActive;
        private Window _window;
        /// <summary>
        /// Indices 0 to 2 hold translation and 3 to 5 hold rotation. The same list instance is
        /// reused for every event, so a queued OnUpdategfx reads whatever the list holds when it
        /// runs.
        /// </summary>
        private List<float> _accum = new List<float>();
        private delegate void UpdateGfx(List<float> accum);
        /// <summary>
        /// True only while the enable item is 1; Stop also clears it, and only a later change of
        /// the enable item to 1 sets it again.
        /// </summary>
        private bool _running = false;
        /// <summary>
        /// Kept in step with the window's Activated and Deactivated events, so device motion is
        /// ignored while the main window is not active.
        /// </summary>
        private bool _windowActivated = false;

        /// <summary>
        /// Navigation mode value for which all device motion is ignored.
        /// </summary>
        private const int WalkThruMode = 3;

        private IntItem _navigationMode;

        private FloatItem _rotSens;
        private IntItem _rotReverse;
        private FloatItem _transSens;
        private IntItem _transReverse;
        private FloatItem _zoomSens;
        private IntItem _zoomReverse;
        private FloatItem _deadZone;

        private SpaceBallMonitor _sbm;

        private SbMouse _spaceBall;
        private ITDInputDeviceService _inputService;
        private IGfxFocusIdentifier _focusService;

        private Message _message;
        private IntItem _zoomDirection;

        public void Init(Window window)
        {
            _spaceballActive = new IntItem("Hardware/Controllers/Spaceball/Enable");
            _navigationMode = new IntItem("Navigation/Mode");
            _spaceballActive.OnValueChanged += new IntDelegate(_spaceballActive_OnValueChanged);
            _window = window;
            // Applies the current enable value at once, so the device is opened at startup if it
            // is already enabled. _sbm is still null at this point, which is why the monitor is
            // shown separately below.
            _spaceballActive_OnValueChanged("Hardware/Controllers/Spaceball/Enable", _spaceballActive.Value);
            // The monitor window is created whenever the variable exists at all, whatever its
            // value.
            string monitorString = Environment.GetEnvironmentVariable("GEO_SPACEBALL_MONITOR");
            if (monitorString != null)
            {
                _sbm = new SpaceBallMonitor();
                if (_spaceballActive.Value == 1)
                {
                    _sbm.Show();
                }
            }

            _transSens = new FloatItem("Hardware/Controllers/Spaceball/Translation Sensitivity");
            _transReverse = new IntItem("Hardware/Controllers/Spaceball/Reverse Translation");

            _rotSens = new FloatItem("Hardware/Controllers/Spaceball/Rotation Sensitivity");
            _rotReverse = new IntItem("Hardware/Controllers/Spaceball/Reverse Rotation");

            _zoomSens = new FloatItem("Hardware/Controllers/Spaceball/Zoom Sensitivity");
            _zoomReverse = new IntItem("Hardware/Controllers/Spaceball/Reverse Zoom");

            _zoomDirection = new IntItem("Hardware/Controllers/Spaceball/ZoomDirection");
            _deadZone = new FloatItem("Hardware/Controllers/Spaceball/Dead Zone");

            _inputService = Svc<ITDInputDeviceService>.Value;
            _focusService = Svc<IGfxFocusIdentifier>.Value;
            // Pre-sizes the list to six zeros so MotionEvent can assign by index.
            for (int i = 0; i < 6; i++)
                _accum.Add(0.0f);
            _window.Activated += new System.EventHandler(_window_Activated);
            _window.Deactivated += new System.EventHandler(_window_Deactivated);
            // Seeds the flag with the current state, since the two events only report later
            // changes.
            _windowActivated = _window.IsActive;
        }

        void _window_Deactivated(object sender, EventArgs e)
        {
            _windowActivated = false;
        }

        void _window_Activated(object sender, EventArgs e)
        {
            _windowActivated = true;
        }

        /// <summary>
        /// Only clears the running flag; the device stays subscribed and keeps raising events,
        /// which are then ignored.
        /// </summary>
        public void Stop()
        {
            _running = false;
        }

        void MotionEvent(object sender, SbMouse.MotionEventArgs e)
        {
            if (_running && _windowActivated && !BusyState.isBusy() &&
                _navigationMode.Value != WalkThruMode)
            {
                // Resets every slot, so an axis below the dead zone sends zero rather than its
                // previous value.
                for (int i = 0; i < 6; i++)
                    _accum[i] = 0.0f;
                double maxSpaceballValue = 1600.0;
                // The threshold is compared with the squared magnitude. For example, a dead zone
                // of 0.5 gives 0.25 * 1600 = 400, so (12,12,12) with 432 passes and (10,10,10)
                // with 300 is dropped; a dead zone of 0 lets every vector through.
                double deadZone = _deadZone.Value * _deadZone.Value * maxSpaceballValue;
                if (e.TranslationVector != null)
                {
                    double mag = e.TranslationVector.X *
                        e.TranslationVector.X +
                        e.TranslationVector.Y *
                        e.TranslationVector.Y +
                        e.TranslationVector.Z *
                        e.TranslationVector.Z;
                    if (mag >= deadZone)
                    {
                        // Raw translation is divided by 100, and the divisor is negated when
                        // reverse translation is set; for example, X = 200 becomes 2 before the
                        // sensitivity scaling.
                        float transSpaceballSpeed = 100.0f;
                        if (_transReverse.Value == 1)
                        {
                            transSpaceballSpeed = -transSpaceballSpeed;
                        }
                        // Device Z is negated into slot 1, and device Y goes to slot 2.
                        _accum[0] = e.TranslationVector.X / transSpaceballSpeed;
                        _accum[1] = -e.TranslationVector.Z / transSpaceballSpeed;
                        _accum[2] = e.TranslationVector.Y / transSpaceballSpeed;
                        // With zoom direction 0, slot 2 takes old slot 1 and slot 1 takes negated
                        // old slot 2. For example, device (0,50,30) gives slot 1 = -0.3 and slot 2
                        // = 0.5, which become -0.5 and -0.3.
                        if (_zoomDirection.Value == 0)
                        {
                            float temp = _accum[2];
                            _accum[2] = _accum[1];
                            _accum[1] = -temp;
                        }
                        float zoomSign = 1.0f;
                        if (_zoomReverse.Value == 1)
                        {
                            zoomSign = -1.0f;
                        }
                        // Slots 0 and 1 use four times the translation sensitivity, and slot 2
                        // uses zoom sensitivity and sign. Slot 2 also carries the sign from the
                        // reversed divisor, so with both reverse translation and reverse zoom set,
                        // the two negations cancel on that slot.
                        _accum[0] *= 4.0f * (float)_transSens.Value;
                        _accum[1] *= 4.0f * (float)_transSens.Value;
                        _accum[2] *= zoomSign * (float)_zoomSens.Value;
                    }
                }
                if (e.RotationVector != null)
                {
                    // Rotation is divided by 20000, negated on reverse, and multiplied by rotation
                    // sensitivity. It uses the same dead-zone threshold as translation and the
                    // same zoom-direction swap, here on slots 4 and 5.
                    float rotorSpaceballSpeed = 20000.0f;
                    if (_rotReverse.Value == 1)
                    {
                        rotorSpaceballSpeed = -rotorSpaceballSpeed;
                    }
                    double mag = e.RotationVector.X *
                        e.RotationVector.X +
                        e.RotationVector.Y *
                        e.RotationVector.Y +
                        e.RotationVector.Z *
                        e.RotationVector.Z;
                    if (mag >= deadZone)
                    {
                        _accum[3] = e.RotationVector.X / rotorSpaceballSpeed * (float)_rotSens.Value;
                        _accum[4] = -e.RotationVector.Z / rotorSpaceballSpeed * (float)_rotSens.Value;
                        _accum[5] = e.RotationVector.Y / rotorSpaceballSpeed * (float)_rotSens.Value;
                        if (_zoomDirection.Value == 0)
                        {
                            float temp = _accum[5];
                            _accum[5] = _accum[4];
                            _accum[4] = -temp;
                        }
                    }
                }
                // Sent even when both vectors are null or below the dead zone, so the all-zero
                // list stops motion.
                Application.Current.Dispatcher.BeginInvoke(new UpdateGfx(OnUpdategfx), new object[] { _accum });
            }
        }
        /// <summary>
        /// Passes the six values to the input service first, then writes them into the monitor's
        /// text boxes when the monitor exists.
        /// </summary>
        void OnUpdategfx(List<float> accum)
        {
            _inputService.SetOrientation(accum);

            if (_sbm != null)
            {
                _sbm._tX.Text = accum[0].ToString();
                _sbm._tY.Text = accum[1].ToString();
                _sbm._tZ.Text = accum[2].ToString();
                _sbm._rX.Text = accum[3].ToString();
                _sbm._rY.Text = accum[4].ToString();
                _sbm._rZ.Text = accum[5].ToString();
            }
        }

        /// <summary>
        /// Any value other than 1 disables. The device wrapper is created and subscribed only on
        /// the first enable; later toggles only flip the running flag and show or hide the monitor.
        /// </summary>
        private void _spaceballActive_OnValueChanged(string @ref, int val)
        {
            if (val == 1)
            {
                if (_spaceBall == null)
                {
                    // The wrapper is bound to the main window's handle, whose messages reach it
                    // through WndProc.
                    WindowInteropHelper helper = new WindowInteropHelper(_window);
                    HwndSource hwndSource = HwndSource.FromHwnd(helper.Handle);
                    _spaceBall = new SbMouse(hwndSource.Handle);
                    int status = _spaceBall.EnumerateDevices();
                    _spaceBall.MotionEvent += new SbMouse.MotionEventHandler(MotionEvent);
                }
                if (_sbm != null)
                {
                    _sbm.Show();
                }
                _running = true;
            }
            else
            {
                _running = false;

                if (_sbm != null)
                {
                    _sbm.Hide();
                }
            }
        }

        /// <summary>
        /// Copies each raw message into the reused _message field for the wrapper. It always
        /// returns zero and never sets handled, so other handlers still see the message.
        /// </summary>
        public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (_spaceBall != null)
            {
                _message.HWnd = hwnd;
                _message.Msg = msg;
                _message.LParam = lParam;
                _message.WParam = wParam;
                _spaceBall.ProcessMessage(_message);
            }

            return IntPtr.Zero;
        }


    }
}
