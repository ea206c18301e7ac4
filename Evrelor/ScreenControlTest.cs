/*
 * Renders a fixed test screen from the first level of the loaded Blast ROM, using that level's
 * background patterns and palette and the ROM's sprite palette, and fills the nametable with every
 * tile in order.
 */
using System;
using Evrelor.Nes;
using Evrelor.Nes.Tester;
using Evrelor.Blast;

namespace Evrelor
{
    class ScreenControlTest : ScreenControl
    {
        BlastRom blast { get { return Rom as BlastRom; } }

        protected override void AfterRender()
        {
            base.AfterRender();
        }
        protected override void BeforeRender()
        {
            base.BeforeRender();
            // Rom must be a BlastRom with at least one level, since blast is null otherwise.
            Patterns = blast.Levels[0].BgPatterns.PatternImage;
            SpritePatterns = blast.Levels[0].SpritePatterns.PatternImage;
        }

        protected override void LoadBgPalette(ReturnEventArgs<CompositePalette> e)
        {
            base.LoadBgPalette(e);
            e.ReturnValue = blast.Levels[0].BgPalette;
        }

        protected override void LoadSpritePalette(ReturnEventArgs<CompositePalette> e)
        {
            base.LoadSpritePalette(e);
            e.ReturnValue = blast.SpritePalette;
        }

        protected override void ConstructNametable()
        {
            base.ConstructNametable();
            for (byte x = 0; x < 16; x++ )
                for (byte y = 0; y < 16; y ++ )
                    NameTable[x, y] = new TileEntry((byte)(x + y * 16), 1);
        }

        protected override void  ConstructSpriteList(EventArgs<NameTableRenderer> e)
        {
            base.ConstructSpriteList(e);
        }
    }
}
