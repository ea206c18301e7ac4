/*
 * Draws level graphics into a nametable and supplies palettes for screen views that show one level
 * of a loaded ROM. Blocks expand through StructDefs and ComboDefs down to 2x2 tile entries, so
 * every drawing call needs Level to be set first. Assigning Level fires the OnLevelLoaded hook for
 * subclasses.
 */
namespace Evrelor.Blast
{
    public class BlastScreenBase : Nes.ScreenView
    {
        public const int BlockSize = 64;
        Level level;

        public Level Level {
            get { return level; }
            set
            {
                level = value;
                // Runs on every assignment, including null, so overrides must check Level
                // themselves.
                OnLevelLoaded();
            }
        }
        /// <summary>
        /// True only when both the ROM and a level have been assigned.
        /// </summary>
        public bool DataLoaded { get { return Rom != null & Level != null; } }

        /// <summary>
        /// A block is four struct indices in the order top-left, top-right, bottom-left,
        /// bottom-right, and each struct spans 4x4 tiles, so one block fills 8x8 tiles starting at
        /// (x, y).
        /// </summary>
        protected void DrawBlock(Nes.SmallNameTable nametable, int x, int y, int palFlags, BlockDef block)
        {
            DrawStruct(nametable, x, y, palFlags, Level.StructDefs[block[0]]);
            DrawStruct(nametable, x + 4, y, palFlags, Level.StructDefs[block[1]]);
            DrawStruct(nametable, x, y + 4, palFlags, Level.StructDefs[block[2]]);
            DrawStruct(nametable, x + 4, y + 4, palFlags, Level.StructDefs[block[3]]);
        }

        protected void DrawBlock(Nes.SmallNameTable nametable, int x, int y, BlockDef block)
        {
            DrawBlock(nametable, x, y, 0, block);
        }

        /// <summary>
        /// Uses the same quadrant order one level down: each combo covers 2x2 tiles, so a struct
        /// spans 4x4 tiles.
        /// </summary>
        protected void DrawStruct(Nes.SmallNameTable nametable, int x, int y, int palFlags, StructDef s)
        {
            DrawCombo(nametable, x, y, palFlags, Level.ComboDefs[s[0]]);
            DrawCombo(nametable, x + 2, y, palFlags, Level.ComboDefs[s[1]]);
            DrawCombo(nametable, x, y + 2, palFlags, Level.ComboDefs[s[2]]);
            DrawCombo(nametable, x + 2, y + 2, palFlags, Level.ComboDefs[s[3]]);
        }

        protected void DrawStruct(Nes.SmallNameTable nametable, int x, int y, StructDef s)
        {
            DrawStruct(nametable, x, y, 0, s);
        }

        protected void DrawCombo(Nes.SmallNameTable nametable, int x, int y, ComboDef c)
        {
            DrawCombo(nametable, x, y, 0, c);
        }

        protected void DrawCombo(Nes.SmallNameTable nametable, int x, int y, int palFlags, ComboDef c)
        {
            // palFlags is OR'd into each tile's palette index and cast to a byte; the overloads
            // without it pass 0, which leaves the combo's own palette unchanged.
            nametable[x, y] = new Nes.TileEntry(c.tile1, (byte)(c.attributes.PaletteIndex | palFlags));
            nametable[x + 1, y] = new Nes.TileEntry(c.tile2, (byte)(c.attributes.PaletteIndex | palFlags));
            nametable[x, y + 1] = new Nes.TileEntry(c.tile3, (byte)(c.attributes.PaletteIndex | palFlags));
            nametable[x + 1, y + 1] = new Nes.TileEntry(c.tile4, (byte)(c.attributes.PaletteIndex | palFlags));
        }

        protected override Nes.NameTableRenderer CreateScreenRenderer()
        {
            return new Nes.BlastScreenRenderer(ScreenBitmap);
        }

        protected override void OnLoadBgPalette(ReturnEventArgs<Nes.CompositePalette> result)
        {
            if (Level != null) { result.ReturnValue = Level.BgPalette; }
            // The base handler still runs after the level palette has been supplied.
            base.OnLoadBgPalette(result);
        }

        protected override void OnLoadSpritePalette(ReturnEventArgs<Nes.CompositePalette> result)
        {
            // Unlike the background handler, this one does not call the base handler.
            if (Rom != null) { result.ReturnValue = Rom.SpritePalette; }
        }

        /// <summary>
        /// Called when the level is changed
        /// </summary>
        protected virtual void OnLevelLoaded() { }

        /// <summary>
        /// Hides the base Rom behind a cast, so the getter throws InvalidCastException if the base
        /// ROM is not a BlastRom, while null passes through.
        /// </summary>
        protected new BlastRom Rom
        {
            get { return (BlastRom)base.Rom; }
        }
    }
}
