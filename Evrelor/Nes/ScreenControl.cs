/*
 * Draws one screen of a ROM on a WinForms control by handing the rendering to a private ScreenView
 * subclass, whose render hooks forward to this control's protected virtual methods. A subclass of
 * the control can therefore shape the screen by overriding those methods. Each paint with a ROM
 * set runs a full render and draws the result at its native size. Setting Rom requests a repaint.
 * The pattern images are only stored on the view and are picked up by the next render.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evrelor.Nes
{
    /// <summary>
    /// A control that draws one name table 1:1 at (0, 0). It renders through a ScreenView whose
    /// steps call this control's virtual methods, in the same order.
    /// </summary>
    public class ScreenControl : Control
    {
        ControlView view;

        public ScreenControl()
        {
            // The view keeps a reference back to this control, which is how its render steps reach
            // the overrides.
            view = new ControlView(this);
            // User painting with double buffering means the screen is drawn off-screen and shown
            // in one step; the background is painted inside the paint message.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Nothing is drawn while Rom is null.
        /// </summary>
        public Rom Rom
        {
            get { return view.Rom; }
            set
            {
                view.Rom = value;
                // The repaint draws the new ROM. With null, OnPaint draws only what the base
                // control paints.
                Invalidate();
            }
        }

        public Bitmap Patterns
        {
            get { return view.Patterns; }
            set { view.Patterns = value; }
        }

        public Bitmap SpritePatterns
        {
            get { return view.SpritePatterns; }
            set { view.SpritePatterns = value; }
        }

        public SmallNameTable NameTable
        {
            // Reading this builds the view's renderer if it does not exist yet, because ScreenView
            // creates it on first access.
            get { return view.NameTable; }
        }

        /// <summary>
        /// Renders the screen and returns its 256x256 indexed image.
        /// </summary>
        public Bitmap GetScreenImage()
        {
            // Render must come first, because the image is the renderer's output and Render is
            // what copies the drawn pixels into it.
            view.Render();
            return view.GetScreenImage();
        }

        protected virtual void BeforeRender() { }
        protected virtual void LoadBgPalette(ReturnEventArgs<CompositePalette> e) { }
        protected virtual void LoadSpritePalette(ReturnEventArgs<CompositePalette> e) { }

        /// <summary>
        /// The base clears the name table.
        /// </summary>
        protected virtual void ConstructNametable()
        {
            NameTable.Clear();
        }

        protected virtual void ConstructSpriteList(EventArgs<NameTableRenderer> e) { }
        protected virtual void AfterRender() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The image is drawn into a 256x256 rectangle at the origin, so it appears unscaled
            // whatever the control's size.
            if (Rom != null)
                e.Graphics.DrawImage(GetScreenImage(), new Rectangle(0, 0, ScreenView.ScreenSize, ScreenView.ScreenSize));
        }

        /// <summary>
        /// Adapter that turns each ScreenView render hook into a call on the owning control's
        /// matching virtual method.
        /// </summary>
        class ControlView : ScreenView
        {
            ScreenControl owner;

            public ControlView(ScreenControl owner)
            {
                this.owner = owner;
            }

            protected override void OnBeforeRender() { owner.BeforeRender(); }
            protected override void OnLoadBgPalette(ReturnEventArgs<CompositePalette> result) { owner.LoadBgPalette(result); }
            protected override void OnLoadSpritePalette(ReturnEventArgs<CompositePalette> result) { owner.LoadSpritePalette(result); }
            protected override void OnConstructNametable() { owner.ConstructNametable(); }
            /// <summary>
            /// Wraps the renderer in event arguments, so the control's hook gets the renderer that
            /// RenderSprites draws from next.
            /// </summary>
            protected override void OnConstructSpriteList(NameTableRenderer nametable) { owner.ConstructSpriteList(new EventArgs<NameTableRenderer>(nametable)); }
            protected override void OnAfterRender() { owner.AfterRender(); }
        }
    }
}
