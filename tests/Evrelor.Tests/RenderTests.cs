/*
 * Renders one 256 by 256 screen of a loaded level through LevelView and checks its indexed pixels
 * and palette against StandInImage's queries. A screen view with no level is checked as well.
 * Pixels.Read copies any 8bpp bitmap into one byte per pixel. ClearLevel picks a level where
 * nothing but background tiles lies in screen Cell, so each pixel can be traced from map cell to
 * block, structure, combo, tile and pattern bits.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using Evrelor.Blast;
using Evrelor.Nes;
using StandIn;
using Xunit;

namespace Evrelor.Tests
{
    static class Pixels
    {
        public static byte[] Read(Bitmap bitmap)
        {
            int w = bitmap.Width, h = bitmap.Height;
            var pixels = new byte[w * h];
            BitmapData d = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            for (int y = 0; y < h; y++)
            {
                // Rows in locked data lie Stride bytes apart, which can be more than the width, so
                // each row is copied on its own.
                Marshal.Copy(d.Scan0 + y * d.Stride, pixels, y * w, w);
            }
            bitmap.UnlockBits(d);
            return pixels;
        }
    }

    public class RenderTests
    {
        // Screen (2, 1): block column 8 + x / 64, block row 4 + y / 64.
        static readonly CellIndex Cell = new CellIndex(2, 1);

        // A level with no object, passage or start point drawn over that screen.
        static int ClearLevel()
        {
            // Start, object and passage positions count 16 per screen, so dividing by 16 gives the
            // screen. First throws if no level qualifies.
            Func<int, int, bool> inScreen = (x, y) => x / 16 == Cell.X && y / 16 == Cell.Y;
            return Enumerable.Range(0, 16).First(level =>
                !inScreen(StandInImage.StartX(level), StandInImage.StartY(level)) &&
                !Enumerable.Range(0, StandInImage.ObjectCount(level)).Any(i => inScreen(StandInImage.ObjectX(level, i), StandInImage.ObjectY(level, i))) &&
                !Enumerable.Range(0, PassageList.Count).Any(i => StandInImage.PassageLevel(i) == level && inScreen(StandInImage.PassageX(i), StandInImage.PassageY(i))));
        }

        static void WithScreen(BlastRom rom, int level, Action<Bitmap> check)
        {
            using (var view = new LevelView())
            {
                view.Size = new Size(256, 256);
                // The viewport is moved onto Cell so that screen is the one the view renders.
                view.SetViewportLocation(new Point(Cell.X * 256, Cell.Y * 256));
                view.Rom = rom;
                view.Level = rom.Levels[level];
                // The check runs inside the using, while the view and its screen image are still
                // alive.
                check(view.Screens.GetViewAt(Cell).GetScreenImage());
            }
        }

        [Fact]
        public void ScreenPixelsFollowMapBlockStructureComboTileAndPattern()
        {
            BlastRom rom = TestImage.Load();
            int level = ClearLevel();
            byte[] image = (byte[])rom;
            // The 16 skips the header bytes at the start of the image array.
            int chr = LevelOffsetsList.Levels[level].BgPatterns.Offset + 16;
            WithScreen(rom, level, bitmap =>
            {
                byte[] pixels = Pixels.Read(bitmap);
                // From 64 on, clear of the scroll border lines at 31-32.
                for (int y = 64; y < 256; y++)
                {
                    for (int x = 64; x < 256; x++)
                    {
                        // For x = 100 and y = 70 this gives block (9, 5) and block quadrant 1.
                        // Structure and combo quadrant are then 0, as is tile pixel row 6, and bit
                        // 7 - 4 = 3 of each plane gives the colour.
                        int block = StandInImage.MapBlock(level, Cell.X * 4 + x / 64, Cell.Y * 4 + y / 64);
                        int s = StandInImage.BlockStruct(level, block, x % 64 / 32 + y % 64 / 32 * 2);
                        int c = StandInImage.StructCombo(level, s, x % 32 / 16 + y % 32 / 16 * 2);
                        int tile = StandInImage.ComboTile(level, c, x % 16 / 8 + y % 16 / 8 * 2);
                        int row = chr + tile * 16 + y % 8;
                        int colour = (image[row] >> (7 - x % 8) & 1) | (image[row + 8] >> (7 - x % 8) & 1) << 1;
                        // The expected index is the combo's palette times 4 plus the two-bit
                        // colour, matching entries 0 to 15.
                        Assert.Equal((StandInImage.ComboAttribute(level, c) & 3) * 4 + colour, pixels[y * 256 + x]);
                    }
                }
            });
        }

        [Fact]
        public void ScreenWithNoLevelRendersBlank()
        {
            using (var host = new LevelView())
            {
                var view = host.CreateNewScreenView();
                // No Rom or Level is set, so Render has nothing to draw and every pixel must stay
                // 0.
                view.Host = host;
                view.Render();
                Assert.All(Pixels.Read(view.GetScreenImage()), p => Assert.Equal(0, p));
            }
        }

        [Fact]
        public void ScreenPaletteHoldsTheLevelAndSpriteColours()
        {
            BlastRom rom = TestImage.Load();
            WithScreen(rom, 5, bitmap =>
            {
                Color[] entries = bitmap.Palette.Entries;
                for (int i = 0; i < 16; i++)
                {
                    // Entries 0 to 15 hold the level's colours and 16 to 31 the sprite colours.
                    Assert.Equal(NesColors.Colors[StandInImage.Palette(5, i)].ToArgb(), entries[i].ToArgb());
                    Assert.Equal(NesColors.Colors[StandInImage.SpritePalette(i)].ToArgb(), entries[16 + i].ToArgb());
                }
            });
        }
    }
}
