using System.Collections.Generic;
using System.Windows.Forms;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Host control for one view. These styles together mean the control paints all of itself in
    /// WM_PAINT without any background erase.
    /// </summary>
    public class MainGfx : UserControl
    {
        private unsafe GfxViewMgr* mgr_;
        private Syrevex.Shared.Interop.Services.DataStore.VoidItem postRedrawItem_;

        /// <summary>
        /// If a SetStyle call throws, the finally block disposes the half-built control so it does
        /// not leak.
        /// </summary>
        public unsafe MainGfx()
        {
            var flag = false;
            try
            {
                this.mgr_ = null;
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.ContainerControl, true);
                base.BorderStyle = BorderStyle.None;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public void onViewUpdate(string @ref)
        {
            Invalidate();
        }

        public void startUpdates()
        {
            // Each call creates a new listener, so calling this twice subscribes twice. Every
            // post-redraw notification then invalidates the control to request a repaint.
            this.postRedrawItem_ = new Syrevex.Shared.Interop.Services.DataStore.VoidItem("Graphics/post redraw");
            this.postRedrawItem_.OnValueChanged += new Syrevex.Shared.Interop.Services.DataStore.VoidDelegate(this.onViewUpdate);
        }
    }

    public class DefaultGfxLayoutService : Syrevex.Shared.Interop.Services.MainGfx, IGfxLayoutService
    {
        /// <summary>
        /// Rebuilds the panes from scratch for the given layout. gfxList and positionList are
        /// cleared and then filled in parallel, so entry i of positionList gives the position code
        /// of view i. Layout stays suspended until the new tree is complete. The shown codes are 0
        /// for a single view and values from 1 to 8 in the split layouts. An unknown type leaves
        /// both lists empty and never resumes layout.
        /// </summary>
        public virtual void getControls(LayoutType type, IList<Control> gfxList, IList<int> positionList)
        {
            base.SuspendLayout();
            if (base.Controls.Count > 0)
            {
                // Removes old children one at a time from the front. Hiding each one first stops
                // it from painting while it is detached. The removed controls are not disposed
                // here.
                do
                {
                    base.Controls[0].Hide();
                    base.Controls.RemoveAt(0);
                }
                while (base.Controls.Count > 0);
            }
            gfxList.Clear();
            positionList.Clear();
            switch (type)
            {
                case LayoutType.OneView:
                {
                    MainGfx item = new MainGfx();
                    item.BackColor = base.BackColor;
                    base.Controls.Add(item);
                    gfxList.Add(item);
                    item.Width = base.Width;
                    item.Height = base.Height;
                    positionList.Add(0);
                    // A single view is sized directly rather than docked. It keeps this size until
                    // it is resized from outside.
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.TwoVertical:
                {
                    SplitContainer splitContainer = new SplitContainer();
                    splitContainer.Orientation = Orientation.Vertical;
                    splitContainer.SplitterWidth = 1;
                    // This is the only one of the two-view splits whose splitter the user can
                    // drag.
                    splitContainer.IsSplitterFixed = false;
                    splitContainer.SuspendLayout();
                    base.Controls.Add(splitContainer);
                    splitContainer.Dock = DockStyle.Fill;
                    MainGfx item2 = new MainGfx();
                    item2.BackColor = base.BackColor;
                    splitContainer.Panel1.Controls.Add(item2);
                    item2.Dock = DockStyle.Fill;
                    gfxList.Add(item2);
                    MainGfx item3 = new MainGfx();
                    item3.BackColor = base.BackColor;
                    splitContainer.Panel2.Controls.Add(item3);
                    item3.Dock = DockStyle.Fill;
                    gfxList.Add(item3);
                    // Codes for the left view and the right view, in the order they were added to
                    // gfxList.
                    positionList.Add(7);
                    positionList.Add(3);
                    splitContainer.Width = base.Width;
                    splitContainer.Height = base.Height;
                    // The size is set before SplitterDistance so that half the width falls inside
                    // the container's range. Example: a width of 800 puts the split at 400.
                    splitContainer.SplitterDistance = base.Width / 2;
                    splitContainer.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.TwoHorizontal:
                {
                    SplitContainer splitContainer2 = new SplitContainer();
                    splitContainer2.Orientation = Orientation.Horizontal;
                    splitContainer2.SplitterWidth = 1;
                    // The top and bottom split is fixed, unlike the other layouts.
                    splitContainer2.IsSplitterFixed = true;
                    splitContainer2.SuspendLayout();
                    base.Controls.Add(splitContainer2);
                    splitContainer2.Dock = DockStyle.Fill;
                    MainGfx item4 = new MainGfx();
                    item4.BackColor = base.BackColor;
                    splitContainer2.Panel1.Controls.Add(item4);
                    item4.Dock = DockStyle.Fill;
                    gfxList.Add(item4);
                    MainGfx item5 = new MainGfx();
                    item5.BackColor = base.BackColor;
                    splitContainer2.Panel2.Controls.Add(item5);
                    item5.Dock = DockStyle.Fill;
                    gfxList.Add(item5);
                    positionList.Add(1);
                    positionList.Add(5);
                    splitContainer2.Width = base.Width;
                    splitContainer2.Height = base.Height;
                    // Halves the height. Example: a height of 600 puts the split at 300.
                    splitContainer2.SplitterDistance = base.Height / 2;
                    splitContainer2.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.ThreeTop:
                {
                    SplitContainer splitContainer3 = new SplitContainer();
                    splitContainer3.Orientation = Orientation.Horizontal;
                    splitContainer3.SplitterWidth = 1;
                    splitContainer3.IsSplitterFixed = false;
                    splitContainer3.SuspendLayout();
                    base.Controls.Add(splitContainer3);
                    splitContainer3.Dock = DockStyle.Fill;
                    MainGfx item6 = new MainGfx();
                    item6.BackColor = base.BackColor;
                    splitContainer3.Panel1.Controls.Add(item6);
                    item6.Dock = DockStyle.Fill;
                    gfxList.Add(item6);
                    // The bottom pane is split again into left and right, so there are three
                    // views: top, bottom-left and bottom-right.
                    SplitContainer splitContainer4 = new SplitContainer();
                    splitContainer4.SuspendLayout();
                    splitContainer3.Panel2.Controls.Add(splitContainer4);
                    splitContainer4.Dock = DockStyle.Fill;
                    splitContainer4.Orientation = Orientation.Vertical;
                    splitContainer4.SplitterWidth = 1;
                    MainGfx item7 = new MainGfx();
                    item7.BackColor = base.BackColor;
                    splitContainer4.Panel1.Controls.Add(item7);
                    item7.Dock = DockStyle.Fill;
                    gfxList.Add(item7);
                    MainGfx item8 = new MainGfx();
                    item8.BackColor = base.BackColor;
                    splitContainer4.Panel2.Controls.Add(item8);
                    item8.Dock = DockStyle.Fill;
                    gfxList.Add(item8);
                    splitContainer3.Width = base.Width;
                    splitContainer3.Height = base.Height;
                    // The outer split is set first so the inner container has its real size when
                    // it is given half the width.
                    splitContainer3.SplitterDistance = base.Height / 2;
                    splitContainer4.SplitterDistance = base.Width / 2;
                    // Codes for the top, bottom-left and bottom-right views, matching the order of
                    // gfxList.
                    positionList.Add(1);
                    positionList.Add(6);
                    positionList.Add(4);
                    splitContainer4.ResumeLayout();
                    splitContainer3.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.ThreeBottom:
                {
                    SplitContainer splitContainer5 = new SplitContainer();
                    splitContainer5.Orientation = Orientation.Horizontal;
                    splitContainer5.SplitterWidth = 1;
                    splitContainer5.IsSplitterFixed = false;
                    splitContainer5.SuspendLayout();
                    base.Controls.Add(splitContainer5);
                    splitContainer5.Dock = DockStyle.Fill;
                    SplitContainer splitContainer6 = new SplitContainer();
                    splitContainer6.SuspendLayout();
                    splitContainer5.Panel1.Controls.Add(splitContainer6);
                    splitContainer6.Dock = DockStyle.Fill;
                    splitContainer6.Orientation = Orientation.Vertical;
                    splitContainer6.SplitterWidth = 1;
                    // The views are added to gfxList in the order top-left, bottom, top-right, not
                    // in screen order. The codes below follow the same order.
                    MainGfx item9 = new MainGfx();
                    item9.BackColor = base.BackColor;
                    splitContainer6.Panel1.Controls.Add(item9);
                    item9.Dock = DockStyle.Fill;
                    gfxList.Add(item9);
                    MainGfx item10 = new MainGfx();
                    item10.BackColor = base.BackColor;
                    splitContainer5.Panel2.Controls.Add(item10);
                    item10.Dock = DockStyle.Fill;
                    gfxList.Add(item10);
                    MainGfx item11 = new MainGfx();
                    item11.BackColor = base.BackColor;
                    splitContainer6.Panel2.Controls.Add(item11);
                    item11.Dock = DockStyle.Fill;
                    gfxList.Add(item11);
                    splitContainer5.Width = base.Width;
                    splitContainer5.Height = base.Height;
                    splitContainer5.SplitterDistance = base.Height / 2;
                    splitContainer6.SplitterDistance = base.Width / 2;
                    // These codes match the gfxList order above: top-left, bottom, top-right.
                    positionList.Add(8);
                    positionList.Add(5);
                    positionList.Add(2);
                    splitContainer6.ResumeLayout();
                    splitContainer5.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.ThreeLeft:
                {
                    SplitContainer splitContainer7 = new SplitContainer();
                    splitContainer7.Orientation = Orientation.Vertical;
                    splitContainer7.SplitterWidth = 1;
                    splitContainer7.IsSplitterFixed = false;
                    splitContainer7.SuspendLayout();
                    base.Controls.Add(splitContainer7);
                    splitContainer7.Dock = DockStyle.Fill;
                    MainGfx item12 = new MainGfx();
                    item12.BackColor = base.BackColor;
                    splitContainer7.Panel1.Controls.Add(item12);
                    item12.Dock = DockStyle.Fill;
                    gfxList.Add(item12);
                    // The right pane is split into top and bottom, so the views are left,
                    // right-top and right-bottom.
                    SplitContainer splitContainer8 = new SplitContainer();
                    splitContainer8.SuspendLayout();
                    splitContainer7.Panel2.Controls.Add(splitContainer8);
                    splitContainer8.Dock = DockStyle.Fill;
                    splitContainer8.Orientation = Orientation.Horizontal;
                    splitContainer8.SplitterWidth = 1;
                    MainGfx item13 = new MainGfx();
                    item13.BackColor = base.BackColor;
                    splitContainer8.Panel1.Controls.Add(item13);
                    item13.Dock = DockStyle.Fill;
                    gfxList.Add(item13);
                    MainGfx item14 = new MainGfx();
                    item14.BackColor = base.BackColor;
                    splitContainer8.Panel2.Controls.Add(item14);
                    item14.Dock = DockStyle.Fill;
                    gfxList.Add(item14);
                    splitContainer7.Width = base.Width;
                    splitContainer7.Height = base.Height;
                    splitContainer7.SplitterDistance = base.Width / 2;
                    splitContainer8.SplitterDistance = base.Height / 2;
                    // Codes for the left, right-top and right-bottom views.
                    positionList.Add(7);
                    positionList.Add(2);
                    positionList.Add(4);
                    splitContainer8.ResumeLayout();
                    splitContainer7.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.ThreeRight:
                {
                    SplitContainer splitContainer9 = new SplitContainer();
                    splitContainer9.Orientation = Orientation.Vertical;
                    splitContainer9.SplitterWidth = 1;
                    splitContainer9.IsSplitterFixed = false;
                    splitContainer9.SuspendLayout();
                    base.Controls.Add(splitContainer9);
                    splitContainer9.Dock = DockStyle.Fill;
                    // The left pane is split into top and bottom. The views are added in the order
                    // left-top, right, left-bottom.
                    SplitContainer splitContainer10 = new SplitContainer();
                    splitContainer10.SuspendLayout();
                    splitContainer9.Panel1.Controls.Add(splitContainer10);
                    splitContainer10.Dock = DockStyle.Fill;
                    splitContainer10.Orientation = Orientation.Horizontal;
                    splitContainer10.SplitterWidth = 1;
                    MainGfx item15 = new MainGfx();
                    item15.BackColor = base.BackColor;
                    splitContainer10.Panel1.Controls.Add(item15);
                    item15.Dock = DockStyle.Fill;
                    gfxList.Add(item15);
                    MainGfx item16 = new MainGfx();
                    item16.BackColor = base.BackColor;
                    splitContainer9.Panel2.Controls.Add(item16);
                    item16.Dock = DockStyle.Fill;
                    gfxList.Add(item16);
                    MainGfx item17 = new MainGfx();
                    item17.BackColor = base.BackColor;
                    splitContainer10.Panel2.Controls.Add(item17);
                    item17.Dock = DockStyle.Fill;
                    gfxList.Add(item17);
                    splitContainer9.Width = base.Width;
                    splitContainer9.Height = base.Height;
                    splitContainer9.SplitterDistance = base.Width / 2;
                    splitContainer10.SplitterDistance = base.Height / 2;
                    // Codes in gfxList order: left-top, right, left-bottom.
                    positionList.Add(8);
                    positionList.Add(3);
                    positionList.Add(6);
                    splitContainer10.ResumeLayout();
                    splitContainer9.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.FourView:
                {
                    SplitContainer splitContainer11 = new SplitContainer();
                    splitContainer11.Orientation = Orientation.Vertical;
                    splitContainer11.SplitterWidth = 1;
                    splitContainer11.IsSplitterFixed = false;
                    splitContainer11.SuspendLayout();
                    base.Controls.Add(splitContainer11);
                    splitContainer11.Dock = DockStyle.Fill;
                    SplitContainer splitContainer12 = new SplitContainer();
                    splitContainer12.SuspendLayout();
                    splitContainer11.Panel1.Controls.Add(splitContainer12);
                    splitContainer12.Dock = DockStyle.Fill;
                    splitContainer12.Orientation = Orientation.Horizontal;
                    splitContainer12.SplitterWidth = 1;
                    SplitContainer splitContainer13 = new SplitContainer();
                    splitContainer13.SuspendLayout();
                    splitContainer11.Panel2.Controls.Add(splitContainer13);
                    splitContainer13.Dock = DockStyle.Fill;
                    splitContainer13.Orientation = Orientation.Horizontal;
                    splitContainer13.SplitterWidth = 1;
                    // The views are added in the order bottom-right, bottom-left, top-right,
                    // top-left. Callers must use positionList, not the list index, to tell which
                    // view is where.
                    MainGfx item18 = new MainGfx();
                    item18.BackColor = base.BackColor;
                    splitContainer13.Panel2.Controls.Add(item18);
                    item18.Dock = DockStyle.Fill;
                    gfxList.Add(item18);
                    MainGfx item19 = new MainGfx();
                    item19.BackColor = base.BackColor;
                    splitContainer12.Panel2.Controls.Add(item19);
                    item19.Dock = DockStyle.Fill;
                    gfxList.Add(item19);
                    MainGfx item20 = new MainGfx();
                    item20.BackColor = base.BackColor;
                    splitContainer13.Panel1.Controls.Add(item20);
                    item20.Dock = DockStyle.Fill;
                    gfxList.Add(item20);
                    MainGfx item21 = new MainGfx();
                    item21.BackColor = base.BackColor;
                    splitContainer12.Panel1.Controls.Add(item21);
                    item21.Dock = DockStyle.Fill;
                    gfxList.Add(item21);
                    splitContainer11.Width = base.Width;
                    splitContainer11.Height = base.Height;
                    splitContainer11.SplitterDistance = base.Width / 2;
                    // Both inner splits are set to half of this control's height, even though each
                    // sits in a half-width pane.
                    splitContainer12.SplitterDistance = base.Height / 2;
                    splitContainer13.SplitterDistance = base.Height / 2;
                    // Codes in gfxList order: bottom-right, bottom-left, top-right, top-left.
                    positionList.Add(4);
                    positionList.Add(6);
                    positionList.Add(2);
                    positionList.Add(8);
                    splitContainer13.ResumeLayout();
                    splitContainer12.ResumeLayout();
                    splitContainer11.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
            }
        }
    }
}
