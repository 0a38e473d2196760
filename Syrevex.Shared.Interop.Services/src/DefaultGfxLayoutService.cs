/*
 * Builds multi-view graphics layouts out of WinForms controls. MainGfx is an opaque, user-painted
 * view; once startUpdates subscribes it, it invalidates itself whenever the data store item
 * "Graphics/post redraw" fires. DefaultGfxLayoutService is itself a MainGfx. On each getControls
 * call it clears its children and rebuilds them for the requested LayoutType, nesting new MainGfx
 * views in SplitContainers with 1-pixel splitters set to half the current size. It fills gfxList
 * with the views and positionList with one code per view at the same index, so callers pair the
 * two lists by index, not by screen position.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syrevex.Shared.Interop.Services
{
    public class MainGfx : UserControl
    {
        private unsafe GfxViewMgr* mgr_;
        /// <summary>
        /// Data store item whose change events drive onViewUpdate; it is null until startUpdates
        /// runs.
        /// </summary>
        private Syrevex.Shared.Interop.Services.DataStore.VoidItem postRedrawItem_;

        /// <summary>
        /// flag becomes true only after every setup step. If a SetStyle call or the border
        /// assignment throws, finally disposes the half-built control before the exception leaves
        /// the constructor.
        /// </summary>
        public unsafe MainGfx()
        {
            var flag = false;
            try
            {
                this.mgr_ = null;
                // AllPaintingInWmPaint, Opaque and UserPaint together make the control paint
                // itself only in WM_PAINT and skip the background fill.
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

        /// <summary>
        /// Ignores the item reference and only queues a repaint; repeated invalidations made before
        /// the next paint merge into one.
        /// </summary>
        public void onViewUpdate(string @ref)
        {
            Invalidate();
        }

        /// <summary>
        /// Until this runs, the view does not react to store changes. Each call creates a fresh
        /// item and subscribes to it.
        /// </summary>
        public void startUpdates()
        {
            this.postRedrawItem_ = new Syrevex.Shared.Interop.Services.DataStore.VoidItem("Graphics/post redraw");
            this.postRedrawItem_.OnValueChanged += new Syrevex.Shared.Interop.Services.DataStore.VoidDelegate(this.onViewUpdate);
        }
    }

    public class DefaultGfxLayoutService : Syrevex.Shared.Interop.Services.MainGfx, IGfxLayoutService
    {
        /// <summary>
        /// Layout is suspended for the whole rebuild, and each case resumes it. A LayoutType not
        /// listed reaches no case, so both lists stay empty and layout stays suspended.
        /// </summary>
        public virtual void getControls(LayoutType type, IList<Control> gfxList, IList<int> positionList)
        {
            base.SuspendLayout();
            // Each child is hidden and then removed from index 0, since every removal shifts the
            // rest down.
            if (base.Controls.Count > 0)
            {
                do
                {
                    base.Controls[0].Hide();
                    base.Controls.RemoveAt(0);
                }
                while (base.Controls.Count > 0);
            }
            // The caller's lists are emptied first, so they hold only the new layout's views and
            // codes.
            gfxList.Clear();
            positionList.Clear();
            switch (type)
            {
                case LayoutType.OneView:
                {
                    // A single view is sized to the current width and height once, instead of
                    // docked.
                    MainGfx item = new MainGfx();
                    item.BackColor = base.BackColor;
                    base.Controls.Add(item);
                    gfxList.Add(item);
                    item.Width = base.Width;
                    item.Height = base.Height;
                    positionList.Add(0);
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.TwoVertical:
                {
                    // Orientation.Vertical gives a vertical splitter, so Panel1 is on the left and
                    // Panel2 on the right. IsSplitterFixed false lets the user drag it.
                    SplitContainer split = new SplitContainer();
                    split.Orientation = Orientation.Vertical;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = false;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    MainGfx leftView = new MainGfx();
                    leftView.BackColor = base.BackColor;
                    split.Panel1.Controls.Add(leftView);
                    leftView.Dock = DockStyle.Fill;
                    gfxList.Add(leftView);
                    MainGfx rightView = new MainGfx();
                    rightView.BackColor = base.BackColor;
                    split.Panel2.Controls.Add(rightView);
                    rightView.Dock = DockStyle.Fill;
                    gfxList.Add(rightView);
                    // Codes go in the order the views were added: left, then right.
                    positionList.Add(7);
                    positionList.Add(3);
                    // The split is sized while layout is suspended so that SplitterDistance is
                    // checked against the full size. A new SplitContainer starts at 150 by 100,
                    // and a distance beyond its width minus the splitter and the panel minimum
                    // throws ArgumentOutOfRangeException. A width of 800 gives a distance of 400.
                    split.Width = base.Width;
                    split.Height = base.Height;
                    split.SplitterDistance = base.Width / 2;
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                case LayoutType.TwoHorizontal:
                {
                    SplitContainer split = new SplitContainer();
                    // Horizontal orientation stacks Panel1 above Panel2. IsSplitterFixed true
                    // keeps the user from dragging this splitter, unlike in the other split
                    // layouts.
                    split.Orientation = Orientation.Horizontal;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = true;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    MainGfx topView = new MainGfx();
                    topView.BackColor = base.BackColor;
                    split.Panel1.Controls.Add(topView);
                    topView.Dock = DockStyle.Fill;
                    gfxList.Add(topView);
                    MainGfx bottomView = new MainGfx();
                    bottomView.BackColor = base.BackColor;
                    split.Panel2.Controls.Add(bottomView);
                    bottomView.Dock = DockStyle.Fill;
                    gfxList.Add(bottomView);
                    // Codes for top, then bottom.
                    positionList.Add(1);
                    positionList.Add(5);
                    split.Width = base.Width;
                    split.Height = base.Height;
                    // Splits at half the height, so a control 600 pixels high gets its splitter at
                    // 300.
                    split.SplitterDistance = base.Height / 2;
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                // One view on top; the bottom panel holds a second, vertical split with two views
                // side by side.
                case LayoutType.ThreeTop:
                {
                    SplitContainer split = new SplitContainer();
                    split.Orientation = Orientation.Horizontal;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = false;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    MainGfx topView = new MainGfx();
                    topView.BackColor = base.BackColor;
                    split.Panel1.Controls.Add(topView);
                    topView.Dock = DockStyle.Fill;
                    gfxList.Add(topView);
                    // The inner split keeps the default IsSplitterFixed of false, so it can be
                    // dragged too.
                    SplitContainer bottomSplit = new SplitContainer();
                    bottomSplit.SuspendLayout();
                    split.Panel2.Controls.Add(bottomSplit);
                    bottomSplit.Dock = DockStyle.Fill;
                    bottomSplit.Orientation = Orientation.Vertical;
                    bottomSplit.SplitterWidth = 1;
                    MainGfx bottomLeftView = new MainGfx();
                    bottomLeftView.BackColor = base.BackColor;
                    bottomSplit.Panel1.Controls.Add(bottomLeftView);
                    bottomLeftView.Dock = DockStyle.Fill;
                    gfxList.Add(bottomLeftView);
                    MainGfx bottomRightView = new MainGfx();
                    bottomRightView.BackColor = base.BackColor;
                    bottomSplit.Panel2.Controls.Add(bottomRightView);
                    bottomRightView.Dock = DockStyle.Fill;
                    gfxList.Add(bottomRightView);
                    split.Width = base.Width;
                    split.Height = base.Height;
                    split.SplitterDistance = base.Height / 2;
                    // The inner splitter is set against the outer width because the bottom panel
                    // spans the full width.
                    bottomSplit.SplitterDistance = base.Width / 2;
                    // Codes for top, bottom-left and bottom-right, matching the gfxList order.
                    positionList.Add(1);
                    positionList.Add(6);
                    positionList.Add(4);
                    // Suspensions are released innermost first, then the outer split, then this
                    // control, so each container lays out children that are already complete.
                    bottomSplit.ResumeLayout();
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                // Two views side by side on top and one below. Views are added top-left, bottom,
                // top-right, so gfxList is not in screen reading order; codes 8, 5 and 2 follow
                // that same order.
                case LayoutType.ThreeBottom:
                {
                    SplitContainer split = new SplitContainer();
                    split.Orientation = Orientation.Horizontal;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = false;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    SplitContainer topSplit = new SplitContainer();
                    topSplit.SuspendLayout();
                    split.Panel1.Controls.Add(topSplit);
                    topSplit.Dock = DockStyle.Fill;
                    topSplit.Orientation = Orientation.Vertical;
                    topSplit.SplitterWidth = 1;
                    MainGfx topLeftView = new MainGfx();
                    topLeftView.BackColor = base.BackColor;
                    topSplit.Panel1.Controls.Add(topLeftView);
                    topLeftView.Dock = DockStyle.Fill;
                    gfxList.Add(topLeftView);
                    MainGfx bottomView = new MainGfx();
                    bottomView.BackColor = base.BackColor;
                    split.Panel2.Controls.Add(bottomView);
                    bottomView.Dock = DockStyle.Fill;
                    gfxList.Add(bottomView);
                    MainGfx topRightView = new MainGfx();
                    topRightView.BackColor = base.BackColor;
                    topSplit.Panel2.Controls.Add(topRightView);
                    topRightView.Dock = DockStyle.Fill;
                    gfxList.Add(topRightView);
                    split.Width = base.Width;
                    split.Height = base.Height;
                    split.SplitterDistance = base.Height / 2;
                    topSplit.SplitterDistance = base.Width / 2;
                    positionList.Add(8);
                    positionList.Add(5);
                    positionList.Add(2);
                    topSplit.ResumeLayout();
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                // One view on the left; the right panel is split horizontally into top and bottom.
                // Views and codes go left, right-top, right-bottom.
                case LayoutType.ThreeLeft:
                {
                    SplitContainer split = new SplitContainer();
                    split.Orientation = Orientation.Vertical;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = false;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    MainGfx leftView = new MainGfx();
                    leftView.BackColor = base.BackColor;
                    split.Panel1.Controls.Add(leftView);
                    leftView.Dock = DockStyle.Fill;
                    gfxList.Add(leftView);
                    SplitContainer rightSplit = new SplitContainer();
                    rightSplit.SuspendLayout();
                    split.Panel2.Controls.Add(rightSplit);
                    rightSplit.Dock = DockStyle.Fill;
                    rightSplit.Orientation = Orientation.Horizontal;
                    rightSplit.SplitterWidth = 1;
                    MainGfx rightTopView = new MainGfx();
                    rightTopView.BackColor = base.BackColor;
                    rightSplit.Panel1.Controls.Add(rightTopView);
                    rightTopView.Dock = DockStyle.Fill;
                    gfxList.Add(rightTopView);
                    MainGfx rightBottomView = new MainGfx();
                    rightBottomView.BackColor = base.BackColor;
                    rightSplit.Panel2.Controls.Add(rightBottomView);
                    rightBottomView.Dock = DockStyle.Fill;
                    gfxList.Add(rightBottomView);
                    split.Width = base.Width;
                    split.Height = base.Height;
                    split.SplitterDistance = base.Width / 2;
                    // The inner split is halved against the full height, since the right panel
                    // spans it.
                    rightSplit.SplitterDistance = base.Height / 2;
                    positionList.Add(7);
                    positionList.Add(2);
                    positionList.Add(4);
                    rightSplit.ResumeLayout();
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                // Two stacked views on the left and one on the right. They are added left-top,
                // right, left-bottom, with codes 8, 3 and 6 in that order.
                case LayoutType.ThreeRight:
                {
                    SplitContainer split = new SplitContainer();
                    split.Orientation = Orientation.Vertical;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = false;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    SplitContainer leftSplit = new SplitContainer();
                    leftSplit.SuspendLayout();
                    split.Panel1.Controls.Add(leftSplit);
                    leftSplit.Dock = DockStyle.Fill;
                    leftSplit.Orientation = Orientation.Horizontal;
                    leftSplit.SplitterWidth = 1;
                    MainGfx leftTopView = new MainGfx();
                    leftTopView.BackColor = base.BackColor;
                    leftSplit.Panel1.Controls.Add(leftTopView);
                    leftTopView.Dock = DockStyle.Fill;
                    gfxList.Add(leftTopView);
                    MainGfx rightView = new MainGfx();
                    rightView.BackColor = base.BackColor;
                    split.Panel2.Controls.Add(rightView);
                    rightView.Dock = DockStyle.Fill;
                    gfxList.Add(rightView);
                    MainGfx leftBottomView = new MainGfx();
                    leftBottomView.BackColor = base.BackColor;
                    leftSplit.Panel2.Controls.Add(leftBottomView);
                    leftBottomView.Dock = DockStyle.Fill;
                    gfxList.Add(leftBottomView);
                    split.Width = base.Width;
                    split.Height = base.Height;
                    split.SplitterDistance = base.Width / 2;
                    leftSplit.SplitterDistance = base.Height / 2;
                    positionList.Add(8);
                    positionList.Add(3);
                    positionList.Add(6);
                    leftSplit.ResumeLayout();
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
                // A 2 by 2 grid: an outer vertical split holds a horizontal split in each half.
                // Views are added bottom-right, bottom-left, top-right, top-left, and codes 4, 6,
                // 2 and 8 follow that order.
                case LayoutType.FourView:
                {
                    SplitContainer split = new SplitContainer();
                    split.Orientation = Orientation.Vertical;
                    split.SplitterWidth = 1;
                    split.IsSplitterFixed = false;
                    split.SuspendLayout();
                    base.Controls.Add(split);
                    split.Dock = DockStyle.Fill;
                    SplitContainer leftSplit = new SplitContainer();
                    leftSplit.SuspendLayout();
                    split.Panel1.Controls.Add(leftSplit);
                    leftSplit.Dock = DockStyle.Fill;
                    leftSplit.Orientation = Orientation.Horizontal;
                    leftSplit.SplitterWidth = 1;
                    SplitContainer rightSplit = new SplitContainer();
                    rightSplit.SuspendLayout();
                    split.Panel2.Controls.Add(rightSplit);
                    rightSplit.Dock = DockStyle.Fill;
                    rightSplit.Orientation = Orientation.Horizontal;
                    rightSplit.SplitterWidth = 1;
                    MainGfx bottomRightView = new MainGfx();
                    bottomRightView.BackColor = base.BackColor;
                    rightSplit.Panel2.Controls.Add(bottomRightView);
                    bottomRightView.Dock = DockStyle.Fill;
                    gfxList.Add(bottomRightView);
                    MainGfx bottomLeftView = new MainGfx();
                    bottomLeftView.BackColor = base.BackColor;
                    leftSplit.Panel2.Controls.Add(bottomLeftView);
                    bottomLeftView.Dock = DockStyle.Fill;
                    gfxList.Add(bottomLeftView);
                    MainGfx topRightView = new MainGfx();
                    topRightView.BackColor = base.BackColor;
                    rightSplit.Panel1.Controls.Add(topRightView);
                    topRightView.Dock = DockStyle.Fill;
                    gfxList.Add(topRightView);
                    MainGfx topLeftView = new MainGfx();
                    topLeftView.BackColor = base.BackColor;
                    leftSplit.Panel1.Controls.Add(topLeftView);
                    topLeftView.Dock = DockStyle.Fill;
                    gfxList.Add(topLeftView);
                    split.Width = base.Width;
                    split.Height = base.Height;
                    // The outer splitter sits at half the width and each inner one at half the
                    // height; for 800 by 600 that is 400, 300 and 300.
                    split.SplitterDistance = base.Width / 2;
                    leftSplit.SplitterDistance = base.Height / 2;
                    rightSplit.SplitterDistance = base.Height / 2;
                    positionList.Add(4);
                    positionList.Add(6);
                    positionList.Add(2);
                    positionList.Add(8);
                    rightSplit.ResumeLayout();
                    leftSplit.ResumeLayout();
                    split.ResumeLayout();
                    base.ResumeLayout();
                    break;

                }
            }
        }
    }
}
