/*
 * Represents one level of the ROM and builds views of its data. The constructor picks the level's
 * offsets entry, selects a mapper from the map bank, and reads the level's data pointer table. It
 * then creates the pattern tables, definition tables, scroll map, map and object list, each given
 * this Level. The fields those objects could read (rom, offsets, mapper, pointers) are assigned
 * before any of them is created. The pointer helpers turn CPU addresses into file offsets through
 * this level's mapper. A data block's size is taken from the gap to the next pointer.
 */
using System;
using Evrelor.Nes;
using Evrelor.Nes.Mappers;

namespace Evrelor.Blast
{
    public class Level
    {
        public const int LevelWidth_Pixels = 2048;
        public const int LevelHeight_Pixels = 2048;

        private BlastRom rom;
        private PointerTable dataPointers;
        private Bank16 levelDataBank;
        private LevelOffsets dataOffsets;
        private Mapper mapper;

        private BlastBgPatternTable bgPatterns;
        private BlastSpritePatternTable spritePatterns;

        pHRom ObjectData_LevelPointerTable = (pHRom)0xE174;

        public Level(BlastRom rom, int index)
        {
            this.rom = rom;
            this.Index = index;

            // Indices 0–7 are named "Level 1" to "Level 8". Other indices wrap modulo 8, so index
            // 10 becomes "Level 3 (overhead)".
            if (IsTankLevel)
                LevelName = "Level " + (index + 1);
            else
                LevelName = "Level " + (index % 8 + 1) + " (overhead)";

            this.dataOffsets = LevelOffsetsList.Levels[this.Index];
            this.levelDataBank = dataOffsets.LevelMapBank;
            // The bank's integer value divided by 16384 (one 16 KB bank) selects the mapper. For
            // example, 32768 selects mapper 2.
            this.mapper = rom.Mappers[(int)dataOffsets.LevelMapBank / 16384];

            // The table's location is itself read from a pointer stored in the ROM.
            this.dataPointers = new PointerTable(rom, GetLevelDataPointersOffset());

            this.bgPatterns = new BlastBgPatternTable(this);
            this.spritePatterns = new BlastSpritePatternTable(this);

            this.ComboDefs = new ComboTable(this);
            this.StructDefs = new StructTable(this);
            this.BlockDefs = new BlockTable(this);
            this.ScrollMap = new LevelScrollMap(this);
            Map = new LevelMap(this);
            ObjectData = new LevelObjectList(this);
        }

        public BlastRom Rom
        {
            get { return rom; }
        }
        public int Index { get; private set; }

        public LevelIndex LevelIndex
        {
            get { return (LevelIndex)Index; }
        }

        public bool IsTankLevel
        {
            // Indices 0–7 are tank levels, matching the naming in the constructor.
            get { return Index < 8; }
        }

        public string LevelName { get; private set; }

        public PatternTable BgPatterns
        {
            get { return bgPatterns; }
        }
        public PatternTable SpritePatterns
        {
            get { return spritePatterns; }
        }
        public ComboTable ComboDefs { get; private set; }
        public StructTable StructDefs { get; private set; }
        public BlockTable BlockDefs { get; private set; }
        public LevelMap Map { get; private set; }
        public LevelScrollMap ScrollMap { get; private set; }

        public pHRom BgPatternOffset
        {
            get { return dataOffsets.BgPatterns.Headered; }
        }
        public pHRom SpritePatternOffset
        {
            get { return dataOffsets.SpritePatterns.Headered; }
        }

        #region Object Loading
        public LevelObjectList ObjectData { get; private set; }
        #endregion

        public pCpu GetDataPointer(LevelDataPointers dataType)
        {
            return dataPointers[(int)dataType];
        }

        public pHRom GetDataOffset(LevelDataPointers dataType)
        {
            return mapper.ToOffset(GetDataPointer(dataType));
        }

        /// <summary>
        /// The map block is a fixed 1024 bytes. Any other block's size is the offset of the next
        /// pointer type minus its own offset. For example, 0x1200 to 0x1340 gives 0x140. This
        /// assumes the data for type+1 follows directly.
        /// </summary>
        public int GetDataBlockSize(LevelDataPointers type)
        {
            if (type == LevelDataPointers.Map)
                return 1024;

            pHRom start = GetDataOffset(type);
            pHRom end = GetDataOffset(type + 1);
            return end.Offset - start.Offset;
        }

        public pHRom ScrollDataOffset
        {
            get
            {
                // Reads a CPU pointer from the level's scroll-pointer location and maps it to a
                // file offset.
                pHRom ptr = dataOffsets.GetScrollDataPointerLocation().Headered;
                return ToOffset(rom.GetPtr(ptr));
            }
        }

        public void SetDataPointer(LevelDataPointers dataType, pCpu pointer)
        {
            // Changes the same table that GetDataPointer and GetDataOffset read.
            dataPointers[(int)dataType] = pointer;
        }

        public CompositePalette BgPalette
        {
            get
            {
                pCpu pointer = GetDataPointer(LevelDataPointers.Palette);
                pHRom offset = mapper.ToOffset(pointer);

                // Reads the palette out of the whole ROM byte array at the mapped offset.
                return new CompositePalette((byte[])rom, offset);
            }
        }

        public LevelPoint StartPoint
        {
            // Start points are stored on the ROM, indexed by this level's Index, not on Level
            // itself.
            get { return rom.StartPoints[Index]; }
            set { rom.StartPoints[Index] = value; }
        }

        private pHRom GetLevelDataPointersOffset()
        {
            pUhRom tablelocation = dataOffsets.LevelPointerLocation;
            // The stored location is unheadered, so it is cast to a headered offset before the
            // pointer is read.
            pCpu pointer = rom.GetPtr((pHRom)tablelocation);

            return ToOffset(pointer);
        }

        private pHRom ToOffset(pCpu pointer)
        {
            return mapper.ToOffset(pointer);
        }

        private pCpu ToAddress(pHRom pointer)
        {
            return mapper.ToAddress(pointer);
        }
    }

    class MapScreenView : ScreenView
    {
        public MapScreenView()
        {
        }
    }

}
