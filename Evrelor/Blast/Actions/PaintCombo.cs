/*
 * Undoable edit that writes new combo indices into structure definitions, one byte per edit, on
 * top of the shared paint-action machinery in PaintBase. GetOldValue, DoSingleEdit and
 * UndoSingleEdit each read, apply or revert one edit against Level.StructDefs. Paint actions can
 * be merged through ShouldCombineWith and CombineWith, but only when every edit in both actions
 * targets the same structure. The redraw set is a predicate over screens that asks whether any
 * block on the screen uses an edited structure.
 */
using System;
using System.Collections.Generic;

using Evrelor.Nes;
using Evrelor.Blast.Actions;
using Evrelor.Blast;

namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// an action for editing structures
    /// </summary>
    class PaintCombo : PaintBase<PaintCombo, PaintCombo.comboEdit>
    {
        #region constructor

        public PaintCombo(Level level, int structIndex, int comboIndex, int value)
            : base(level, new comboEdit(structIndex, comboIndex, value))
        {
            // Built after the base constructor has run. The predicate reads Level and Edits each
            // time it is called, so it always reflects this action's current edit list.
            SetAffectedScreens();
        }

        public PaintCombo(PaintCombo a, PaintCombo b)
            : base(a, b)
        {
            // A merged action needs its own predicate, because the predicate belongs to this
            // instance and reads this instance's combined Edits.
            SetAffectedScreens();
        }

        #endregion

        protected override PaintCombo CombineWith(PaintCombo olderAction)
        {
            return new PaintCombo(olderAction, this);
        }

        protected override void DoSingleEdit(comboEdit edit)
        {
            StructDef s = Level.StructDefs[edit.modifiedStructIndex];

            // The cast keeps only the low 8 bits, so a value of 0x1FF is stored as 0xFF.
            s[edit.comboIndex] = (byte)edit.newValue;
        }

        protected override void UndoSingleEdit(comboEdit edit)
        {
            StructDef s = Level.StructDefs[edit.modifiedStructIndex];

            s[edit.comboIndex] = (byte)edit.oldValue;
        }

        protected override void GetOldValue(ref comboEdit edit)
        {
            // Reads the byte currently in the structure. It must run before DoSingleEdit
            // overwrites that byte, or undo would have nothing earlier to restore.
            edit.oldValue = Level.StructDefs[edit.modifiedStructIndex][edit.comboIndex];
        }

        #region GetAffectedScreens

        void SetAffectedScreens()
        {
            AffectedScreens = new PredicateScreenList(Level.LevelIndex, ShouldDrawScreen);
        }

        bool ShouldDrawScreen(AffectedScreen screen)
        {
            // Screens of other levels are rejected before any map reads.
            if (screen.Level != Level.LevelIndex) { return false; }

            CellIndex cell = screen.CellLocation;

            // Each screen cell spans 4×4 blocks: cell (2,1) covers block columns 8–11 and rows
            // 4–7.
            int x = 4*cell.X;
            int y = 4*cell.Y;

            LevelMap lmap = Level.Map;
            for (int x1 = 0; x1 < 4; x1++)
            {
                int x2 = x + x1;
                for (int y1 = 0; y1 < 4; y1++)
                {
                	int y2 = y + y1;
                    int blockIndex = lmap.GetBlockIndex(x2, y2);
                    BlockDef blk = Level.BlockDefs[blockIndex];
                    // Returns true as soon as any of the block's four structure slots matches any
                    // edited structure index. Loop order does not change the result.
                    for (int i = 0; i < Edits.Count; i++)
                    {
                        var edit = Edits[i];
                        for (int j = 0; j < 4; j++)
                        {
                            int structIndex = blk[j];
                            if (structIndex == edit.modifiedStructIndex)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            
            return false;
        }
        #endregion

        public override string Text
        {
            get
            {
                // Zero or one edit gives the singular text.
                if (Edits.Count <= 1) { return "draw combo onto structure"; }
                return "draw combos onto structure";
            }
        }

		#region can-only-combine check

		protected override bool ShouldCombineWith(PaintCombo olderAction)
		{
			// An action with no edits is never merged.
			if (Edits.Count < 1) { return false; }

			int s = Edits[0].modifiedStructIndex;
			for (int i = 1; i < Edits.Count; i++)
			{
				if (Edits[i].modifiedStructIndex != s)
				{
					return false;
				}
			}

		// The older action's edits must all target that same structure too, so a merged action
		// still edits a single structure. Painting struct 5 twice merges; struct 5 then struct 6
		// does not.
		IList<comboEdit> list2 = olderAction.Edits;
		for (int i = 0; i < list2.Count; i++)
		{
			if (list2[i].modifiedStructIndex != s)
			{
				return false;
			}
		}
		return true;
	}
	#endregion
		/// <summary>
		/// a struct that describes a combo being edited
		/// </summary>
		internal struct comboEdit
		{
			/// <summary>
			/// index of the struct whose combo was modified
			/// </summary>
			public int modifiedStructIndex;
			/// <summary>
			/// index of the combo within the struct that was modified
			/// </summary>
			public int comboIndex;
			/// <summary>
			/// the old value of the combo (before being modified)
			/// </summary>
			public int oldValue;
			/// <summary>
			/// the new/resulting value of the combo
			/// </summary>
			public int newValue;

			public comboEdit(int structindex, int comboindex, int value)
			{
				modifiedStructIndex = structindex;
				comboIndex = comboindex;
				newValue = value;
				oldValue = 0;
			}
		}
	}
}
