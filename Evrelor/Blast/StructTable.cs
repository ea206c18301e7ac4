using Evrelor.Nes;

namespace Evrelor.Blast
{
    /// <summary>
    /// the structure defs: each is 4 combos, and blocks are made up of these.
    /// </summary>
    public class StructTable
    {
        public readonly byte[] data;
        public readonly pHRom structDefs;

        public Level Level { get; private set; }

        public int Count { get; set; }

        public StructTable(Level level)
        {
            this.Level = level;
            this.data = (byte[])level.Rom;
            // The structure table runs up to the block table: a gap of 0x100 bytes gives 64.
            Count = level.GetDataBlockSize(LevelDataPointers.StructDefs) / StructDef.Size;
            structDefs = level.GetDataOffset(LevelDataPointers.StructDefs);
        }

        public StructDef this[int i]
        {
            // Each structure is four combo indexes; i is not checked against Count.
            get { return new StructDef(data, structDefs + (StructDef.Size * i)); }
        }
    }

    /// <summary>
    /// A structure is 4 combos arranged in a 2x2 grid
    /// </summary>
    public struct StructDef
    {
        public const int Size = 4;

        //1 2
        //3 4
        byte[] data;
        pHRom offset;

        public StructDef(byte[] rom, pHRom offset)
        {
            this.data = rom;
            this.offset = offset;
        }

        /// <summary>
        /// comboIndex picks one of the four slots, 0-3; writes go to the image.
        /// </summary>
        public byte this[int comboIndex]
        {
            get { return data[comboIndex + (int)offset]; }
            set { data[comboIndex + (int)offset] = value; }
        }
    }
}
