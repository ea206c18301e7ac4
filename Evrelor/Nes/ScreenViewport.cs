/*
 * Pans over an unbounded grid of screens, keeping at most one ScreenView per cell in a
 * ScreenCollection. Views are made lazily: on viewport moves, resizes and paints,
 * LoadScreensInView creates, registers and renders a view for each visible cell that has none and
 * that ShouldLoadScreen accepts. Views that scroll out of sight stay loaded, and they leave the
 * collection only through ReevaluateEmptyScreens. Painting draws each loaded view's image at its
 * world bounds shifted by the viewport location. A BeginUpdate/EndUpdate counter turns per-screen
 * invalidation into one full repaint. A mouse press either starts a drag pan or is passed to the
 * screen under the pointer in that screen's own coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evrelor.Nes
{
    /// <summary>
    /// A control over a grid of 256x256 screens, one ScreenView per cell. Views are created for
    /// the cells in sight for which ShouldLoadScreen holds, and each is drawn at its world
    /// position less WorldViewport's.
    /// </summary>
    public class ScreenViewport : Control
    {
        ScreenCollection screens = new ScreenCollection();
        Rom rom;
        /// <summary>
        /// World coordinate shown at the client area's top-left corner.
        /// </summary>
        Point viewportLocation;
        /// <summary>
        /// Nesting depth of BeginUpdate calls not yet closed by EndUpdate.
        /// </summary>
        int updateDepth;

        bool userScrolling;
        /// <summary>
        /// The drag's start point in client coordinates and the viewport location at that moment.
        /// Moves are computed from these, not step by step.
        /// </summary>
        Point scrollStart;
        Point scrollStartViewport;

        public ScreenViewport()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            // By default, dragging with Ctrl held pans one world pixel per pixel moved.
            AllowUserScroll = true;
            ScrollKeys = Keys.Control;
            ScrollSpeed = 1;
        }

        [Browsable(false)]
        public ScreenCollection Screens
        {
            get { return screens; }
        }

        [Browsable(false)]
        public Rom Rom
        {
            get { return rom; }
            set
            {
                rom = value;
                // Views already loaded get the new ROM here; views created later get it in
                // LoadScreensInView.
                foreach (var view in screens.AllLoadedViews)
                    view.Rom = value;
                // Dropping and loading happen first, so RedrawAll then renders only the views that
                // remain.
                ReevaluateEmptyScreens();
                RedrawAll();
            }
        }

        /// <summary>
        /// With ScrollKeys held, a drag pans the view, ScrollSpeed world pixels a pixel moved.
        /// </summary>
        public bool AllowUserScroll { get; set; }
        public Keys ScrollKeys { get; set; }
        public int ScrollSpeed { get; set; }

        /// <summary>
        /// The part of the world that the control shows.
        /// </summary>
        public Rectangle WorldViewport
        {
            get { return new Rectangle(viewportLocation, ClientSize); }
        }

        public void SetViewportLocation(Point location)
        {
            viewportLocation = location;
            // Views for newly visible cells exist before the repaint draws them.
            LoadScreensInView();
            Invalidate();
        }

        public void CenterViewOn(int x, int y)
        {
            // Example: client 400x300, centre (512, 384) gives a viewport location of (312, 234).
            SetViewportLocation(new Point(x - ClientSize.Width / 2, y - ClientSize.Height / 2));
        }

        public virtual ScreenView CreateNewScreenView()
        {
            return new ScreenView();
        }

        /// <summary>
        /// The default loads every cell. Overrides decide which cells get a view.
        /// </summary>
        public virtual bool ShouldLoadScreen(CellIndex cellLocation)
        {
            return true;
        }

        /// <summary>
        /// Drops the views whose cells should no longer load and loads those in sight that should.
        /// </summary>
        public void ReevaluateEmptyScreens()
        {
            // AllLoadedViews is a copy, so removing entries inside this loop is allowed.
            foreach (var view in screens.AllLoadedViews)
            {
                if (!ShouldLoadScreen(view.GridLocation))
                    screens.Remove(view.GridLocation);
            }
            LoadScreensInView();
            Invalidate();
        }

        public void RedrawAll()
        {
            // The update scope makes each view's Redraw skip its own invalidation; EndUpdate then
            // repaints the whole control once.
            BeginUpdate();
            foreach (var view in screens.AllLoadedViews)
                view.Redraw();
            EndUpdate();
        }

        public void Redraw(CellIndex cell)
        {
            ScreenView view = screens.GetViewAt(cell);
            // A cell without a loaded view is ignored.
            if (view != null)
                view.Redraw();
        }

        /// <summary>
        /// Holds back repainting until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            updateDepth++;
        }

        public void EndUpdate()
        {
            // The guard keeps the depth from going negative, so an extra EndUpdate still triggers
            // a repaint instead of leaving later updates blocked.
            if (updateDepth > 0)
                updateDepth--;
            if (updateDepth == 0)
                Invalidate();
        }

        internal void InvalidateScreen(ScreenView view)
        {
            // Inside an update scope nothing is invalidated here; EndUpdate repaints everything
            // instead.
            if (updateDepth > 0)
                return;
            Rectangle r = view.WorldBounds;
            // Converts world bounds into client coordinates.
            r.Offset(-viewportLocation.X, -viewportLocation.Y);
            Invalidate(r);
        }

        static int FloorDiv(int a, int b)
        {
            // Rounds toward negative infinity, unlike C# integer division. For example, pixel -1
            // over 256 gives cell -1, while plain division would give 0.
            return (int)Math.Floor((double)a / b);
        }

        void LoadScreensInView()
        {
            // No views are created while there is no ROM.
            if (rom == null)
                return;

            Rectangle world = WorldViewport;
            int left = FloorDiv(world.Left, ScreenView.ScreenSize), top = FloorDiv(world.Top, ScreenView.ScreenSize);
            // Right and Bottom are exclusive, hence the -1. With location (0, 0) and client
            // 512x256, the cells are x 0 to 1 and y 0, where Right alone would add an unseen third
            // column. A zero-width client gives right -1 and loads nothing.
            int right = FloorDiv(world.Right - 1, ScreenView.ScreenSize), bottom = FloorDiv(world.Bottom - 1, ScreenView.ScreenSize);
            for (int y = top; y <= bottom; y++)
            {
                for (int x = left; x <= right; x++)
                {
                    var cell = new CellIndex(x, y);
                    // Cells that already have a view, or that ShouldLoadScreen rejects, are
                    // skipped.
                    if (screens.GetViewAt(cell) != null || !ShouldLoadScreen(cell))
                        continue;

                    ScreenView view = CreateNewScreenView();
                    // Host is needed so the view's Redraw can invalidate this control.
                    view.Host = this;
                    view.GridLocation = cell;
                    view.Rom = rom;
                    screens.Add(view);
                    // Render, not Redraw: every caller of LoadScreensInView repaints afterwards or
                    // is painting already.
                    view.Render();
                }
            }
        }

        /// <summary>
        /// The view under a point of the control, with the point's place inside that screen.
        /// </summary>
        protected ScreenView GetViewAtClientPoint(Point client, out Point screenPoint)
        {
            int wx = client.X + viewportLocation.X, wy = client.Y + viewportLocation.Y;
            // Example: client point (10, 20) with viewport (-300, 0) is world (-290, 20), cell
            // (-2, 0), screen point (222, 20).
            var cell = new CellIndex(FloorDiv(wx, ScreenView.ScreenSize), FloorDiv(wy, ScreenView.ScreenSize));
            screenPoint = new Point(wx - cell.X * ScreenView.ScreenSize, wy - cell.Y * ScreenView.ScreenSize);
            // Null for cells without a loaded view.
            return screens.GetViewAt(cell);
        }

        protected bool UserScrolling
        {
            get { return userScrolling; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LoadScreensInView();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Loads views before drawing, so a paint after any change to the view finds every
            // visible cell that should load.
            LoadScreensInView();

            // Nearest-neighbour keeps pixel edges sharp if an image is stretched.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            foreach (var view in screens.AllLoadedViews)
            {
                Rectangle r = view.WorldBounds;
                r.Offset(-viewportLocation.X, -viewportLocation.Y);
                // Only screens overlapping the region being repainted are drawn.
                if (r.IntersectsWith(e.ClipRectangle))
                    e.Graphics.DrawImage(view.GetScreenImage(), r);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Every key in ScrollKeys must be held, and Keys.None turns panning off. A press that
            // starts a pan is not passed to any screen.
            if (AllowUserScroll && ScrollKeys != Keys.None && (ModifierKeys & ScrollKeys) == ScrollKeys)
            {
                userScrolling = true;
                scrollStart = e.Location;
                scrollStartViewport = viewportLocation;
                return;
            }

            Point screenPoint;
            ScreenView view = GetViewAtClientPoint(e.Location, out screenPoint);
            if (view != null)
                view.RaiseMouseDown(e, screenPoint.X, screenPoint.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (userScrolling)
            {
                // Example: drag start (100, 100), viewport (0, 0), speed 2, mouse now at (90, 100)
                // gives viewport (20, 0), so the world follows the pointer.
                SetViewportLocation(new Point(
                    scrollStartViewport.X - (e.X - scrollStart.X) * ScrollSpeed,
                    scrollStartViewport.Y - (e.Y - scrollStart.Y) * ScrollSpeed));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button release ends a pan.
            userScrolling = false;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Every loaded view is told, not just the one last clicked.
            foreach (var view in screens.AllLoadedViews)
                view.RaiseLoseFocus();
        }
    }

    /// <summary>
    /// The loaded views of a ScreenViewport by cell.
    /// </summary>
    public class ScreenCollection
    {
        Dictionary<CellIndex, ScreenView> views = new Dictionary<CellIndex, ScreenView>();

        /// <summary>
        /// A copy, so views may be added or dropped while it is walked.
        /// </summary>
        public IEnumerable<ScreenView> AllLoadedViews
        {
            get { return new List<ScreenView>(views.Values); }
        }

        /// <summary>
        /// Null when no view is loaded for the cell.
        /// </summary>
        public ScreenView GetViewAt(CellIndex cell)
        {
            ScreenView view;
            // TryGetValue leaves view null when the cell is missing.
            views.TryGetValue(cell, out view);
            return view;
        }

        internal void Add(ScreenView view)
        {
            // Indexer assignment replaces any view already stored for the same cell.
            views[view.GridLocation] = view;
        }

        internal void Remove(CellIndex cell)
        {
            // Removing a cell that has no view does nothing.
            views.Remove(cell);
        }
    }
}
