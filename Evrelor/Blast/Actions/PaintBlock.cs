using System.Collections.Generic;

namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// Paints one block index into a map cell. A stroke that paints the same block again and again
    /// combines into one undo step.
    /// </summary>
    class PaintBlock : PaintBase<PaintBlock, PaintBlock.blockEdit>
    {
        internal struct blockEdit
        {
            public int mapX;
            public int mapY;
            public int oldValue;
            public int newValue;

            public blockEdit(int x, int y, int value)
            {
                this.mapX = x;
                this.mapY = y;
                this.newValue = value;
                // Filled in by GetOldValue before the first Do.
                oldValue = 0;
            }
        }

        public PaintBlock(Level level, int mapX, int mapY, int blockIndex)
            : base(level, new blockEdit(mapX, mapY, blockIndex))
        {
            // A screen is 4x4 map blocks.
            AffectsOneScreen(level.LevelIndex, new CellIndex(mapX / 4, mapY / 4));
        }

        private PaintBlock(PaintBlock a, PaintBlock b)
            : base(a, b)
        {
        }

        protected override PaintBlock CombineWith(PaintBlock olderAction)
        {
            return new PaintBlock(olderAction, this);
        }

        protected override void DoSingleEdit(blockEdit edit)
        {
            Level.Map.SetBlockIndex(edit.mapX, edit.mapY, edit.newValue);
        }

        protected override void UndoSingleEdit(blockEdit edit)
        {
            Level.Map.SetBlockIndex(edit.mapX, edit.mapY, edit.oldValue);
        }

        protected override void GetOldValue(ref blockEdit edit)
        {
            edit.oldValue = Level.Map.GetBlockIndex(edit.mapX, edit.mapY);
        }

        /// <summary>
        /// Merges only when every edit of both actions paints the same block index.
        /// </summary>
        protected override bool ShouldCombineWith(PaintBlock olderAction)
        {
            if (Edits.Count < 1) return false;

            int value = Edits[0].newValue;
            IList<blockEdit> older = olderAction.Edits;
            for (int i = 0; i < older.Count; i++)
                if (older[i].newValue != value)
                    return false;
            for (int i = 1; i < Edits.Count; i++)
                if (Edits[i].newValue != value)
                    return false;

            return true;
        }

        public override string Text
        {
            get { return "paint block"; }
        }
    }
}
