using System.Drawing;

using Evrelor.Blast;
using Evrelor.Nes;
using Evrelor.Graphic;

namespace Evrelor.Blast
{
    /// <summary>
    /// the block defs are "meta-tile" definitions - the background screens
    /// are made up of these blocks.
    /// </summary>
    public class BlockTable
    {
        public readonly byte[] data;
        public readonly pHRom blockDefs;

        /// <summary>
        /// gets the level that contains this block def table
        /// </summary>
        public Level Level { get; private set; }

        /// <summary>
        /// gets the number of entries in this table
        /// </summary>
        public int Count { get; set; }

        public BlockTable(Level level)
        {
            this.Level = level;
            this.data = (byte[])level.Rom;
            // Assumes the block table runs right up to the map data: a gap of 0x200 bytes gives
            // 128 blocks.
            Count = (level.GetDataOffset(LevelDataPointers.Map).Offset - level.GetDataOffset(LevelDataPointers.BlockDefs).Offset)/BlockDef.Size;
            blockDefs = level.GetDataOffset(LevelDataPointers.BlockDefs);
        }



        public BlockDef this[int i]
        {
            // Each block is four structure indexes; i is not checked against Count.
            get{ return new BlockDef(data, blockDefs + (BlockDef.Size*i)); }
        }
    } 

    /// <summary>
    /// A block is just 4 structures arranged in a 2x2 grid
    /// </summary>
    public struct BlockDef
    {
        public const int Size = 4;

        //1 2
        //3 4
        byte[] data;
        pHRom offset;

        /// <summary>
        /// structIndex picks one of the four slots, 0-3, laid out as in the diagram above.
        /// </summary>
        public byte this[int structIndex]
        {
        	get{
                return data[structIndex + (int)offset];
            }
            set
            {
                data[structIndex + (int)offset] = value;
            }
        }

        public BlockDef(byte[] rom, pHRom offset)
        {
            this.data = rom;
            this.offset = offset;
        }

        /// <summary>
        /// Packs the four slots little-endian, slot 0 in the low byte: bytes 01 02 03 04 read as
        /// 0x04030201.
        /// </summary>
        public uint Data
        {
            get{
            	int index = (int)offset;
            	uint result = (uint)data[index];
            	result |= (uint)(data[index+1] << 8);
            	result |= (uint)(data[index+2] << 16);
            	result |= (uint)(data[index+3] << 24);
            	return result;
            }
            set{
            	int index = (int)offset;
            	data[index] = (byte)(value & 0xFF);
            	data[index+1] = (byte)((value >> 8) & 0xFF);
            	data[index+2] = (byte)((value >> 16) & 0xFF);
            	data[index+3] = (byte)((value >> 24) & 0xFF);
            }
        }

    }
}
