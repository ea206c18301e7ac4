/*
 * Draws a screen as an 8-by-6 grid of 4-by-4 tile blocks read from the ROM, and reports mouse
 * clicks by block position. ConstructNametable walks the layout, looks up each cell's TileBlock,
 * and copies that block's sixteen tile bytes into the nametable. Layout and Blocks must both be
 * set before drawing; otherwise only the base nametable is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evrelor;
using Evrelor.Nes;

namespace GearTool
{
    /// <summary>
    /// Views sixteen ROM bytes at Offset as a 4-by-4 tile grid stored row by row; reads and writes
    /// go straight to the ROM.
    /// </summary>
    struct TileBlock
    {
        public const int TileBlockDefSize = 16;
        public const int TileBlockWidth = 4;
        public const int TileBlockHeight = 4;

        public TileBlock(GearRom rom, pHRom offset)
            : this()
        {
            this.Rom = rom;
            this.Offset = offset;
        }

        public GearRom Rom { get; private set; }
        public pHRom Offset { get; private set; }

        public int GetTile(int x, int y)
        {
            // Tile (3,1) is at byte Offset + 3 + 1*4 = Offset + 7.
            return this.Rom[this.Offset + x + y * TileBlockWidth];
        }

        public void SetTile(int x, int y, byte value)
        {
            this.Rom[this.Offset + x + y * TileBlockWidth] = value;
        }
    }

    class GearScreenControl : ScreenControl
    {
        public GearScreenControl()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ScreenLayout Layout { get; set; }
        public IList<TileBlock> Blocks { get; set; }
        public CompositePalette BgPalette { get; set; }

        protected override void ConstructNametable()
        {
            base.ConstructNametable();

            if(this.Layout == null ||
                this.Blocks == null)
            {
                return;
            }

            for(int i = 0; i < ScreenLayout.ScreenLayoutWidth; ++i)
            {
                for(int j = 0; j < ScreenLayout.ScreenLayoutHeight; ++j)
                {
                    int blockIndex = this.Layout.GetBlockIndex(i, j);

                    // Block indices come from raw ROM bytes, so cells that point past the block
                    // list are skipped and left unwritten.
                    if(blockIndex >= this.Blocks.Count)
                    {
                        // Screen tries to point beyond end of block list.
                        continue;
                    }

                    TileBlock block = this.Blocks[blockIndex];

                    for(int x = 0; x < TileBlock.TileBlockWidth; ++x)
                    {
                        for(int y = 0; y < TileBlock.TileBlockHeight; ++y)
                        {
                            int tileIndex = block.GetTile(x, y);

                            // Block cell (2,1) with tile (3,0) lands at nametable tile (11,4).
                            int tileX = i * TileBlock.TileBlockWidth + x;
                            int tileY = j * TileBlock.TileBlockHeight + y;

                            this.NameTable.SetTile(tileX, tileY, tileIndex);
                            this.NameTable.SetPalette(tileX, tileY, 1);
                        }
                    }
                }
            }
        }

        protected override void LoadBgPalette(ReturnEventArgs<CompositePalette> e)
        {
            base.LoadBgPalette(e);

            // A non-empty BgPalette replaces whatever the base set; otherwise the base result
            // stands.
            if(!this.BgPalette.IsEmpty)
            {
                e.ReturnValue = this.BgPalette;
            }
        }

        public event EventHandler<PointEventArgs> BlockClicked;
        public event EventHandler<PointEventArgs> BlockRightClicked;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Each block covers 32 pixels, so a click at (70,40) maps to block (2,1).
            int x = e.X / 32;
            int y = e.Y / 32;

            // Each event is raised only when it has subscribers; other buttons raise nothing.
            if(e.Button == MouseButtons.Left && this.BlockClicked != null)
            {
                this.BlockClicked(this, new PointEventArgs(x, y));
            }

            if(e.Button == MouseButtons.Right && this.BlockRightClicked != null)
            {
                this.BlockRightClicked(this, new PointEventArgs(x, y));
            }
        }
    }
}
