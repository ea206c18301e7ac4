/*
 * Opens one screen of an image in a window. Main reads six arguments: the image path and five hex
 * numbers. It builds a GearScreenControl through CreateScreenControl and hosts it in a form whose
 * client area matches the control. CreateScreenControl loads the pattern table from the image's
 * data, reads the tile blocks that lie back to back, and gives the control the pattern image,
 * palette, layout, blocks and image. Left and right clicks on a block print the clicked cell and
 * its layout index to standard output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrelor.Nes;

namespace GearTool
{
    static class Program
    {
        const string Usage = "usage: GearTool.exe IMAGE PATTERNS PALETTE LAYOUT BLOCKS BLOCKCOUNT (offsets in the file, hex)";

        /// <summary>
        /// Shows one screen of an image: its pattern table, palette, screen layout and tile blocks
        /// lie at the offsets given on the command line.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // With any other argument count, the usage line goes to standard error and the program
            // exits with 1 before the image is opened.
            if (args.Length != 6)
            {
                System.Console.Error.WriteLine(Usage);
                return 1;
            }

            var rom = new GearRom(args[0]);
            pHRom patterns = (pHRom)Convert.ToInt32(args[1], 16);
            pHRom palette = (pHRom)Convert.ToInt32(args[2], 16);
            pHRom layout = (pHRom)Convert.ToInt32(args[3], 16);
            pHRom blocks = (pHRom)Convert.ToInt32(args[4], 16);
            // The block count is parsed as hex like the offsets, so an argument of "10" reads 16
            // blocks.
            int blockCount = Convert.ToInt32(args[5], 16);

            var control = CreateScreenControl(rom, patterns, palette, layout, blocks, blockCount);
            control.BlockClicked += (s, e) => PrintBlock("BlockClicked", control, e);
            control.BlockRightClicked += (s, e) => PrintBlock("BlockRightClicked", control, e);

            var form = new Form();
            form.Text = "GearTool";
            // The form's client area takes the control's size, which CreateScreenControl has
            // already set, so the whole screen shows unscaled.
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            Application.Run(form);
            return 0;
        }

        internal static GearScreenControl CreateScreenControl(GearRom rom, pHRom patterns, pHRom palette, pHRom layout, pHRom blocks, int blockCount)
        {
            var patternTable = new PatternTable(true);
            // The table is filled between BeginWrite and EndWrite before its PatternImage is
            // handed to the control below.
            patternTable.BeginWrite();
            patternTable.LoadWholeTable(rom.data, patterns);
            patternTable.EndWrite();

            var tileBlocks = new List<TileBlock>();
            // Block i starts at blocks + i * TileBlockDefSize; for example, block 2 lies two
            // definitions past the first.
            for (int i = 0; i < blockCount; i++)
                tileBlocks.Add(new TileBlock(rom, blocks + i * TileBlock.TileBlockDefSize));

            var control = new GearScreenControl();
            // Each layout cell is drawn 32 pixels square, so the control spans the layout's width
            // and height times 32.
            control.Size = new Size(ScreenLayout.ScreenLayoutWidth * 32, ScreenLayout.ScreenLayoutHeight * 32);
            control.Patterns = patternTable.PatternImage;
            control.BgPalette = new CompositePalette(rom.data, palette);
            control.Layout = new ScreenLayout(rom, layout);
            control.Blocks = tileBlocks;
            control.Rom = rom;
            return control;
        }

        static void PrintBlock(string eventName, GearScreenControl control, Evrelor.PointEventArgs e)
        {
            // e.X and e.Y are layout cells, not pixels. Only cells inside the layout are looked
            // up; others print "none". An index prints as two hex digits, so 10 shows as 0A.
            string block = e.X < ScreenLayout.ScreenLayoutWidth && e.Y < ScreenLayout.ScreenLayoutHeight
                ? control.Layout.GetBlockIndex(e.X, e.Y).ToString("X2")
                : "none";
            System.Console.WriteLine(eventName + " " + e + ": block " + block);
        }
    }
}
