using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrelor.Blast;
using Evrelor.Nes;
using Evrelor.Nes.Tester;
using GearTool;
using StandIn;
using Xunit;

namespace Evrelor.Tests
{
    public class ControlTests
    {
        static byte[] Pixels(Bitmap bitmap)
        {
            // Callers index the result as pixels[y * 256 + x], one byte per pixel, so the size and
            // format must be exactly these.
            Assert.Equal(new Size(256, 256), bitmap.Size);
            Assert.Equal(System.Drawing.Imaging.PixelFormat.Format8bppIndexed, bitmap.PixelFormat);
            return IndexedBitmap.Read(bitmap);
        }

        /// <summary>
        /// Checks the 8x8 tile drawn at (left, top) against pattern `tile` of the 2-plane table at
        /// `patterns` in `image`, in background palette `palette`.
        /// </summary>
        static void AssertTile(byte[] pixels, int left, int top, byte[] image, int patterns, int tile, int palette)
        {
            for (int y = 0; y < 8; y++)
            {
                // A pattern is 16 bytes: bytes 0-7 hold the low bit of each row and bytes 8-15 the
                // high bit, with bit 7 as the leftmost pixel. For example, lo = 0x80 and hi = 0x80
                // give colour 3 at x = 0.
                int lo = image[patterns + tile * 16 + y];
                int hi = image[patterns + tile * 16 + 8 + y];
                for (int x = 0; x < 8; x++)
                {
                    int colour = (lo >> (7 - x) & 1) | (hi >> (7 - x) & 1) << 1;
                    // For example, colour 2 in palette 1 is expected as pixel value 6.
                    Assert.Equal(palette * 4 + colour, pixels[(top + y) * 256 + left + x]);
                }
            }
        }

        static Color[] Entries(Bitmap bitmap, int first, int count)
        {
            return bitmap.Palette.Entries.Skip(first).Take(count).ToArray();
        }

        [Fact]
        public void GearScreenDrawsEachBlockFromItsTilesInPaletteOne()
        {
            byte[] image = StandInImage.BuildGear();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, image);
            try
            {
                using (var control = GearTool.Program.CreateScreenControl(new GearRom(path), (pHRom)StandInImage.GearPatterns,
                    (pHRom)StandInImage.GearPalette, (pHRom)StandInImage.GearLayout, (pHRom)StandInImage.GearBlocks, StandInImage.GearBlockCount))
                {
                    Bitmap bitmap = control.GetScreenImage();
                    byte[] pixels = Pixels(bitmap);
                    // The layout is read as rows of 8, so layout cell (2,1) is entry 2 + 1 * 8 =
                    // 10. At 32 pixels per cell it is drawn from (64,32) as 4×4 tiles of 8 pixels.
                    // Its 16 tile indices come in row order, tx + ty * 4.
                    int block = image[StandInImage.GearLayout + 2 + 1 * 8];
                    for (int ty = 0; ty < 4; ty++)
                    {
                        for (int tx = 0; tx < 4; tx++)
                        {
                            int tile = image[StandInImage.GearBlocks + block * 16 + tx + ty * 4];
                            AssertTile(pixels, 64 + tx * 8, 32 + ty * 8, image, StandInImage.GearPatterns, tile, 1);
                        }
                    }
                    // Palette entries 4-7 must be the NES colours of palette bytes 4-7, which form
                    // sub-palette 1.
                    var colours = Enumerable.Range(4, 4).Select(i => NesColors.Colors[image[StandInImage.GearPalette + i]].ToArgb());
                    Assert.Equal(colours, Entries(bitmap, 4, 4).Select(c => c.ToArgb()));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GearScreenReportsTheClickedBlock()
        {
            using (var control = new GearScreenControl())
            {
                var clicks = new System.Collections.Generic.List<string>();
                control.BlockClicked += (s, e) => clicks.Add("left " + e.X + "," + e.Y);
                control.BlockRightClicked += (s, e) => clicks.Add("right " + e.X + "," + e.Y);
                // OnMouseDown is called by reflection. Pixel (70,40) falls in cell (70/32, 40/32)
                // = (2,1). The middle button raises neither event, so only two clicks are logged.
                Reflect.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 70, 40, 0));
                Reflect.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 70, 40, 0));
                Reflect.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 70, 40, 0));
                Assert.Equal(new[] { "left 2,1", "right 2,1" }, clicks);
            }
        }

        [Fact]
        public void ScreenControlTestShowsLevelZeroTilesAndColours()
        {
            byte[] image = StandInImage.Build(false);
            var rom = new BlastRom(new MemoryStream(image));
            using (var form = new ScreenTesterForm(rom))
            {
                var control = form.Controls.OfType<ScreenControlTest>().Single();
                Bitmap bitmap = control.GetScreenImage();
                Level level = rom.Levels[0];
                // The tile at tile cell (3,2), which is pixel (24,16), is expected to be pattern
                // 35 of the level's background table, drawn in palette 1.
                AssertTile(Pixels(bitmap), 3 * 8, 2 * 8, image, (int)level.BgPatternOffset, 35, 1);
                var colours = Enumerable.Range(0, 16).Select(i => level.BgPalette.GetColor(i).ToArgb());
                Assert.Equal(colours, Entries(bitmap, 0, 16).Select(c => c.ToArgb()));
                Assert.Equal(NesColors.Colors[StandInImage.Palette(0, 5)].ToArgb(), bitmap.Palette.Entries[5].ToArgb());
            }
        }

        [Fact]
        public void StatsFormCountsUsesOverAllScreens()
        {
            Level level = TestImage.Load().Levels[3];
            using (var stats = new StatsForm())
            {
                int block = level.Map.GetBlockIndex(9, 6);
                int uses = 0, screens = 0;
                for (int i = 0; i < 64; i++)
                {
                    // Screens are taken 8 by 8: i % 8 is the column and i / 8 the row, so i = 10
                    // is screen (2,1). The expected text counts total uses and the number of
                    // screens with at least one use.
                    int n = new ScreenExaminer(level, new CellIndex(i % 8, i / 8)).CountBlocks(block);
                    uses += n;
                    screens += n > 0 ? 1 : 0;
                }
                stats.ShowBlock(level, block);
                Assert.Equal("Block " + block.ToString("X2") + Environment.NewLine + "Used " + uses + " times on " + screens + " of 64 screens",
                    stats.Controls[0].Text);
                Assert.Equal(StatsBoxMode.Block, stats.StatsMode);

                // ComboDefs.Count is one past the last combo, so the form reports it as undefined
                // and still switches to combo mode.
                stats.ShowCombo(level, level.ComboDefs.Count);
                Assert.Equal("Combo " + level.ComboDefs.Count.ToString("X2") + Environment.NewLine + "Undefined combo", stats.Controls[0].Text);
                Assert.Equal(StatsBoxMode.Combo, stats.StatsMode);
            }
        }
    }
}
