// This file stands in for the game's cartridge image, which can't be shipped:
// it writes an image of the same layout with invented data.
using System;
using System.IO;

namespace StandIn
{
    public static class StandInImage
    {
        const int PrgSize = 0x20000;
        const int ChrSize = 0x20000;
        const int ChrStart = 0x20000;
        const int ObjectPointers = 0xE174;
        const int PassageTable = 0x1DD7E;
        const int PassageCount = 108;
        const int StartPointsLow = 0x1CA3B;
        const int StartPointsHigh = 0x1C5A2;
        const int SpritePaletteOffset = 0x1C6BF;

        public const int GearPatterns = 16;
        public const int GearPalette = GearPatterns + 0x1000;
        public const int GearLayout = GearPalette + 16;
        public const int GearBlocks = GearLayout + 48;
        public const int GearBlockCount = 16;

        // Pointer location and bank of each level.
        static readonly int[] LevelPointer =
        {
            0x0000, 0x0004, 0x0008, 0x000C, 0x0010, 0x4000, 0x4004, 0x4008,
            0x400C, 0x8004, 0x4010, 0x8010, 0x8000, 0x8008, 0x8014, 0x800C,
        };
        static readonly int[] LevelBank = { 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 1, 2, 2, 2, 2, 2 };
        // First free byte of banks 0-2 after the level pointer locations.
        static readonly int[] BankDataStart = { 0x0014, 0x4014, 0x8018 };

        static readonly byte[] SpriteColours =
        {
            0x0F, 0x16, 0x27, 0x30, 0x0F, 0x12, 0x21, 0x31,
            0x0F, 0x19, 0x2A, 0x38, 0x0F, 0x05, 0x15, 0x36,
        };

        static readonly byte[] GearColours =
        {
            0x0F, 0x01, 0x11, 0x21, 0x0F, 0x06, 0x17, 0x28,
            0x0F, 0x0A, 0x1B, 0x2C, 0x0F, 0x00, 0x10, 0x20,
        };

        // 3x5 hex digit font, 3 bits per row, top row first.
        static readonly int[] Font =
        {
            0b111_101_101_101_111, 0b010_110_010_010_111, 0b111_001_111_100_111, 0b111_001_111_001_111,
            0b101_101_111_001_001, 0b111_100_111_001_111, 0b111_100_111_101_111, 0b111_001_001_001_001,
            0b111_101_111_101_111, 0b111_101_111_001_111, 0b010_101_111_101_101, 0b110_101_110_101_110,
            0b011_100_100_100_011, 0b110_101_101_101_110, 0b111_100_111_100_111, 0b111_100_111_100_100,
        };

        static int Hash(int tag, int a, int b, int c)
        {
            unchecked
            {
                uint h = 2166136261;
                h = (h ^ (uint)tag) * 16777619;
                h = (h ^ (uint)a) * 16777619;
                h = (h ^ (uint)b) * 16777619;
                h = (h ^ (uint)c) * 16777619;
                h ^= h >> 13;
                h *= 0x5BD1E995;
                h ^= h >> 15;
                return (int)(h & 0x7FFFFFFF);
            }
        }

        public static int ComboCount(int level)
        {
            return 64 + 4 * level;
        }

        public static int StructCount(int level)
        {
            return 48 + 2 * level;
        }

        public static int BlockCount(int level)
        {
            return 24 + level;
        }

        public static byte Palette(int level, int i)
        {
            if (i == 0)
            {
                return 0x0F;
            }
            int c = Hash(1, level, i, 0) & 0x3F;
            return (byte)(c == 0x0D ? 0x0F : c);
        }

        public static byte ComboAttribute(int level, int combo)
        {
            int h = Hash(2, level, combo, 0);
            int r = h % 16;
            int flags = r < 10 ? 0x00 : r < 12 ? 0x80 : r < 14 ? 0x40 : 0x08;
            return (byte)(flags | ((h >> 4) & 3));
        }

        public static byte ComboTile(int level, int combo, int q)
        {
            return (byte)(Hash(3, level, combo, q) & 0xFF);
        }

        public static byte StructCombo(int level, int s, int q)
        {
            return (byte)(Hash(4, level, s, q) % ComboCount(level));
        }

        public static byte BlockStruct(int level, int b, int q)
        {
            return (byte)(Hash(5, level, b, q) % StructCount(level));
        }

        public static byte MapBlock(int level, int x, int y)
        {
            int count = BlockCount(level);
            if (x == 0 || y == 0 || x == 31 || y == 31)
            {
                return (byte)(level % 4);
            }
            int h = Hash(6, level, x, y);
            if (h % 5 == 0)
            {
                return (byte)(h / 5 % count);
            }
            return (byte)(Hash(7, level, x >> 2, y >> 2) % count);
        }

        public static byte ScrollFlags(int level, int i)
        {
            return (byte)(Hash(8, level, i, 0) & 0xFF);
        }

        public static int ObjectCount(int level)
        {
            return 3 + level * 7 % 10;
        }

        public static byte ObjectType(int level, int i)
        {
            int h = Hash(9, level, i, 0);
            if (level < 8)
            {
                return (byte)(h % 0x2D);
            }
            int t = h % 26;
            return (byte)(t < 16 ? t : 0x20 + t - 16);
        }

        public static byte ObjectX(int level, int i)
        {
            return (byte)(Hash(10, level, i, 0) & 0x7F);
        }

        public static byte ObjectY(int level, int i)
        {
            return (byte)(Hash(11, level, i, 0) & 0x7F);
        }

        public static int PassageLevel(int i)
        {
            int n = i / 2;
            return i % 2 == 0 ? n % 16 : (n * 7 + 3) % 16;
        }

        public static byte PassageX(int i)
        {
            return (byte)(Hash(12, i, 0, 0) & 0x7F);
        }

        public static byte PassageY(int i)
        {
            return (byte)(Hash(13, i, 0, 0) & 0x7F);
        }

        public static byte StartX(int level)
        {
            return (byte)(Hash(14, level, 0, 0) & 0x7F);
        }

        public static byte StartY(int level)
        {
            return (byte)(Hash(15, level, 0, 0) & 0x7F);
        }

        public static byte SpritePalette(int i)
        {
            return SpriteColours[i];
        }

        // Unheadered writes into the image; each PRG byte may be written once.
        sealed class Image
        {
            public readonly byte[] Data = new byte[16 + PrgSize + ChrSize];
            readonly bool[] used = new bool[PrgSize];

            public void Put(int offset, int value)
            {
                if (used[offset])
                {
                    throw new InvalidOperationException("Overlapping write at 0x" + offset.ToString("X"));
                }
                used[offset] = true;
                Data[16 + offset] = (byte)value;
            }

            // Writes a pointer at offset to target, as the mapper for the bank maps it.
            public void PutPointer(int offset, int target, int bank)
            {
                if (target < bank * 0x4000 || target >= (bank + 1) * 0x4000)
                {
                    throw new InvalidOperationException("Pointer target 0x" + target.ToString("X") + " not in bank " + bank);
                }
                int cpu = 0x8000 + target - bank * 0x4000;
                Put(offset, cpu & 0xFF);
                Put(offset + 1, cpu >> 8);
            }
        }

        public static byte[] Build(bool pal)
        {
            var img = new Image();
            byte[] d = img.Data;
            d[0] = (byte)'N';
            d[1] = (byte)'E';
            d[2] = (byte)'S';
            d[3] = 0x1A;
            d[4] = 8;
            d[5] = 16;
            d[6] = 0x10;
            d[9] = (byte)(pal ? 1 : 0);

            int[] cursor = (int[])BankDataStart.Clone();
            for (int level = 0; level < 16; level++)
            {
                int bank = LevelBank[level];
                int p = cursor[bank];
                int table = p;
                int scroll = table + 12;
                int palette = scroll + 16;
                int attrs = palette + 16;
                int tiles = attrs + ComboCount(level);
                int structs = tiles + 4 * ComboCount(level);
                int blocks = structs + 4 * StructCount(level);
                int map = blocks + 4 * BlockCount(level);
                int end = map + 1024;
                if (end > (bank + 1) * 0x4000)
                {
                    throw new InvalidOperationException("Level " + level + " runs past the end of bank " + bank);
                }
                cursor[bank] = end;

                img.PutPointer(LevelPointer[level], table, bank);
                img.PutPointer(LevelPointer[level] + 2, scroll, bank);
                int[] parts = { palette, attrs, tiles, structs, blocks, map };
                for (int i = 0; i < 6; i++)
                {
                    img.PutPointer(table + 2 * i, parts[i], bank);
                }
                for (int i = 0; i < 16; i++)
                {
                    img.Put(scroll + i, ScrollFlags(level, i));
                    img.Put(palette + i, Palette(level, i));
                }
                for (int c = 0; c < ComboCount(level); c++)
                {
                    img.Put(attrs + c, ComboAttribute(level, c));
                    for (int q = 0; q < 4; q++)
                    {
                        img.Put(tiles + 4 * c + q, ComboTile(level, c, q));
                    }
                }
                for (int s = 0; s < StructCount(level); s++)
                {
                    for (int q = 0; q < 4; q++)
                    {
                        img.Put(structs + 4 * s + q, StructCombo(level, s, q));
                    }
                }
                for (int b = 0; b < BlockCount(level); b++)
                {
                    for (int q = 0; q < 4; q++)
                    {
                        img.Put(blocks + 4 * b + q, BlockStruct(level, b, q));
                    }
                }
                for (int y = 0; y < 32; y++)
                {
                    for (int x = 0; x < 32; x++)
                    {
                        img.Put(map + y * 32 + x, MapBlock(level, x, y));
                    }
                }
            }

            // Objects: bank 3, pointer list entry (level ^ 8), data after the list.
            int obj = ObjectPointers + 32;
            for (int level = 0; level < 16; level++)
            {
                img.PutPointer(ObjectPointers + 2 * (level ^ 8), obj, 3);
                int n = ObjectCount(level);
                if (obj + 1 + 3 * n > 0x10000)
                {
                    throw new InvalidOperationException("Objects run past the end of bank 3");
                }
                img.Put(obj++, n);
                for (int i = 0; i < n; i++)
                {
                    img.Put(obj++, ObjectType(level, i));
                    img.Put(obj++, ObjectX(level, i));
                    img.Put(obj++, ObjectY(level, i));
                }
            }

            // Bank 7: passages, start points, sprite palette.
            for (int i = 0; i < PassageCount; i++)
            {
                img.Put(PassageTable + i, PassageLevel(i) ^ 8);
                img.Put(PassageTable + PassageCount + i, PassageX(i));
                img.Put(PassageTable + 2 * PassageCount + i, PassageY(i));
            }
            for (int level = 0; level < 16; level++)
            {
                int at = level < 8 ? StartPointsLow + 2 * level : StartPointsHigh + 2 * (level - 8);
                img.Put(at, StartX(level));
                img.Put(at + 1, StartY(level));
            }
            for (int i = 0; i < 16; i++)
            {
                img.Put(SpritePaletteOffset + i, SpritePalette(i));
            }

            for (int t = 0; t < ChrSize / 0x1000; t++)
            {
                WritePatternTable(d, 16 + ChrStart + t * 0x1000, t);
            }
            return d;
        }

        public static byte[] BuildGear()
        {
            byte[] d = new byte[16 + 0x4000];
            d[0] = (byte)'N';
            d[1] = (byte)'E';
            d[2] = (byte)'S';
            d[3] = 0x1A;
            d[4] = 1;
            WritePatternTable(d, GearPatterns, 0);
            Array.Copy(GearColours, 0, d, GearPalette, 16);
            for (int i = 0; i < 48; i++)
            {
                d[GearLayout + i] = (byte)(Hash(16, i, 0, 0) % GearBlockCount);
            }
            for (int i = 0; i < GearBlockCount * 16; i++)
            {
                d[GearBlocks + i] = (byte)(Hash(17, i, 0, 0) & 0xFF);
            }
            return d;
        }

        // Colour (0-3) of pixel x,y of a tile in pattern table t: a colour 0 border
        // on the top row and left column, the tile index as two hex digits in
        // colour 3, table t's number as a bit mark on the bottom row.
        static int PixelColour(int tile, int t, int x, int y)
        {
            if (x == 0 || y == 0)
            {
                return 0;
            }
            if (y >= 1 && y <= 5 && x != 4)
            {
                int digit = x < 4 ? tile >> 4 : tile & 15;
                int col = x < 4 ? x - 1 : x - 5;
                int bit = 14 - 3 * (y - 1) - col;
                if (((Font[digit] >> bit) & 1) != 0)
                {
                    return 3;
                }
            }
            if (y == 7 && x <= 5 && ((t >> (x - 1)) & 1) != 0)
            {
                return 3;
            }
            return ((tile ^ (tile >> 4) ^ t) & 1) + 1;
        }

        static void WritePatternTable(byte[] d, int offset, int t)
        {
            for (int tile = 0; tile < 256; tile++)
            {
                for (int y = 0; y < 8; y++)
                {
                    int lo = 0;
                    int hi = 0;
                    for (int x = 0; x < 8; x++)
                    {
                        int c = PixelColour(tile, t, x, y);
                        lo |= (c & 1) << (7 - x);
                        hi |= (c >> 1) << (7 - x);
                    }
                    d[offset + tile * 16 + y] = (byte)lo;
                    d[offset + tile * 16 + 8 + y] = (byte)hi;
                }
            }
        }

        static int Main(string[] args)
        {
            bool ok = args.Length == 1 || (args.Length == 2 && (args[1] == "--pal" || args[1] == "--gear"));
            if (!ok)
            {
                Console.WriteLine("usage: StandInImage.exe OUT.nes [--pal | --gear]");
                return 1;
            }
            byte[] image;
            if (args.Length == 2 && args[1] == "--gear")
            {
                image = BuildGear();
            }
            else
            {
                image = Build(args.Length == 2);
            }
            File.WriteAllBytes(args[0], image);
            return 0;
        }
    }
}
