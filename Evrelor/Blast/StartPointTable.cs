/*
 * Reads and writes each level's two-byte start point, X then Y, in the ROM. Level indexes below 8
 * use the tank table; all others use the overhead table.
 */
using System.Drawing;
using Evrelor.Nes;

namespace Evrelor.Blast
{
   public class StartPointTable
    {
       public const int Size = 0x10;

       public const int EntrySizeInBytes = 2;
       const int levelsPerTable = 8;
       BlastRom rom;

       public StartPointTable(BlastRom rom)
       {
       		this.rom = rom;
       }

       public LevelPoint this[int levelIndex]
		{
       		get{
       			bool isTankLevel = levelIndex < levelsPerTable;
       			// Level 10 uses overhead entry 2, at table offset 4. An index of 16 or more wraps
       			// back onto the overhead entries, so 16 reads entry 0.
       			int index = levelIndex % levelsPerTable;
           		pUhRom tablePtr = (isTankLevel ? LevelOffsetsList.TankStartPointTable : LevelOffsetsList.OverheadStartPointTable) + (index*EntrySizeInBytes);
           
           		int x = rom[(pHRom)tablePtr];
           		int y = rom[(pHRom)tablePtr + 1];
           		return new LevelPoint(x, y);
           	}
       		set{
       			bool isTankLevel = levelIndex < levelsPerTable;
       			int index = levelIndex % levelsPerTable;
           		pUhRom tablePtr = (isTankLevel ? LevelOffsetsList.TankStartPointTable : LevelOffsetsList.OverheadStartPointTable) + (index*EntrySizeInBytes);
           
           		// Coordinates are stored as single bytes, so only their low 8 bits are kept.
           		rom[(pHRom)tablePtr] = (byte)value.X;
           		rom[(pHRom)tablePtr + 1] = (byte)value.Y;
           	}
       	}
   }
}
