/*
 * Renders one screen of a level as a 4×4 grid of blocks taken from the wrapped level map. Over it,
 * it draws editing overlays: passages, a grid, the host's object rectangle, scroll-bound markers
 * and the start point, plus a sprite for each object on the screen. The screen's place is its
 * GridLocation cell. Passages, objects and the start point are matched to that cell by dividing
 * their coordinates by 16, and the remainder gives their position within the screen. Before each
 * render the pattern images and the filtered passage list are refreshed. A mouse press reports the
 * clicked map block through BlockClicked and then hands the click to the host LevelView as a paint
 * or a grab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Evrelor.Graphic;
using Evrelor.Blast.Actions;

using Evrelor.Blast;
using Evrelor.Nes;

namespace Evrelor.Blast
{
	public class BlastScreenView : BlastScreenBase
	{
		public const int WidthInBlocks = 4;

        protected override void OnBeforeRender()
        {
            base.OnBeforeRender();
            if (DataLoaded)
            {
                // Pattern images and passages are rebuilt on every render, but only once data is
                // loaded, so level changes appear on the next render.
                Patterns = Level.BgPatterns.PatternImage;
                SpritePatterns = Level.SpritePatterns.PatternImage;
                CreatePassageList();
            }
        }

        private List<Passage> passages = new List<Passage>();
        List<ObjectInstance> objects = new List<ObjectInstance>();

        private void CreatePassageList()
        {
            passages.Clear();

            // Keeps only passages that belong to this level and fall in this screen's cell.
            for (int i = 0; i < PassageList.Count; i++)
            {
                bool passageIsForLevelBeingEdited = Rom.Passages.GetLevel(i) == Level.LevelIndex;
                if (passageIsForLevelBeingEdited)
                {
                    var p = Rom.Passages[i];
                    if (ContainsPassage(p))
                    {
                        passages.Add(p);
                    }
                }
            }
        }

        bool ContainsPassage(Passage p)
        {
            // Passage coordinates count 16 units per screen, so an X of 37 belongs to screen
            // column 2.
            bool x = p.X / 16 == GridLocation.X;
            bool y = p.Y / 16 == GridLocation.Y;
            return x && y;
        }

        protected override void OnConstructNametable()
        {
            if (Level == null) { return; }

            Point map = GetMapPosition();
            LevelMap lmap = Level.Map;
            for (int x = 0; x < WidthInBlocks; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    // Wrapping lets screens near the map edge read blocks from the opposite side;
                    // GetMapPosition shows the 32-block width.
                    int xloc = LevelMap.WrapX(map.X + x);
                    int yloc = LevelMap.WrapY(map.Y + y);
                    int blockIndex = lmap.GetBlockIndex(xloc, yloc);
                    DrawBlock(NameTable, x * 8, y * 8, Level.BlockDefs[blockIndex]);
                }
            }
            // The base call runs after all sixteen blocks are written.
            base.OnConstructNametable();
        }

        void DrawPassages(Blitter b)
        {
            for (int i = 0; i < passages.Count; i++)
            {
                var p = passages[i];
                // The remainder gives the 16-pixel tile within the screen: an X of 37 lands at
                // column 5, pixel 80.
                int x = p.X%16;
                int y = p.Y%16;

                if (Level.IsTankLevel)
                {
                    // Tank-level passages get a 32-wide outline starting 8 pixels left of the
                    // tile, doubled one pixel inward, plus an 8-wide mark over the tile's right
                    // half.
                    b.DrawRect(new Rectangle(x * 16 - 8, y * 16, 32, 16), 0xC1);
                    b.DrawRect(new Rectangle(x * 16 - 8 + 1, y * 16 + 1, 32 - 2, 16 - 2), 0xC1);
                    b.DrawRect(new Rectangle(x * 16 + 8, y * 16, 8, 16), 0xC1);
                }
                else
                {
                    // Other levels outline only the 16×16 tile, twice.
                    b.DrawRect(new Rectangle(x * 16, y * 16, 16, 16), 0xC1);
                    b.DrawRect(new Rectangle(x * 16 + 1, y * 16 + 1, 16 - 2, 16 - 2), 0xC1);
                }
            }
        }

        protected override void CustomRender(Blitter b)
        {
            base.CustomRender(b);

            // DRAW PASSSAGES
            if (!Host.ScrollBoundsView)
            {
                // Passages are hidden in scroll bounds view.
                DrawPassages(b);
            }

            // Overlays are drawn in this order, so later ones cover earlier ones where they
            // overlap.
            DrawGrid(b);
            DrawObjRect(b);
            DrawScrollBounds(b);
            DrawStartPoint(b);
        }

        void DrawStartPoint(Blitter b)
        {
            if(Level != null)
            {
                LevelPoint sp = Level.StartPoint;
                if(sp.X/16 == GridLocation.X)
                {
                    if(sp.Y/16 == GridLocation.Y)
                    {
                        // Multiplying first and then taking mod 256 gives the same local pixel as
                        // (X % 16) * 16: an X of 37 gives 592 % 256 = 80.
                        int x = (sp.X*16)%256;
                        int y = (sp.Y*16)%256;
                        // Three nested outlines, each inset by one pixel, alternate two colors.
                        b.DrawRect(new Rectangle(x,y,16,16), 0xC2);
                        b.DrawRect(new Rectangle(x+1,y+1,16-2,16-2), 0xC3);
                        b.DrawRect(new Rectangle(x+2,y+2,16-4,16-4), 0xC2);
                    }
                }
            }
        }

        void DrawObjRect(Blitter b)
        {
            if (!Host.ObjRect.IsEmpty)
            {
                if (WorldBounds.IntersectsWith(Host.ObjRect))
                {
                    var r = Host.ObjRect;
                    // ObjRect is in world coordinates; subtracting the screen's world origin makes
                    // it screen-relative.
                    r.X -= WorldBounds.X;
                    r.Y -= WorldBounds.Y;
                    b.DrawRect(r, 0xC8);
                }
            }
        }

        void DrawGrid(Blitter b)
        {
            int gridSize = (int)Host.GridSize;
            // Grids finer than 8 pixels are not drawn.
            if (gridSize < 8) { return; }

            bool useHalfBlock = gridSize < 256;

            // The +1 lets the last cell that ends exactly at 256 be drawn. A 64 grid gives x of 0,
            // 64, 128 and 192. A 256 grid gives one full-screen rectangle, drawn with DrawRect
            // rather than the half form.
            int xMax = 256 - gridSize + 1;
            int yMax = 256 - gridSize + 1;

            for (int x = 0; x < xMax; x += gridSize)
            {
                for (int y = 0; y < yMax; y += gridSize)
                {
                    if (useHalfBlock)
                    {
                        b.DrawRectHalf(new Rectangle(x, y, gridSize, gridSize), 0xC9);
                    }
                    else
                    {
                        b.DrawRect(new Rectangle(x, y, gridSize, gridSize), 0xC9);
                    }
                }
            }
        }

        void DrawScrollBounds(Blitter b)
        {
            if (Level == null) { return; }

            // draw scroll area indicators
            if (Level.ScrollMap.GetTopFlag(GridLocation.X, GridLocation.Y))
            {
                // Top-edge marker: a 2-pixel bar at y 31 spanning x 64 to 256. The left marker
                // below is the same bar turned vertical.
                b.DrawRect(new Rectangle(64, 31, 192, 2), 0xC0);
            }
            if (Level.ScrollMap.GetLeftFlag(GridLocation.X, GridLocation.Y))
            {
                b.DrawRect(new Rectangle(31, 64, 2, 192), 0xC0);
            }
        }

        protected override void OnConstructSpriteList(NameTableRenderer nametable)
        {
            base.OnConstructSpriteList(nametable);

            if(Level != null)
            {
                // Tank levels and overhead levels use separate indicator tables and separate
                // fallback sprites.
                SpriteDef[] ObjIndicators = SpriteDefs.AllTankSprites;
                if(!Level.IsTankLevel)
                {
                    ObjIndicators = SpriteDefs.AllOverheadSprites;
                }

                var objList = Level.ObjectData;

                for(int i=0; i < objList.Count; i++)
                {
                    var obj = objList[i];
                    if(ContainsObject(obj))
                    {
                        int x = obj.X % 16;
                        int y = obj.Y % 16;

                        // The local tile times 16 is at most 240, so the byte cast does not wrap.
                        byte x1 = (byte)(x*16);
                        byte y1 = (byte)(y*16);

                        SpriteDef spr = SpriteDefs.Invalid;
                        if(!Level.IsTankLevel)
                        {
                            spr = SpriteDefs.InvalidOverhead;
                        }

                        // Types past the end of the table keep the fallback sprite.
                        if((byte)obj.Type < ObjIndicators.Length)
                        {
                            spr = ObjIndicators[(byte)obj.Type];
                        }

                        nametable.AddSprite(spr, x1, y1, 0);
                    }
                }
            }
        }

        bool ContainsObject(ObjectInstance obj)
        {
            int x = obj.X/16;
            int y = obj.Y/16;

            return x == GridLocation.X && y == GridLocation.Y;
        }

        protected override void ApplyBgPalette(CompositePalette palette, int paletteIndex)
        {
            // An empty palette leaves the image untouched.
            if (!palette.IsEmpty)
            {
                // The background is darkened in scroll bounds view or when DimBG is set.
                if (Host.ScrollBoundsView || Host.DimBG)
                {
                    palette.ApplyToBitmap(GetScreenImage(), paletteIndex, ColorFilters.Darken);
                }
                else
                {
                    palette.ApplyToBitmap(GetScreenImage(), paletteIndex);
                }
            }
        }

        public event EventHandler<BlockEventArgs> BlockClicked;

        protected override void OnMouseDown(MouseEventArgs e, int screenX, int screenY)
        {
            base.OnMouseDown(e, screenX, screenY);

            PaintMode mode;

            // Left button paints and right button grabs; any other button returns before an event
            // is raised.
            if (e.Button == MouseButtons.Left) { mode = PaintMode.Paint; }
            else if (e.Button == MouseButtons.Right) { mode = PaintMode.Grab; }
            else { return; }

            // screenX / 4 / 16 equals screenX / 64, which is the block column within the screen;
            // the screen's map origin is then added. A screenX of 200 gives block 3.
            int level_x = (screenX / 4 / 16) + (this.GetMapPosition().X);
            int level_y = (screenY / 4 / 16) + (this.GetMapPosition().Y);

            BlockEventArgs b = new BlockEventArgs(new Point(level_x, level_y));

            // BlockClicked is raised before the host paints, so handlers see the click first.
            BlockClicked.Raise(this, b);

            Host.PaintObject(this, screenX, screenY, mode);
        }

        protected override void OnLoseFocus()
        {
            base.OnLoseFocus();

            // Redraws only when a selection existed.
            if(hasSelection)
            {
                Selection = Rectangle.Empty;
                Redraw();
            }
        }

        public Point GetMapPosition()
        {
            CellIndex loc = GridLocation;
            // Each screen is 4 blocks wide and the map 32 blocks wide, so cell (9, 2) starts at
            // block (4, 8).
            return new Point((loc.X * WidthInBlocks) % 32, (GridLocation.Y * WidthInBlocks) % 32);
        }

        LevelView Host
        {
            // Null when the host is not a LevelView.
            get { return base.Host as LevelView; }
        }

        bool hasSelection
        {
            get { return !Selection.IsEmpty; }
        }

	}
}

namespace Evrelor.Blast
{
    public class BlockEventArgs : EventArgs
    {
        /// <summary>
        /// Block coordinates in the level map, as computed in OnMouseDown, not pixels.
        /// </summary>
        public Point MapLocation { get; private set; }

        public BlockEventArgs(Point mapLocation)
        {
            this.MapLocation = mapLocation;
        }
    }
}
