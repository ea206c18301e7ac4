/*
 * Gives indexed access to passage records stored in the ROM as three tables of Count bytes each:
 * level, then X, then Y, so passage i uses one byte of each. Passage is a small handle holding the
 * list and an index, and each property read or write goes to the ROM through the list. A passage's
 * destination is the passage whose index differs only in the lowest bit.
 */
using System;
using Evrelor.Nes;

namespace Evrelor.Blast
{
    public class PassageList
    {
        public static int Count = 108;

        static pHRom levelDataOffset = RomOffsets.PassageData.Headered;
        /// <summary>
        /// Static initializers run in textual order, so Count is already 108 here: the X table
        /// begins 108 bytes after the level table and the Y table 216 bytes after it.
        /// </summary>
        static pHRom xDataOffset = levelDataOffset + Count;
        static pHRom yDataOffset = xDataOffset + Count;

        BlastRom rom;

        public PassageList(BlastRom rom)
        {
            this.rom = rom;
        }

        public Passage this[int index]
        {
            get
            {
                return new Passage(this, index);
            }
        }

        public LevelIndex GetLevel(int index)
        {
            // Levels are stored XORed with 0x08 and SetLevel applies the same XOR, so a stored
            // byte 0x0A reads as level 2 and writing level 2 stores 0x0A again.
            return (LevelIndex)(rom[levelDataOffset + index] ^ 0x08);
        }

        public void SetLevel(int index, LevelIndex value)
        {
            rom[levelDataOffset + index] = (byte)((int)value ^ 0x08);
        }

        public int GetX(int index)
        {
            return rom[xDataOffset + index];
        }

        public void SetX(int index, int value)
        {
            rom[xDataOffset + index] = (byte)value;
        }

        public int GetY(int index)
        {
            return rom[yDataOffset + index];
        }

        public void SetY(int index, int value)
        {
            rom[yDataOffset + index] = (byte)value;
        }
    }

    public struct Passage
    {
        public const int byteCount = 3;
        private PassageList list;
        private int index;

        public static Passage Empty = new Passage();

        public Passage(PassageList list, int index)
        {
            this.list = list;
            this.index = index;
        }

        public LevelIndex Level
        {
            get { return list.GetLevel(index); }
            set { list.SetLevel(index, value); }
        }

        public int X
        {
            get { return list.GetX(index); }
            set { list.SetX(index, value); }
        }

        public int Y
        {
            get { return list.GetY(index); }
            set { list.SetY(index, value); }
        }

        public Passage GetDestination()
        {
            // Flipping the lowest bit pairs indexes 4 and 5 with each other in both directions.
            return new Passage(list, index ^ 1);
        }

        public bool IsTankLevel
        {
            get { return (int)Level < 8; }
        }

        public int Index { get { return index; } }

        /// <summary>
        /// Empty and default Passage values have no list, so every member but IsEmpty and Index
        /// would dereference null.
        /// </summary>
        public bool IsEmpty
        {
            get { return (list == null); }
        }
    }
}
