/*
 * Views 48 ROM bytes at Offset as an 8-by-6 grid of block indices, stored row by row, read and
 * written in place.
 */
using Evrelor;
using Evrelor.Nes;

namespace GearTool
{
    class ScreenLayout
    {
        public const int ScreenLayoutSize = 48;
        public const int ScreenLayoutWidth = 8;
        public const int ScreenLayoutHeight = 6;

        public ScreenLayout(GearRom rom, pHRom offset)
        {
            this.Rom = rom;
            this.Offset = offset;
        }

        public GearRom Rom { get; private set; }
        public pHRom Offset { get; private set; }

        public int GetBlockIndex(int x, int y)
        {
            // Cell (3,2) is at byte Offset + 3 + 2*8 = Offset + 19.
            return this.Rom[this.Offset + x + y * ScreenLayoutWidth];
        }

        public void SetBlockIndex(int x, int y, byte value)
        {
            this.Rom[this.Offset + x + y * ScreenLayoutWidth] = value;
        }
    }
}
