/*
 * Recolours a pattern image of colour indexes into a 128x128 bitmap shown by the base box, using a
 * four-colour Palette, and outlines the selected tile in yellow. Setting Patterns or Palette
 * re-renders, except inside a BeginUpdate/EndUpdate scope or while no patterns are set. The
 * closing EndUpdate renders. A left click selects a tile from the 16x16 grid scaled to the
 * control's width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evrelor
{
    /// <summary>
    /// Shows the 256 tiles of a pattern image in four colours; a click selects a tile.
    /// </summary>
    public class PatternTableControl : iLab.InterpolatedBox
    {
        const int TilesPerRow = 16;

        Bitmap patterns;
        Color[] palette;
        int selectedPatternIndex;
        int updateDepth;
        /// <summary>
        /// One bitmap for the control's lifetime; Render overwrites its pixels in place.
        /// </summary>
        Bitmap renderedPatterns = new Bitmap(Nes.PatternTable.ImageSize, Nes.PatternTable.ImageSize);

        public PatternTableControl()
        {
            Image = renderedPatterns;
        }

        /// <summary>
        /// A 128x128 image of colour indexes 0-3.
        /// </summary>
        public Bitmap Patterns
        {
            get { return patterns; }
            set { patterns = value; Render(); }
        }

        /// <summary>
        /// The four colours the tiles are shown in.
        /// </summary>
        public Color[] Palette
        {
            get { return palette; }
            set { palette = value; Render(); }
        }

        public int SelectedPatternIndex
        {
            get { return selectedPatternIndex; }
            set { selectedPatternIndex = value; Invalidate(); }
        }

        /// <summary>
        /// The tiles in their colours, 128x128.
        /// </summary>
        public Bitmap RenderedPatterns
        {
            get { return renderedPatterns; }
        }

        public void BeginUpdate()
        {
            updateDepth++;
        }

        public void EndUpdate()
        {
            if (updateDepth > 0)
                updateDepth--;
            // Render returns early while the depth is above zero, so only the outermost EndUpdate
            // actually redraws.
            Render();
        }

        void Render()
        {
            if (updateDepth > 0 || patterns == null)
                return;

            var indexes = Nes.IndexedBitmap.Read(patterns);
            for (int y = 0; y < Nes.PatternTable.ImageSize; y++)
            {
                for (int x = 0; x < Nes.PatternTable.ImageSize; x++)
                {
                    // Masking keeps the low two bits, so index 6 becomes colour 2. Palette must
                    // have at least four entries by the time patterns are rendered.
                    int c = indexes[y * Nes.PatternTable.ImageSize + x] & 3;
                    renderedPatterns.SetPixel(x, y, palette[c]);
                }
            }
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            // Example: width 256 gives 16-pixel tiles, so a click at (40, 20) picks column 2, row
            // 1, index 18. Leftover pixels past 16 tiles are ignored.
            int tileSize = ClientSize.Width / TilesPerRow;
            int x = e.X / tileSize, y = e.Y / tileSize;
            if (x < TilesPerRow && y < TilesPerRow)
                SelectedPatternIndex = x + y * TilesPerRow;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            int tileSize = ClientSize.Width / TilesPerRow;
            int i = selectedPatternIndex;
            // Index 18 with 16-pixel tiles outlines (32, 16). Size is tile size minus 1 because
            // DrawRectangle covers one extra pixel.
            pe.Graphics.DrawRectangle(Pens.Yellow, i % TilesPerRow * tileSize, i / TilesPerRow * tileSize, tileSize - 1, tileSize - 1);
        }
    }
}
