namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// Undoable swap of two block definitions, applied both in the block table and in every map
    /// cell that uses them. The level looks the same afterwards, so no screen is affected.
    /// </summary>
    internal class SwapBlock : BlastActionQueue.BlastAction
    {
        Level level;
        public int IndexA { get; private set; }
        public int IndexB { get; private set; }

        public SwapBlock(Level level, int indexA, int indexB)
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
            // The swap is its own inverse.
            DoSwap();
        }

        private void DoSwap()
        {
            BlockDef a = level.BlockDefs[IndexA];
            BlockDef b = level.BlockDefs[IndexB];
            uint temp = a.Data;
            a.Data = b.Data;
            b.Data = temp;

            LevelMap map = level.Map;
            for (int x = 0; x < LevelMap.Width; x++)
            {
                for (int y = 0; y < LevelMap.Height; y++)
                {
                    int block = map.GetBlockIndex(x, y);
                    if (block == IndexA)
                        map.SetBlockIndex(x, y, IndexB);
                    else if (block == IndexB)
                        map.SetBlockIndex(x, y, IndexA);
                }
            }
        }

        public override LevelIndex LevelIndex
        {
            get { return level.LevelIndex; }
        }

        public override string Text
        {
            get { return "swap blocks"; }
        }
    }
}
