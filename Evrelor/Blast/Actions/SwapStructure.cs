/*
 * Exchanges the bytes of two structure definitions and renames the two indexes in every block
 * definition, so each block keeps showing the same picture. Because the exchange is symmetric, do
 * and undo run the same routine, and no screen is marked for redrawing.
 */
namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// Undoable swap of two structure definitions, applied both in the structure table and in
    /// every block that references them. The level looks the same afterwards.
    /// </summary>
    internal class SwapStructure : BlastActionQueue.BlastAction
    {
        Level level;
        public int IndexA { get; private set; }
        public int IndexB { get; private set; }

        public SwapStructure(Level level, int indexA, int indexB)
        {
            this.level = level;
            IndexA = indexA;
            IndexB = indexB;
            AffectsNoScreens();
        }

        protected override void PerformDo()
        {
            base.PerformDo();
            DoSwap();
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            // Swapping again returns both the table and all block references to where they were.
            DoSwap();
        }

        private void DoSwap()
        {
            StructDef a = level.StructDefs[IndexA];
            StructDef b = level.StructDefs[IndexB];
            for (int i = 0; i < StructDef.Size; i++)
            {
                byte temp = a[i];
                a[i] = b[i];
                b[i] = temp;
            }

            // Every byte of every block definition is read as a structure index.
            for (int i = 0; i < level.BlockDefs.Count; i++)
            {
                BlockDef block = level.BlockDefs[i];
                for (int q = 0; q < BlockDef.Size; q++)
                {
                    // The else stops an entry that was just renamed from being renamed back: with
                    // A 2 and B 5, block bytes 2, 5, 7, 2 become 5, 2, 7, 5.
                    if (block[q] == IndexA)
                        block[q] = (byte)IndexB;
                    else if (block[q] == IndexB)
                        block[q] = (byte)IndexA;
                }
            }
        }

        public override LevelIndex LevelIndex
        {
            get { return level.LevelIndex; }
        }

        public override string Text
        {
            get { return "swap structures"; }
        }
    }
}
