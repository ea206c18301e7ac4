using System;

namespace Evrelor.Nes
{
    [Flags]
    public enum Flip
    {
        None = 0,
        HFlip = 1,
        VFlip = 2
    }

    public enum SpriteAlign
    {
        UpperLeft
    }

    /// <summary>
    /// One 8x8 tile of a sprite. X and Y are read as signed bytes, so 0x100 - 8 places the tile 8
    /// pixels left of (or above) the sprite's position.
    /// </summary>
    public struct SpriteTile
    {
        public byte Tile;
        public byte X;
        public byte Y;
        public Flip Flip;
        public byte Palette;

        public SpriteTile(byte tile, byte x, byte y, Flip flip, byte palette)
        {
            this.Tile = tile;
            this.X = x;
            this.Y = y;
            this.Flip = flip;
            this.Palette = palette;
        }

        public int OffsetX
        {
            get { return (sbyte)X; }
        }

        public int OffsetY
        {
            get { return (sbyte)Y; }
        }
    }

    /// <summary>
    /// A sprite made of tiles placed relative to its position.
    /// </summary>
    public class SpriteDef
    {
        public SpriteDef(params SpriteTile[] tiles)
        {
            this.Tiles = tiles;
        }

        public SpriteTile[] Tiles { get; private set; }

        public static SpriteDef FromSquareLayout(int width, int palette, params byte[] tiles)
        {
            return FromSquareLayoutAligned(width, palette, SpriteAlign.UpperLeft, tiles);
        }

        public static SpriteDef FromSquareLayoutAligned(int width, int palette, SpriteAlign align, byte[] tiles)
        {
            return FromSquareLayoutAligned(width, palette, align, tiles, 0, 0);
        }

        /// <summary>
        /// Lays the tiles out row by row, width tiles a row, from (offsetX, offsetY).
        /// </summary>
        public static SpriteDef FromSquareLayoutAligned(int width, int palette, SpriteAlign align, byte[] tiles, int offsetX, int offsetY)
        {
            var result = new SpriteTile[tiles.Length];
            for (int i = 0; i < tiles.Length; i++)
            {
                int x = i % width * 8 + offsetX;
                int y = i / width * 8 + offsetY;
                result[i] = new SpriteTile(tiles[i], (byte)x, (byte)y, Flip.None, (byte)palette);
            }
            return new SpriteDef(result);
        }
    }
}
