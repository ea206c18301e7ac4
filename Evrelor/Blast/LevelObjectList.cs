/*
 * Reads and writes a level's object records in place in the ROM bytes. The constructor takes the
 * level's object data pointer and turns it into a byte offset through bank 3's mapper. Each
 * accessor then finds its record from that offset, and the indexer hands out ObjectInstance values
 * bound to this list and an index.
 */
using Evrelor.Nes;
using Evrelor.Nes.Mappers;

namespace Evrelor.Blast
{
    /// <summary>
    /// A level's objects: one count byte, then 3 bytes an object: type, X, Y.
    /// </summary>
    public class LevelObjectList
    {
        public const int ObjectSize = 3;
        /// <summary>
        /// The object pointer list lies in bank 3, and so does the data it points to.
        /// </summary>
        const int ObjectDataBank = 3;

        byte[] data;
        pHRom offset;

        public LevelObjectList(Level level)
        {
            BlastRom rom = level.Rom;
            Mapper mapper = rom.Mappers[ObjectDataBank];
            this.data = (byte[])rom;
            this.offset = mapper.ToOffset(rom.GetObjectDataOffset(level.Index));
        }

        public int Count
        {
            // Read from the ROM on every call, so it follows any change to that byte.
            get { return data[offset.Offset]; }
        }

        public ObjectInstance this[int index]
        {
            get { return new ObjectInstance(this, index); }
        }

        int RecordOffset(int index)
        {
            // Skips the count byte: index 2 starts at offset + 1 + 6 = offset + 7, with type, X
            // and Y at +0, +1 and +2.
            return offset.Offset + 1 + index * ObjectSize;
        }

        public TankObjectType GetObjType(int index)
        {
            return (TankObjectType)data[RecordOffset(index)];
        }

        public void SetObjType(int index, TankObjectType type)
        {
            data[RecordOffset(index)] = (byte)type;
        }

        public int GetObjX(int index)
        {
            return data[RecordOffset(index) + 1];
        }

        public void SetObjX(int index, byte x)
        {
            // X and Y are taken as bytes, so a position must be in 0-255.
            data[RecordOffset(index) + 1] = x;
        }

        public int GetObjY(int index)
        {
            return data[RecordOffset(index) + 2];
        }

        public void SetObjY(int index, byte y)
        {
            data[RecordOffset(index) + 2] = y;
        }
    }
}
