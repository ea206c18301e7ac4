/*
 * Reads and writes one-bit scroll flags for a level in the array taken from the ROM, starting at
 * the level's scroll data offset. Row y has one byte of top flags at offset + y and one byte of
 * left flags eight bytes later, one bit per column. GetFlag and SetFlag use the left flags for
 * Horizontal and the top flags for Vertical, and throw for any other direction.
 */
using System;
using Evrelor.Nes;

namespace Evrelor.Blast
{
    public class LevelScrollMap
    {
        Level level;
        pHRom dataOffset;
        byte[] data;

        /// <summary>
        /// One mask per column, highest bit first; x is reduced modulo 8, so column 9 uses the same
        /// mask 0x40 as column 1.
        /// </summary>
        static byte[] bits = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };

        public LevelScrollMap(Level level)
        {
            this.level = level;
            this.data = level.Rom.data;
            this.dataOffset = level.ScrollDataOffset;
        }

        public bool GetTopFlag(int x, int y)
        {
            byte attr = data[(int)dataOffset + y];
            int hit = attr & bits[x % 8];
            return hit != 0;
        }

        public bool GetLeftFlag(int x, int y)
        {
            byte attr = data[(int)dataOffset + y + 8];
            int hit = attr & bits[x % 8];
            return hit != 0;
        }

        public bool GetFlag(int x, int y, ScrollDirection type)
        {
            if (type == ScrollDirection.Horizontal)
                return GetLeftFlag(x, y);
            else if (type == ScrollDirection.Vertical)
                return GetTopFlag(x, y);
            else
                throw new ArgumentException("Invalid ScrollDirection value specified.");
        }

        /// <summary>
        /// Example: SetTopFlag(2, 3, true) ORs 0x20 into the byte at offset + 3; with false it ANDs
        /// that byte with the complement of 0x20, clearing only that column's bit.
        /// </summary>
        public void SetTopFlag(int x, int y, bool value)
        {
            int pointer = (int)dataOffset + y;
            int attr = data[pointer];
            int c = bits[x % 8];

            if (value)
                attr |= c;
            else
                attr &= ~c;

            data[pointer] = (byte)attr;
        }

        public void SetLeftFlag(int x, int y, bool value)
        {
            int pointer = (int)dataOffset + y + 8;
            int attr = data[pointer];
            int c = bits[x % 8];

            if (value)
                attr |= c;
            else
                attr &= ~c;

            data[pointer] = (byte)attr;
        }

        public void SetFlag(int x, int y, ScrollDirection type, bool value)
        {
            if (type == ScrollDirection.Horizontal)
                SetLeftFlag(x, y, value);
            else if (type == ScrollDirection.Vertical)
                SetTopFlag(x, y, value);
            else
                throw new ArgumentException("Invalid ScrollDirection value specified.");
        }
    }
}
