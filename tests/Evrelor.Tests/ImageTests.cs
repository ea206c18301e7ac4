/*
 * Checks that BlastRom, loaded from the bytes StandInImage.Build(false) produces, reads back what
 * the builder wrote into each level's tables, the objects, passages, start points, scroll flags
 * and sprite palette. Expected values come from StandInImage's query methods rather than fixed
 * numbers, so each test pairs a builder query with the matching parsed value. Most tests read one
 * shared Rom loaded once. The object-pointer test builds and patches its own image so the shared
 * one is not changed.
 */
using System.IO;
using System.Linq;
using Evrelor.Blast;
using StandIn;
using Xunit;

namespace Evrelor.Tests
{
    public class ImageTests
    {
        /// <summary>
        /// Shared by every test here that only reads; a test that edits a level loads its own copy
        /// through TestImage.Load.
        /// </summary>
        static readonly BlastRom Rom = TestImage.Load();

        [Fact]
        public void LoadsTheStandInImage()
        {
            Assert.Equal(16, Rom.Levels.Count);
        }

        [Fact]
        public void TableCountsComeFromPointerDistances()
        {
            for (int level = 0; level < 16; level++)
            {
                Level l = Rom.Levels[level];
                // The three table lengths are compared per level, so a loader that runs one table
                // into the next shows up as a count mismatch.
                Assert.Equal(StandInImage.ComboCount(level), l.ComboDefs.Count);
                Assert.Equal(StandInImage.StructCount(level), l.StructDefs.Count);
                Assert.Equal(StandInImage.BlockCount(level), l.BlockDefs.Count);
            }
        }

        [Fact]
        public void MapCellsHoldTheirBlocks()
        {
            for (int level = 0; level < 16; level++)
            {
                for (int y = 0; y < 32; y++)
                {
                    for (int x = 0; x < 32; x++)
                    {
                        // GetBlockIndex takes column then row over a 32 by 32 grid.
                        Assert.Equal(StandInImage.MapBlock(level, x, y), Rom.Levels[level].Map.GetBlockIndex(x, y));
                    }
                }
            }
        }

        [Fact]
        public void StructuresAndBlocksHoldTheirQuadrants()
        {
            for (int level = 0; level < 16; level++)
            {
                Level l = Rom.Levels[level];
                // Quadrant q is numbered x half plus y half times 2, so 0 is top left, 1 top
                // right, 2 bottom left and 3 bottom right.
                for (int q = 0; q < 4; q++)
                {
                    for (int s = 0; s < l.StructDefs.Count; s++)
                    {
                        Assert.Equal(StandInImage.StructCombo(level, s, q), l.StructDefs[s][q]);
                    }
                    for (int b = 0; b < l.BlockDefs.Count; b++)
                    {
                        Assert.Equal(StandInImage.BlockStruct(level, b, q), l.BlockDefs[b][q]);
                    }
                }
            }
        }

        [Fact]
        public void CombosHoldTilesAndAttributes()
        {
            for (int level = 0; level < 16; level++)
            {
                for (int c = 0; c < StandInImage.ComboCount(level); c++)
                {
                    ComboDef combo = Rom.Levels[level].ComboDefs[c];
                    // tile1 to tile4 follow the same quadrant order 0 to 3.
                    Assert.Equal(Enumerable.Range(0, 4).Select(q => StandInImage.ComboTile(level, c, q)), new[] { combo.tile1, combo.tile2, combo.tile3, combo.tile4 });
                    int a = StandInImage.ComboAttribute(level, c);
                    // The attribute byte is split: the low two bits give the palette, and the
                    // upper six are kept as physics flags, of which bit 0x80 is solid, 0x40 water
                    // and 0x08 door. For a = 0xC9 that is palette 1, flags 0xC8, and solid, water
                    // and door all set.
                    Assert.Equal(a & 3, combo.attributes.PaletteIndex);
                    Assert.Equal((ComboAttributes.ComboAttributeFlags)(a & 0xFC), combo.attributes.PhysicsFlags);
                    Assert.Equal((a & 0x80) != 0, combo.attributes.SolidFlag);
                    Assert.Equal((a & 0x40) != 0, combo.attributes.WaterFlag);
                    Assert.Equal((a & 0x08) != 0, combo.attributes.DoorFlag);
                }
            }
        }

        [Fact]
        public void ObjectsHoldTypeAndPosition()
        {
            for (int level = 0; level < 16; level++)
            {
                LevelObjectList objects = Rom.Levels[level].ObjectData;
                Assert.Equal(StandInImage.ObjectCount(level), objects.Count);
                for (int i = 0; i < objects.Count; i++)
                {
                    // Type is cast back to byte so it compares with the raw type byte the builder
                    // wrote.
                    Assert.Equal(StandInImage.ObjectType(level, i), (byte)objects[i].Type);
                    Assert.Equal(StandInImage.ObjectX(level, i), objects[i].X);
                    Assert.Equal(StandInImage.ObjectY(level, i), objects[i].Y);
                }
            }
        }

        [Fact]
        public void ObjectListIsFoundThroughEntryLevelXor8()
        {
            byte[] image = StandInImage.Build(false);
            // The object pointer table starts at file position 16 + 0xE174. It holds two-byte
            // entries, and a level reads the entry at index level ^ 8.
            int list = 16 + 0xE174;
            // Level 0 reads entry 0 ^ 8 = 8. Copying entry 3 ^ 8 = 11 over it makes level 0 point
            // at level 3's list.
            image[list + 2 * (0 ^ 8)] = image[list + 2 * (3 ^ 8)];
            image[list + 2 * (0 ^ 8) + 1] = image[list + 2 * (3 ^ 8) + 1];
            var rom = new BlastRom(new MemoryStream(image));
            LevelObjectList objects = rom.Levels[0].ObjectData;
            // Level 0 now reports level 3's count and positions, which shows the lookup went
            // through the xored index.
            Assert.Equal(StandInImage.ObjectCount(3), objects.Count);
            Assert.Equal(StandInImage.ObjectX(3, 1), objects[1].X);
            // Level 8 reads entry 8 ^ 8 = 0, which was left untouched, so it still finds its own
            // list.
            Assert.Equal(StandInImage.ObjectCount(8), rom.Levels[8].ObjectData.Count);
        }

        [Fact]
        public void PassagesHoldLevelAndPosition()
        {
            for (int i = 0; i < PassageList.Count; i++)
            {
                Passage p = Rom.Passages[i];
                // Level is cast to int to compare with the builder's level number.
                Assert.Equal(StandInImage.PassageLevel(i), (int)p.Level);
                Assert.Equal(StandInImage.PassageX(i), p.X);
                Assert.Equal(StandInImage.PassageY(i), p.Y);
            }
        }

        [Fact]
        public void StartPointsOfTankAndOverheadLevels()
        {
            for (int level = 0; level < 16; level++)
            {
                LevelPoint start = Rom.Levels[level].StartPoint;
                Assert.Equal(StandInImage.StartX(level), start.X);
                Assert.Equal(StandInImage.StartY(level), start.Y);
            }
        }

        [Fact]
        public void ScrollFlagsReadRowBytesMostSignificantBitFirst()
        {
            foreach (int level in new[] { 0, 9, 15 })
            {
                LevelScrollMap scroll = Rom.Levels[level].ScrollMap;
                // Each level has 16 flag bytes: bytes 0 to 7 hold the top flags of rows 0 to 7,
                // and bytes 8 to 15 the left flags.
                for (int y = 0; y < 8; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        // Column x is read from bit 7 - x, so a byte of 0x80 sets the flag of
                        // column 0 only.
                        Assert.Equal((StandInImage.ScrollFlags(level, y) >> (7 - x) & 1) != 0, scroll.GetTopFlag(x, y));
                        Assert.Equal((StandInImage.ScrollFlags(level, 8 + y) >> (7 - x) & 1) != 0, scroll.GetLeftFlag(x, y));
                    }
                }
            }
        }

        [Fact]
        public void SpritePaletteIsRead()
        {
            for (int i = 0; i < 16; i++)
            {
                // Only the low six bits of each palette byte index the NES colour table.
                Assert.Equal(Nes.NesColors.Colors[StandInImage.SpritePalette(i) & 0x3F], Rom.SpritePalette.GetColor(i));
            }
        }

        [Fact]
        public void MapCoordinatesWrapBothWays()
        {
            // Wrapping folds any coordinate into 0 to 31, for negative values too: 33 gives 1, -1
            // gives 31, 32 gives 0 and -33 gives 31.
            Assert.Equal(new[] { 1, 31, 0, 31 }, new[] { LevelMap.WrapX(33), LevelMap.WrapX(-1), LevelMap.WrapX(32), LevelMap.WrapX(-33) });
            Assert.Equal(new[] { 1, 31, 0, 31 }, new[] { LevelMap.WrapY(33), LevelMap.WrapY(-1), LevelMap.WrapY(32), LevelMap.WrapY(-33) });
        }
    }
}
