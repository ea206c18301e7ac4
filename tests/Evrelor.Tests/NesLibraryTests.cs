/*
 * Exercises the NES layer under the editor: file offsets and CPU addresses, pointer reads, MMC1
 * bank mapping, modification tracking, stream loading, header PAL flags, palettes and colour
 * filters, pattern tables, sprite drawing and Blitter clipping. The helpers build small inputs.
 * TrickleStream hands out short reads. MarkedBitmap gives an indexed bitmap whose palette is all
 * magenta, so entries a write skips stand out. TestPalette reads PaletteBytes from offset 2,
 * behind two filler bytes. Patterns sets one row of one tile. RenderSprite draws a tile over a
 * plain background and returns the pixels through Pixels.Read.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Evrelor.Graphic;
using Evrelor.Nes;
using Evrelor.Nes.Mappers;
using StandIn;
using Xunit;

namespace Evrelor.Tests
{
    public class NesLibraryTests
    {
        // At most 1000 bytes a read, as a file or network stream may give.
        class TrickleStream : MemoryStream
        {
            public TrickleStream(byte[] data)
                : base(data)
            {
            }

            /// <summary>
            /// Capping each read at 1000 bytes makes a reader that takes one Read call as the whole
            /// request fail to load the image.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                return base.Read(buffer, offset, Math.Min(count, 1000));
            }
        }

        /// <summary>
        /// Sixteen NES colour indices, taken as four palettes of four colours each.
        /// </summary>
        static readonly byte[] PaletteBytes = { 0x0F, 0x16, 0x27, 0x30, 0x01, 0x11, 0x21, 0x31, 0x02, 0x12, 0x22, 0x32, 0x0A, 0x1A, 0x2A, 0x3A };

        static Bitmap MarkedBitmap()
        {
            // An 8bpp indexed bitmap carries a 256-entry palette, so entries 0 to 255 can all be
            // checked.
            var bitmap = new Bitmap(4, 4, PixelFormat.Format8bppIndexed);
            ColorPalette p = bitmap.Palette;
            for (int i = 0; i < p.Entries.Length; i++)
            {
                p.Entries[i] = Color.Magenta;
            }
            // Bitmap.Palette hands back a copy, so the edited palette has to be assigned back
            // before it takes effect.
            bitmap.Palette = p;
            return bitmap;
        }

        static CompositePalette TestPalette()
        {
            // The two 0xEE bytes come first and reading starts at pHRom(2), so a palette that
            // ignored its offset would pick them up.
            return new CompositePalette(new byte[] { 0xEE, 0xEE }.Concat(PaletteBytes).ToArray(), new pHRom(2));
        }

        [Fact]
        public void UnheaderedOffsetsGainTheSixteenHeaderBytes()
        {
            // A file offset that excludes the header gains the 16 header bytes: 0x1C6BF becomes
            // 0x1C6CF, both through Headered and through the cast. Adding 2 then moves the offset
            // to 0x1C6D1.
            var p = new pUhRom(0x1C6BF);
            Assert.Equal(0x1C6CF, p.Headered.Offset);
            Assert.Equal(0x1C6CF, ((pHRom)p).Offset);
            Assert.Equal(0x1C6D1, (p.Headered + 2).Offset);
        }

        [Fact]
        public void PointersAreReadLowByteFirst()
        {
            // After 16 zero bytes come 34 92 78 56. GetPtr reads 0x9234, low byte first, and table
            // entry 1 sits two bytes on and reads 0x5678.
            var rom = new Rom(new MemoryStream(new byte[16].Concat(new byte[] { 0x34, 0x92, 0x78, 0x56 }).ToArray()));
            Assert.Equal(0x9234, rom.GetPtr(new pHRom(16)).Value);
            Assert.Equal(0x5678, rom.GetTablePtr(new pHRom(16), 1).Value);
        }

        [Fact]
        public void MapperMapsItsOwnBankAndTheLastOne()
        {
            // The image holds 8 banks of 0x4000 bytes, one mapper each. Mapper 2 puts its own bank
            // at 0x8000 to 0xBFFF and bank 7 at 0xC000 to 0xFFFF, so 0x8123 maps to 16 + 0x8000 +
            // 0x123. Addresses below 0x8000, and offsets in any other bank, throw
            // ArgumentException.
            var rom = new Rom<Mmc1Controller>(new MemoryStream(StandInImage.Build(false)));
            Mapper m = rom.Mappers[2];
            Assert.Equal(8, rom.Mappers.Count);
            Assert.Equal(16 + 2 * 0x4000 + 0x123, m.ToOffset(new pCpu(0x8123)).Offset);
            Assert.Equal(16 + 7 * 0x4000 + 0x3FFF, m.ToOffset(new pCpu(0xFFFF)).Offset);
            Assert.Equal(0x8123, m.ToAddress(new pHRom(16 + 2 * 0x4000 + 0x123)).Value);
            Assert.Equal(0xC010, m.ToAddress(new pHRom(16 + 7 * 0x4000 + 0x10)).Value);
            Assert.Throws<ArgumentException>(() => m.ToOffset(new pCpu(0x7FFF)));
            Assert.Throws<ArgumentException>(() => m.ToAddress(new pHRom(16 + 3 * 0x4000)));
        }

        [Fact]
        public void IsModifiedFollowsEditsUntilSaved()
        {
            var rom = TestImage.Load();
            Assert.False(rom.IsModified);
            // Adding 1 to the current index makes sure the cell really changes.
            rom.Levels[3].Map.SetBlockIndex(5, 6, rom.Levels[3].Map.GetBlockIndex(5, 6) + 1);
            Assert.True(rom.IsModified);
            rom.BeforeSave();
            Assert.False(rom.IsModified);
        }

        [Fact]
        public void RomReadsTheGivenByteCountFromAStream()
        {
            byte[] image = StandInImage.Build(false);
            // Three extra bytes follow the image, and the length limits the read so they are left
            // out. Asking for one byte more than the stream holds raises an IOException or one of
            // its subtypes.
            var rom = new Rom(new TrickleStream(image.Concat(new byte[] { 1, 2, 3 }).ToArray()), image.Length);
            Assert.Equal(image, (byte[])rom);
            Assert.ThrowsAny<IOException>(() => new Rom(new TrickleStream(image), image.Length + 1));
        }

        [Fact]
        public void PalFlagsComeFromHeaderBytes9And10()
        {
            byte[] image = StandInImage.Build(true);
            Assert.True(new Rom(new MemoryStream(image)).Header.PalFlagA);
            Assert.False(new Rom(new MemoryStream(StandInImage.Build(false))).Header.PalFlagA);
            // Setting header byte 10 to 2 turns PalFlagB to PalMode.Pal.
            image[10] = 2;
            Assert.Equal(PalMode.Pal, new Rom(new MemoryStream(image)).Header.PalFlagB);
        }

        [Fact]
        public void PaletteWritesItsColoursFromTheFirstIndex()
        {
            CompositePalette palette = TestPalette();
            Assert.True(default(CompositePalette).IsEmpty);
            Assert.False(palette.IsEmpty);
            Bitmap bitmap = MarkedBitmap();
            // Starting at index 16, the 16 colours land in entries 16 to 31. Entries 15 and 32
            // keep their magenta, which shows nothing was written outside that range.
            palette.ApplyToBitmap(bitmap, 16);
            Color[] entries = bitmap.Palette.Entries;
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(NesColors.Colors[PaletteBytes[i]].ToArgb(), entries[16 + i].ToArgb());
            }
            Assert.Equal(Color.Magenta.ToArgb(), entries[15].ToArgb());
            Assert.Equal(Color.Magenta.ToArgb(), entries[32].ToArgb());
            // GetPalette(2) gives the third group of four, bytes 8 to 11.
            Assert.Equal(PaletteBytes.Skip(8).Take(4).Select(b => NesColors.Colors[b].ToArgb()), palette.GetPalette(2).Select(c => c.ToArgb()));
        }

        [Fact]
        public void PaletteFilterChangesEachColour()
        {
            Bitmap bitmap = MarkedBitmap();
            // The filter runs on each colour before it is stored, so entry i holds Darken of
            // colour PaletteBytes[i].
            TestPalette().ApplyToBitmap(bitmap, 0, ColorFilters.Darken);
            Color[] entries = bitmap.Palette.Entries;
            Assert.Equal(Color.FromArgb(127, 127, 127).ToArgb(), entries[3].ToArgb());
            Assert.Equal(ColorFilters.Darken(NesColors.Colors[PaletteBytes[9]]).ToArgb(), entries[9].ToArgb());
        }

        static PatternTable Patterns(int tile, int row, byte plane0, byte plane1)
        {
            // Each tile takes 16 bytes: plane 0 rows at 0 to 7 and plane 1 rows at 8 to 15.
            var data = new byte[PatternTable.Size];
            data[tile * 16 + row] = plane0;
            data[tile * 16 + 8 + row] = plane1;
            var table = new PatternTable(true);
            table.BeginWrite();
            table.LoadWholeTable(data, new pHRom(0));
            table.EndWrite();
            return table;
        }

        [Fact]
        public void PatternPixelsCombineTheTwoPlanes()
        {
            // For 0xA0 and 0xC0, pixel x takes bit 7 - x of plane 0 plus twice that bit of plane
            // 1: x0 gives 1+2=3, x1 gives 0+2=2, x2 gives 1+0=1 and x3 gives 0.
            PatternTable table = Patterns(17, 2, 0xA0, 0xC0);
            Assert.Equal(new[] { 3, 2, 1, 0 }, Enumerable.Range(0, 4).Select(x => table.GetPixel(17, x, 2)));
            byte[] image = Pixels.Read(table.PatternImage);
            // PatternImage is 128 pixels wide, 16 tiles across, so tile 17 starts at row 8, column
            // 8, and its row 2 is image row 10.
            Assert.Equal(new byte[] { 3, 2, 1, 0 }, image.Skip((8 + 2) * 128 + 8).Take(4));
        }

        /// <summary>
        /// Colour 0 of palette 2 is index 8, since each palette takes four entries.
        /// </summary>
        const byte Background = 2 * 4;

        // Tile 1 has colours 0, 1, 2, 3 in x 0-3 of row 0 and nothing else; the background is palette 2.
        static byte[] RenderSprite(SpriteTile tile, int x, int y)
        {
            var names = new SmallNameTable();
            for (int i = 0; i < 32 * 32; i++)
            {
                // Tile 0 is left empty by Patterns, so every background pixel is colour 0 of
                // palette 2.
                names[i % 32, i / 32] = new TileEntry(0, 2);
            }
            var r = new NameTableRenderer(names, new Bitmap(256, 256, PixelFormat.Format8bppIndexed), null);
            // 0x50 and 0x30 give pixels 0+0, 1+0, 0+2 and 1+2, which are colours 0, 1, 2 and 3.
            r.SpritePatterns = Patterns(1, 0, 0x50, 0x30).PatternImage;
            // Tiles are drawn first and sprites over them, and CopyToBitmap comes last so the
            // output holds both.
            r.RenderTiles();
            r.AddSprite(new SpriteDef(tile), x, y, 0);
            r.RenderSprites();
            r.CopyToBitmap();
            return Pixels.Read(r.OutputBitmap);
        }

        [Fact]
        public void SpriteColourZeroIsClearAndOthersUseTheSpritePalettes()
        {
            byte[] p = RenderSprite(new SpriteTile(1, 0, 0, Flip.None, 1), 16, 16);
            // Sprite palettes start at 16, so palette 1 gives 20 + colour. Colour 0 leaves the
            // background at x16, and x20 lies past the set pixels.
            Assert.Equal(new byte[] { Background, 21, 22, 23, Background }, p.Skip(16 * 256 + 16).Take(5));
        }

        [Fact]
        public void SpriteFlipsMirrorTheTile()
        {
            byte[] h = RenderSprite(new SpriteTile(1, 0, 0, Flip.HFlip, 1), 16, 16);
            // A horizontal flip sends column x to 7 - x, so colours 3, 2 and 1 land at x20 to x22,
            // and x19 and x23 keep the background.
            Assert.Equal(new byte[] { Background, 23, 22, 21, Background }, h.Skip(16 * 256 + 19).Take(5));
            byte[] v = RenderSprite(new SpriteTile(1, 0, 0, Flip.VFlip, 1), 16, 16);
            // A vertical flip moves row 0 to row 7, which is y 23.
            Assert.Equal(Background, v[16 * 256 + 17]);
            Assert.Equal(21, v[23 * 256 + 17]);
        }

        [Fact]
        public void NegativeSpriteOffsetPlacesTheTileLeftAndAbove()
        {
            // Offsets 0xF8 count as -8, so the tile is drawn at (32, 32) and colour 1 is at x33 of
            // row 32.
            byte[] p = RenderSprite(new SpriteTile(1, 0x100 - 8, 0x100 - 8, Flip.None, 1), 40, 40);
            Assert.Equal(21, p[32 * 256 + 33]);
            Assert.Equal(Background, p[40 * 256 + 41]);
        }

        [Fact]
        public void BlitterCutsOffWhatLiesOutsideTheImage()
        {
            var pixels = new byte[16 * 16];
            // DrawRect draws an outline. Its left edge at x -4, right edge at x 19 and bottom edge
            // at y 19 are all outside, so only the top row 10 is drawn, cut to the 16 pixels
            // across.
            new Blitter(pixels, 16, 16).DrawRect(new Rectangle(-4, 10, 24, 10), 7);
            Assert.Equal(Enumerable.Range(0, 16 * 16).Select(i => (byte)(i / 16 == 10 ? 7 : 0)), pixels);
        }

        [Fact]
        public void DottedOutlineLeavesEveryOtherPixel()
        {
            var pixels = new byte[16 * 16];
            // The dots fall where x + y is even: the top row and left column start with a dot, and
            // the right column at x 7 starts blank.
            new Blitter(pixels, 16, 16).DrawRectHalf(new Rectangle(0, 0, 8, 8), 5);
            byte[] dots = { 5, 0, 5, 0, 5, 0, 5, 0 };
            Assert.Equal(dots, pixels.Take(8));
            Assert.Equal(dots, Enumerable.Range(0, 8).Select(y => pixels[y * 16]));
            Assert.Equal(dots.Reverse(), Enumerable.Range(0, 8).Select(y => pixels[y * 16 + 7]));
        }
    }
}
