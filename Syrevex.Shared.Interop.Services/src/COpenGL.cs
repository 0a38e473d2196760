/*
 * A WinForms control that hosts native OpenGL drawing. OnPaint calls render() after the base
 * paint, and background erasing is suppressed, so the surface is left wholly to that call. Frames
 * are presented through GLStuff, which owns the window's device context and a per-control render
 * context. The control keeps the held Ctrl/Shift/Alt keys as a bit mask, refreshed on focus and
 * key events. Teardown goes from Dispose to Release, which tears down GLStuff and the handle only
 * once; the render context shared by all controls sits in a static that only OnShutDown deletes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Syrevex.Shared.Core;
using Syrevex.Shared.Interop.Services.DataStore;
using ComponentServices = Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.Interop.Services
{
    public partial class COpenGL : UserControl, IDisposable, IFocusable
    {
        private GLStuff gl_;
        private unsafe IGfxCanvasMvi* canvas_;
        private bool active_;
        private int x_;
        private int y_;
        /// <summary>
        /// Bit mask built by computeModifier: 1 for Shift, 2 for Control, 4 for Alt.
        /// </summary>
        private int modifier_;
        private unsafe IGfxRenderer* rend_;
        /// <summary>
        /// Set by Release so that its teardown runs at most once.
        /// </summary>
        private bool disposed_;
        private bool recursion_;
        private IntItem busyItem_;
        private IntItem resetViewPortItem_;
        private bool resetViewPortOnRedraw_;
        private CStringItem cursorItem_;
        private string lastCursor_;
        private unsafe IGfxForeignViewMgrHelper* helper_;
        private GfxMouseEventService eventSvc_;
        private unsafe IGfxViewMgr* vm_;
        private unsafe IEventService* eventService_;

        public static event onViewUpdate ViewUpdated;

        /// <summary>
        /// The event is static, so each subscriber hears updates raised for every control. The
        /// handler is copied to a local so that an unsubscribe between the null check and the call
        /// cannot leave a null delegate.
        /// </summary>
        protected static void raise_ViewUpdated(object value0)
        {
            onViewUpdate handler = ViewUpdated;
            if (handler != null)
            {
                handler(value0);
            }
        }

        public void AttachToParent(Control parent)
        {
            parent.Controls.Add(this);
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Left empty so the background is never erased before OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Converts the mouse point to screen coordinates, then into the parent's client space, and
        /// flips it against this control's height so that Y counts up from the bottom edge. With
        /// Height 400 and a parent Y of 100, the result is 300.
        /// </summary>
        public int mainY(MouseEventArgs e)
        {
            Point screenPoint = this.PointToScreen(e.Location);
            Point parentPoint = this.Parent.PointToClient(screenPoint);
            return this.Height - parentPoint.Y;
        }

        /// <summary>
        /// Recomputes modifier_ from the keys held now, since modifier changes made while the
        /// control lacked focus never reached keyDown or keyUp.
        /// </summary>
        public virtual void gotFocus(object obj, EventArgs e)
        {
            Control control = (Control)obj;
            if (control != null)
            {
                modifier_ = computeModifier((int)Control.ModifierKeys);
            }
        }

        public virtual void lostFocus(object obj, EventArgs e)
        {
            IGfxFocusIdentifier focusIdentifier = ComponentServices.Svc<IGfxFocusIdentifier>.Value;
        }

        public virtual void keyDown(object obj, KeyEventArgs e)
        {
            modifier_ = computeModifier((int)e.Modifiers);
        }

        public virtual void keyUp(object obj, KeyEventArgs e)
        {
            modifier_ = computeModifier((int)e.Modifiers);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            render();
        }

        /// <summary>
        /// Disposes GLStuff if present and destroys the window handle. disposed_ makes later calls
        /// do nothing, so both Release and Dispose can run.
        /// </summary>
        public virtual void Release()
        {
            if (!disposed_)
            {
                IDisposable disposable = gl_;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                this.DestroyHandle();
                disposed_ = true;
            }
        }

        public void SwapOpenGLBuffers()
        {
            gl_.swapBuffers();
        }

        public unsafe void setCanvas(IGfxCanvasMvi* canvas)
        {
            canvas_ = canvas;
        }

        /// <summary>
        /// The value is stored in the IGfxInputModeService rather than in this control, so every
        /// user of that service sees the same mode.
        /// </summary>
        public SpecialInputModes SpecialInputMode
        {
            get
            {
                return ComponentServices.Svc<IGfxInputModeService>.Value.SpecialInputMode;
            }
            set
            {
                ComponentServices.Svc<IGfxInputModeService>.Value.SpecialInputMode = value;
            }
        }

        /// <summary>
        /// Call this only after every control's GLStuff is disposed. ReleaseContext spares a
        /// context only while it equals this static, and the static is null afterwards.
        /// </summary>
        public static unsafe void OnShutDown()
        {
            NativeMethods.wglDeleteContext(GLStuff.sharedRenderContext);
            GLStuff.sharedRenderContext = null;
        }

        public virtual void SetFocus()
        {
            this.Focus();
        }

        /// <summary>
        /// Fetches the mouse event service on first use and caches it. The cast to the concrete
        /// GfxMouseEventService throws InvalidCastException if the registered service is of another
        /// type.
        /// </summary>
        protected GfxMouseEventService eventSvc()
        {
            if (eventSvc_ == null)
            {
                eventSvc_ = (GfxMouseEventService)ComponentServices.Svc<IGfxMouseEventService>.Value;
            }
            return eventSvc_;
        }

        /// <summary>
        /// Folds WinForms modifier flags into a small mask: Control gives 2, Shift 1 and Alt 4. So
        /// Ctrl+Shift yields 3, and all three keys yield 7.
        /// </summary>
        protected int computeModifier(int keys)
        {
            int modifier = (keys & (int)Keys.Control) != 0 ? 2 : 0;
            if ((keys & (int)Keys.Shift) != 0)
            {
                modifier |= 1;
            }
            if ((keys & (int)Keys.Alt) != 0)
            {
                modifier |= 4;
            }
            return modifier;
        }

        /// <summary>
        /// Any nonzero value turns on the viewport reset at redraw; 0 turns it off.
        /// </summary>
        private void OnResetViewPortChanged(string reference, int value)
        {
            resetViewPortOnRedraw_ = value != 0;
        }

        private void DisposeManaged()
        {
            Release();
        }

        /// <summary>
        /// On the disposing path, Release runs first and base.Dispose sits in finally, so the
        /// control is still torn down if Release throws. The finalizer path touches no other
        /// managed object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private partial class GLStuff : IDisposable
        {
            public unsafe NativeDeviceContext* deviceContext;
            public unsafe NativeGlContext* renderContext;
            public static unsafe NativeGlContext* sharedRenderContext;
            private bool disposed_;

            /// <summary>
            /// Takes the window's device context and sets its pixel format only when GetDC returned
            /// one.
            /// </summary>
            public unsafe GLStuff(NativeWindowHandle* wnd)
            {
                NativeDeviceContext* dc = NativeMethods.GetDC(wnd);
                deviceContext = dc;
                if (dc != null)
                {
                    MySetPixelFormat(dc);
                }
                disposed_ = false;
            }

            /// <summary>
            /// Deletes this object's render context unless it is the shared one, which only
            /// OnShutDown deletes.
            /// </summary>
            private unsafe void ReleaseContext()
            {
                NativeGlContext* context = renderContext;
                if (sharedRenderContext != context)
                {
                    NativeMethods.wglDeleteContext(context);
                }
            }

            public unsafe void swapBuffers()
            {
                // Plane flag 1 selects the main plane, so only the main layer's back buffer is
                // brought to the front.
                NativeMethods.wglSwapLayerBuffers(deviceContext, 1u);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ReleaseContext();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        private static unsafe class NativeMethods
        {
            [DllImport("user32.dll")]
            public static extern NativeDeviceContext* GetDC(NativeWindowHandle* hWnd);

            [DllImport("opengl32.dll")]
            public static extern int wglDeleteContext(NativeGlContext* hglrc);

            [DllImport("opengl32.dll")]
            public static extern int wglSwapLayerBuffers(NativeDeviceContext* hdc, uint planes);
        }
    }
}
