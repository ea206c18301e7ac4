/*
 * Sets one byte in one quadrant of a block definition, as an undoable action. GetOldValue saves
 * the byte before the first Do. Do writes the new value, and Undo writes the saved one back. The
 * affected screens are given by a predicate: a screen is redrawn when any of the blocks on its map
 * cell uses a block index named in Edits. A newer paint absorbs an older one when every edit in
 * both actions targets the same block index. The merged action lists the older edits first.
 */
using System;
using System.Collections.Generic;

namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// Paints one structure index into a quadrant of a block definition and redraws the screens
    /// that use that block.
    /// </summary>
    class PaintStruct : PaintBase<PaintStruct, PaintStruct.structEdit>
    {
        /// <summary>
        /// One quadrant write: which block, which quadrant, and the values before and after.
        /// </summary>
        internal struct structEdit
        {
            public int modifiedBlockIndex;
            public int quadrant;
            public int oldValue;
            public int newValue;

            public structEdit(int index, int quadrant, int value)
            {
                this.modifiedBlockIndex = index;
                this.quadrant = quadrant;
                this.newValue = value;
                // Stays zero until GetOldValue fills it before the first Do.
                oldValue = 0;
            }
        }

        public PaintStruct(Level level, int blockIndex, int quadrant, int newValue)
            : base(level, new structEdit(blockIndex, quadrant, newValue))
        {
            // The predicate reads Edits on every call, so after a merge the new action's predicate
            // covers every merged edit.
            SetAffectedScreens();
        }

        private PaintStruct(PaintStruct a, PaintStruct b)
            : base(a, b)
        {
            SetAffectedScreens();
        }

        protected override PaintStruct CombineWith(PaintStruct olderAction)
        {
            // Older action passed first, so its edits come first and are undone last.
            return new PaintStruct(olderAction, this);
        }

        private void SetAffectedScreens()
        {
            AffectedScreens = new PredicateScreenList(Level.LevelIndex, ShouldDrawScreen);
        }

        protected override void DoSingleEdit(structEdit edit)
        {
            BlockDef def = Level.BlockDefs[edit.modifiedBlockIndex];
            // Only the low 8 bits of newValue are stored.
            def[edit.quadrant] = (byte)edit.newValue;
        }

        protected override void UndoSingleEdit(structEdit edit)
        {
            BlockDef def = Level.BlockDefs[edit.modifiedBlockIndex];
            def[edit.quadrant] = (byte)edit.oldValue;
        }

        protected override void GetOldValue(ref structEdit edit)
        {
            edit.oldValue = Level.BlockDefs[edit.modifiedBlockIndex][edit.quadrant];
        }

        /// <summary>
        /// Each screen cell covers 4×4 map blocks. For cell (2,1) it checks map blocks x 8–11, y
        /// 4–7, and compares each block's index against every edit.
        /// </summary>
        private bool ShouldDrawScreen(AffectedScreen screen)
        {
            if (screen.Level != Level.LevelIndex)
                return false;

            CellIndex cell = screen.CellLocation;
            int blockX = cell.X * 4;
            int blockY = cell.Y * 4;

            LevelMap map = Level.Map;

            for (int x = 0; x < 4; x++)
            {
                int mapX = blockX + x;

                for (int y = 0; y < 4; y++)
                {
                    int mapY = blockY + y;

                    int blockIndex = map.GetBlockIndex(mapX, mapY);

                    for (int j = 0; j < Edits.Count; j++)
                    {
                        if (Edits[j].modifiedBlockIndex == blockIndex)
                            return true;
                    }
                }
            }

            return false;
        }

        protected override bool ShouldCombineWith(PaintStruct olderAction)
        {
            // An action with no edits is never merged.
            if (Edits.Count < 1) return false;

            // Merging needs one shared block index across both actions. If this action edits block
            // 3 and the older one edits blocks 3 and 3, they merge. If the older one also edits
            // block 4, they do not.
            int idx = Edits[0].modifiedBlockIndex;
            for (int i = 1; i < Edits.Count; i++)
                if (Edits[i].modifiedBlockIndex != idx)
                    return false;

            IList<structEdit> edits = olderAction.Edits;

            for (int i = 0; i < edits.Count; i++)
                if (edits[i].modifiedBlockIndex != idx)
                    return false;

            return true;
        }

        public override string Text
        {
            get
            {
                // Plural wording when the action holds more than one edit, for example after a
                // merge.
                if (Edits.Count > 1)
                    return "draw strucutres onto block";

                return "draw structure onto block";
            }
        }
    }
}
