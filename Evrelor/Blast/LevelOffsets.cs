/*
 * Holds fixed ROM locations for finding level data: two start point tables, the object data
 * pointer list, and a sixteen-slot table. Each slot gives where its level pointer sits, which
 * Bank16 bank holds the map, and where its background and sprite patterns start. Slots are looked
 * up by position in Levels, so their order matters. LevelOffsets bundles one slot's values and
 * derives the scroll data pointer location from the level pointer location.
 */
using Evrelor.Nes;

namespace Evrelor.Blast
{
    public static class LevelOffsetsList
    {
        public static readonly pUhRom OverheadStartPointTable = (pUhRom)0x1C5A2;
        public static readonly pUhRom TankStartPointTable = (pUhRom)0x1CA3B;

        public static pUhRom ObjectData_LevelPointerList = (pUhRom)0xE174;

        /// <summary>
        /// The slot order does not follow bank order: slot 9 uses tankBank between overheadBank1
        /// slots, and slots 12 and 13 point below slot 11 in the same bank, so entries cannot be
        /// computed from the slot number. Pattern offsets repeat across slots, for example sprite
        /// patterns at 0x30000 for slots 8 to 15.
        /// </summary>
        public static readonly LevelOffsets[] Levels = new LevelOffsets[16] {
            new LevelOffsets {
                // Within a bank, level pointer locations step by four bytes, so the scroll data
                // pointer two bytes after each one ends before the next slot's pointer.
                LevelPointerLocation = (pUhRom)0x0,
                LevelMapBank = Bank16.overheadBank0,
                BgPatterns = (pUhRom)0x28000,
                SpritePatterns = (pUhRom)0x20000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x4,
                LevelMapBank = Bank16.overheadBank0,
                BgPatterns = (pUhRom)0x29000,
                SpritePatterns = (pUhRom)0x21000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x8,
                LevelMapBank = Bank16.overheadBank0,
                BgPatterns = (pUhRom)0x2A000,
                SpritePatterns = (pUhRom)0x23000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0xC,
                LevelMapBank = Bank16.overheadBank0,
                BgPatterns = (pUhRom)0x2B000,
                SpritePatterns = (pUhRom)0x20000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x10,
                LevelMapBank = Bank16.overheadBank0,
                BgPatterns = (pUhRom)0x2C000,
                SpritePatterns = (pUhRom)0x22000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x4000,
                LevelMapBank = Bank16.overheadBank1,
                BgPatterns = (pUhRom)0x2D000,
                SpritePatterns = (pUhRom)0x21000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x4004,
                LevelMapBank = Bank16.overheadBank1,
                BgPatterns = (pUhRom)0x2E000,
                SpritePatterns = (pUhRom)0x20000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x4008,
                LevelMapBank = Bank16.overheadBank1,
                BgPatterns = (pUhRom)0x2F000,
                SpritePatterns = (pUhRom)0x21000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x400C,
                LevelMapBank = Bank16.overheadBank1,
                BgPatterns = (pUhRom)0x31000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x8004,
                LevelMapBank = Bank16.tankBank,
                BgPatterns = (pUhRom)0x33000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x4010,
                LevelMapBank = Bank16.overheadBank1,
                BgPatterns = (pUhRom)0x32000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x8010,
                LevelMapBank = Bank16.tankBank,
                BgPatterns = (pUhRom)0x34000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x8000,
                LevelMapBank = Bank16.tankBank,
                BgPatterns = (pUhRom)0x32000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x8008,
                LevelMapBank = Bank16.tankBank,
                BgPatterns = (pUhRom)0x33000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x8014,
                LevelMapBank = Bank16.tankBank,
                BgPatterns = (pUhRom)0x34000,
                SpritePatterns = (pUhRom)0x30000,
            },
            new LevelOffsets {
                LevelPointerLocation = (pUhRom)0x800C,
                LevelMapBank = Bank16.tankBank,
                BgPatterns = (pUhRom)0x31000,
                SpritePatterns = (pUhRom)0x30000,
            },
        };
    }

    /// <summary>
    /// One slot's ROM locations; being a struct, a copy taken from Levels can be changed without
    /// touching the table entry.
    /// </summary>
    public struct LevelOffsets
    {
        public pUhRom LevelPointerLocation;
        public Bank16 LevelMapBank;
        public pUhRom BgPatterns;
        public pUhRom SpritePatterns;
        /// <summary>
        /// Adds two to the level pointer location: slot 0 at 0x0 gives 0x2, and slot 5 at 0x4000
        /// gives 0x4002.
        /// </summary>
        public pUhRom GetScrollDataPointerLocation() { return LevelPointerLocation + 2; }
    }
}
