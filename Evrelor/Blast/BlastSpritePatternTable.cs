/*
 * Builds a pattern table from the level's ROM bytes, loading the whole table at the level's sprite
 * pattern offset between BeginWrite and EndWrite.
 */
using Evrelor.Nes;

namespace Evrelor.Blast
{
    internal class BlastSpritePatternTable : PatternTable
    {
        Level level;
        public BlastSpritePatternTable(Level level)
            : base(true)
        {
            this.level = level;
            BeginWrite();
            LoadWholeTable((byte[])level.Rom, level.SpritePatternOffset);
            EndWrite();
        }
    }
}
