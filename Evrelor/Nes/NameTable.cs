namespace Evrelor.Nes
{
    /// <summary>
    /// A tile index and the palette byte it is drawn with.
    /// </summary>
    public struct TileEntry
    {
        public byte Tile;
        public byte Palette;

        public TileEntry(byte tile, byte palette)
        {
            this.Tile = tile;
            this.Palette = palette;
        }
    }

    /// <summary>
    /// 32x32 tiles: one 256x256 screen.
    /// </summary>
    public class SmallNameTable
    {
        public const int Width = 32;
        public const int Height = 32;

        TileEntry[] entries = new TileEntry[Width * Height];

        public TileEntry this[int x, int y]
        {
            get { return entries[x + y * Width]; }
            set { entries[x + y * Width] = value; }
        }

        public void Clear()
        {
            entries = new TileEntry[Width * Height];
        }

        /// <summary>
        /// Sets the tile and keeps the palette.
        /// </summary>
        public void SetTile(int x, int y, int tile)
        {
            entries[x + y * Width].Tile = (byte)tile;
        }

        /// <summary>
        /// Sets the palette and keeps the tile.
        /// </summary>
        public void SetPalette(int x, int y, int palette)
        {
            entries[x + y * Width].Palette = (byte)palette;
        }
    }

    /// <summary>
    /// A SmallNameTable typed by the data its screen's cells come from.
    /// </summary>
    public class SmallExtendedNameTable<T> : SmallNameTable
    {
    }
}
