/*
 * Reads and writes a level's map block indexes straight in the ROM bytes, one byte a cell, row by
 * row from the map's data offset, and wraps coordinates into the map's range.
 */
using Evrelor.Nes;

namespace Evrelor.Blast
{
    /// <summary>
    /// The level's 32x32 block indexes, row by row.
    /// </summary>
    public class LevelMap
    {
        public const int Width = 32;
        public const int Height = 32;

        byte[] data;
        pHRom offset;

        public LevelMap(Level level)
        {
            this.data = (byte[])level.Rom;
            this.offset = level.GetDataOffset(LevelDataPointers.Map);
        }

        public int GetBlockIndex(int x, int y)
        {
            // Cell (3, 2) is at offset + 2 * 32 + 3 = offset + 67; coordinates are used as given
            // here, without wrapping.
            return data[offset.Offset + y * Width + x];
        }

        public void SetBlockIndex(int x, int y, int blockIndex)
        {
            // The cast keeps only the low eight bits, so a block index has to fit in 0-255.
            data[offset.Offset + y * Width + x] = (byte)blockIndex;
        }

        /// <summary>
        /// Brings x into 0-31, so 33 gives 1 and -1 gives 31.
        /// </summary>
        public static int WrapX(int x)
        {
            return (x % Width + Width) % Width;
        }

        public static int WrapY(int y)
        {
            return (y % Height + Height) % Height;
        }
    }
}
