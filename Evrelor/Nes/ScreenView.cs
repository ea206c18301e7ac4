/*
 * Renders one 256x256 screen into an 8-bit indexed bitmap through a NameTableRenderer, which is
 * built on first use by CreateScreenRenderer. Protected hooks let subclasses supply the palettes,
 * name table contents, sprites and extra drawing. A ScreenViewport sets Host and GridLocation,
 * feeds mouse and focus events in through the internal Raise methods, and paints the image at
 * WorldBounds. Redraw renders and then asks the host to repaint this screen's area. Render alone
 * only updates the image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Evrelor.Nes
{
    /// <summary>
    /// One 256x256 screen of a ScreenViewport, drawn into an 8-bit indexed bitmap. Render runs
    /// the steps in order: before-render, load palettes, construct the name table, draw its
    /// tiles, construct and draw the sprites, apply the palettes, CustomRender, after-render.
    /// </summary>
    public class ScreenView
    {
        /// <summary>
        /// Serves as both bitmap dimensions and the step of the world grid.
        /// </summary>
        public const int ScreenSize = 256;

        /// <summary>
        /// Colours 0xC0-0xC9, which subclasses use for outlines.
        /// </summary>
        static readonly Color[] outlineColors = {
            Color.Yellow, Color.Cyan, Color.White, Color.Red, Color.Lime,
            Color.Orange, Color.Blue, Color.Pink, Color.Magenta, Color.Gray
        };
        /// <summary>
        /// Ten outline colours from here fill palette entries 0xC0 through 0xC9.
        /// </summary>
        public const int OutlineColorIndex = 0xC0;

        Bitmap screenBitmap;
        NameTableRenderer renderer;

        public ScreenView()
        {
            screenBitmap = IndexedBitmap.Create(ScreenSize, ScreenSize);
            // The palette read from a GDI+ bitmap is a copy, so the edited palette has to be
            // assigned back further down for the changes to take effect.
            ColorPalette p = screenBitmap.Palette;
            for (int i = 0; i < p.Entries.Length; i++)
                p.Entries[i] = Color.Black;
            for (int i = 0; i < outlineColors.Length; i++)
                p.Entries[OutlineColorIndex + i] = outlineColors[i];
            screenBitmap.Palette = p;
        }

        public ScreenViewport Host { get; internal set; }
        public CellIndex GridLocation { get; internal set; }
        public Rom Rom { get; set; }

        /// <summary>
        /// The screen's area in world pixels.
        /// </summary>
        public Rectangle WorldBounds
        {
            // Example: GridLocation (2, 1) gives (512, 256, 256, 256).
            get { return new Rectangle(GridLocation.X * ScreenSize, GridLocation.Y * ScreenSize, ScreenSize, ScreenSize); }
        }

        public Rectangle Selection { get; set; }
        public Bitmap Patterns { get; set; }
        public Bitmap SpritePatterns { get; set; }

        protected Bitmap ScreenBitmap
        {
            get { return screenBitmap; }
        }

        public NameTableRenderer Renderer
        {
            get
            {
                // The renderer is built on demand rather than in the constructor, so a subclass's
                // CreateScreenRenderer override runs on a fully constructed object.
                if (renderer == null)
                    renderer = CreateScreenRenderer();
                return renderer;
            }
        }

        public SmallNameTable NameTable
        {
            get { return Renderer.NameTable; }
        }

        public Bitmap GetScreenImage()
        {
            return Renderer.OutputBitmap;
        }

        protected virtual NameTableRenderer CreateScreenRenderer()
        {
            // The default renderer draws into this view's indexed ScreenBitmap with a fresh, empty
            // SmallNameTable.
            return new NameTableRenderer(new SmallNameTable(), ScreenBitmap, null);
        }

        /// <summary>
        /// Renders the screen and has the host show it.
        /// </summary>
        public void Redraw()
        {
            Render();
            // Host is null for a view not added by a viewport; then only the image is updated.
            if (Host != null)
                Host.InvalidateScreen(this);
        }

        public void Render()
        {
            OnBeforeRender();

            // Both palettes are gathered before any drawing, but applied only after tiles and
            // sprites are drawn.
            var bgPalette = new ReturnEventArgs<CompositePalette>();
            OnLoadBgPalette(bgPalette);
            var spritePalette = new ReturnEventArgs<CompositePalette>();
            OnLoadSpritePalette(spritePalette);

            OnConstructNametable();

            NameTableRenderer r = Renderer;
            // The pattern images are copied onto the renderer on every render, so a change to
            // Patterns or SpritePatterns shows at the next Render.
            r.Patterns = Patterns;
            r.SpritePatterns = SpritePatterns;
            r.RenderTiles();
            // ClearSprites runs before the sprite hook and RenderSprites after it, so the sprites
            // drawn are the ones the hook adds.
            r.ClearSprites();
            OnConstructSpriteList(r);
            r.RenderSprites();

            // The background palette is applied from slot 0 and the sprite palette from slot 16.
            // Both act on the image GetScreenImage returns.
            ApplyBgPalette(bgPalette.ReturnValue, 0);
            ApplySpritePalette(spritePalette.ReturnValue, 16);

            // CustomRender draws on the renderer's pixel buffer before CopyToBitmap. Its drawing
            // therefore reaches the output image, which it would not if it ran after the copy.
            CustomRender(new Blitter(r.Pixels, r.Width, r.Height));
            r.CopyToBitmap();

            OnAfterRender();
        }

        protected virtual void OnBeforeRender() { }
        protected virtual void OnLoadBgPalette(ReturnEventArgs<CompositePalette> result) { }
        protected virtual void OnLoadSpritePalette(ReturnEventArgs<CompositePalette> result) { }
        protected virtual void OnConstructNametable() { }
        protected virtual void OnConstructSpriteList(NameTableRenderer nametable) { }

        /// <summary>
        /// An empty palette leaves the bitmap's colours as they were.
        /// </summary>
        protected virtual void ApplyBgPalette(CompositePalette palette, int paletteIndex)
        {
            if (!palette.IsEmpty)
                palette.ApplyToBitmap(GetScreenImage(), paletteIndex);
        }

        protected virtual void ApplySpritePalette(CompositePalette palette, int paletteIndex)
        {
            if (!palette.IsEmpty)
                palette.ApplyToBitmap(GetScreenImage(), paletteIndex);
        }

        protected virtual void CustomRender(Blitter b) { }
        protected virtual void OnAfterRender() { }

        /// <summary>
        /// A press on this screen; x and y are inside it (0-255).
        /// </summary>
        protected virtual void OnMouseDown(MouseEventArgs e, int x, int y) { }
        protected virtual void OnLoseFocus() { }

        /// <summary>
        /// Internal entry points through which the viewport reaches the protected mouse and focus
        /// hooks.
        /// </summary>
        internal void RaiseMouseDown(MouseEventArgs e, int x, int y)
        {
            OnMouseDown(e, x, y);
        }

        internal void RaiseLoseFocus()
        {
            OnLoseFocus();
        }
    }
}
