/*
 * Renders a 32x32-tile name table and a list of placed sprites into a byte-per-pixel buffer, then
 * copies that buffer into an indexed bitmap. Callers fill NameTable and add sprites, then call
 * RenderTiles, then RenderSprites, then CopyToBitmap; sprites come after tiles so they land on
 * top. Tile and sprite patterns are read from sheets 128 pixels wide, with 16 tiles to a row, and
 * each sheet pixel is a colour 0-3. Pixels keeps its contents between calls, and added sprites
 * stay until ClearSprites.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Evrelor.Nes
{
    /// <summary>
    /// Draws a name table and a list of sprites into an 8-bit indexed bitmap. A background pixel
    /// is palette byte * 4 + colour; a sprite uses palette bytes from 4 on and leaves colour 0
    /// transparent.
    /// </summary>
    public class NameTableRenderer
    {
        /// <summary>
        /// With sprite palette 0 and offset 0, the base is (0 + 4) * 4 = 16, just past the 16
        /// indexes used by background palettes 0-3.
        /// </summary>
        public const int SpritePaletteBase = 4;

        struct PlacedSprite
        {
            public SpriteDef Def;
            public int X, Y, PaletteOffset;
        }

        List<PlacedSprite> sprites = new List<PlacedSprite>();

        /// <summary>
        /// There are no background patterns by default, so each tile pixel is just its palette byte
        /// * 4.
        /// </summary>
        public NameTableRenderer()
            : this(new SmallNameTable(), IndexedBitmap.Create(256, 256), null)
        {
        }

        public NameTableRenderer(SmallNameTable nameTable, Bitmap target, Bitmap patterns)
        {
            this.NameTable = nameTable;
            this.OutputBitmap = target;
            this.Patterns = patterns;
            // RenderTiles writes 32 × 8 = 256 rows and columns, so the target must be at least
            // 256x256.
            this.Pixels = new byte[target.Width * target.Height];
        }

        public SmallNameTable NameTable { get; private set; }
        public Bitmap OutputBitmap { get; private set; }
        public Bitmap Patterns { get; set; }
        public Bitmap SpritePatterns { get; set; }

        /// <summary>
        /// The image being drawn, one byte a pixel; CopyToBitmap writes it to OutputBitmap.
        /// </summary>
        public byte[] Pixels { get; private set; }

        public int Width
        {
            get { return OutputBitmap.Width; }
        }

        public int Height
        {
            get { return OutputBitmap.Height; }
        }

        public void ClearSprites()
        {
            sprites.Clear();
        }

        public void AddSprite(SpriteDef def, int x, int y, int paletteOffset)
        {
            sprites.Add(new PlacedSprite { Def = def, X = x, Y = y, PaletteOffset = paletteOffset });
        }

        /// <summary>
        /// Draws every tile of the name table; without Patterns each tile is colour 0.
        /// </summary>
        public void RenderTiles()
        {
            // The sheet is read once per call into a 128-byte-wide array, which matches the * 128
            // row step used below.
            byte[] patterns = Patterns == null ? null : IndexedBitmap.Read(Patterns);
            int w = Width;
            for (int ty = 0; ty < SmallNameTable.Height; ty++)
            {
                for (int tx = 0; tx < SmallNameTable.Width; tx++)
                {
                    TileEntry e = NameTable[tx, ty];
                    // Palette byte 2 gives base 8, so tile colours 0-3 become bitmap indexes 8-11.
                    int paletteBase = e.Palette * 4;
                    // Tile 0x23 lies at column 3, row 2 of the sheet: srcX = 24, srcY = 16.
                    int srcX = e.Tile % 16 * 8, srcY = e.Tile / 16 * 8;
                    for (int y = 0; y < 8; y++)
                    {
                        int dst = (ty * 8 + y) * w + tx * 8;
                        for (int x = 0; x < 8; x++)
                        {
                            int c = patterns == null ? 0 : patterns[(srcY + y) * 128 + srcX + x];
                            Pixels[dst + x] = (byte)(paletteBase + c);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the sprites in the order they were added.
        /// </summary>
        public void RenderSprites()
        {
            // Without a sprite sheet nothing is drawn, even if sprites were added.
            if (SpritePatterns == null || sprites.Count == 0)
                return;
            byte[] patterns = IndexedBitmap.Read(SpritePatterns);

            foreach (var s in sprites)
            {
                foreach (var t in s.Def.Tiles)
                {
                    // Each tile sits at its own offset from the sprite's position, and pixels
                    // outside the bitmap are skipped one at a time, so a sprite may hang off any
                    // edge.
                    int left = s.X + t.OffsetX, top = s.Y + t.OffsetY;
                    // For example, tile palette 1 with PaletteOffset 0 gives (1 + 4 + 0) * 4 = 20,
                    // so colours 1-3 become indexes 21-23.
                    int paletteBase = (t.Palette + SpritePaletteBase + s.PaletteOffset) * 4;
                    int srcX = t.Tile % 16 * 8, srcY = t.Tile / 16 * 8;
                    for (int y = 0; y < 8; y++)
                    {
                        for (int x = 0; x < 8; x++)
                        {
                            int px = left + x, py = top + y;
                            if (px < 0 || py < 0 || px >= Width || py >= Height)
                                continue;
                            // A flip mirrors the source read, not the destination: with HFlip,
                            // destination column 0 takes source column 7.
                            int sx = (t.Flip & Flip.HFlip) != 0 ? 7 - x : x;
                            int sy = (t.Flip & Flip.VFlip) != 0 ? 7 - y : y;
                            int c = patterns[(srcY + sy) * 128 + srcX + sx];
                            // Colour 0 is skipped, so the tile or earlier sprite underneath shows
                            // through; sprites added later draw over earlier ones.
                            if (c != 0)
                                Pixels[py * Width + px] = (byte)(paletteBase + c);
                        }
                    }
                }
            }
        }

        public void CopyToBitmap()
        {
            // The bitmap's palette is left as it is, so its colours must be set separately, for
            // example with CompositePalette.ApplyToBitmap.
            IndexedBitmap.Write(OutputBitmap, Pixels);
        }
    }
}
