/*
 * Records one edit to a level's combo definition table as an undoable action. The constructor
 * reads the current definition at comboIndex as the old value, so the action must be built before
 * the table changes. PerformDo and PerformUndo write the new or old value into that same slot. An
 * edit to the same combo of the same level merges with an older edit into one action.
 */
using System;

namespace Evrelor.Blast.Actions
{
    internal class EditComboAction : BlastActionQueue.BlastAction
    {
        private ComboDef oldValue;
        private ComboDef newValue;
        private Level level;
        private int comboIndex;

        public int ComboIndex { get { return comboIndex; } }
 
        public EditComboAction(Level level, int comboIndex, ComboDef newValue)
        {
            this.level = level;
            this.comboIndex = comboIndex;
            oldValue = level.ComboDefs[comboIndex];
            this.newValue = newValue;

            // Screens count as affected only when they belong to this level and ScreenExaminer
            // counts at least one use of this combo on them.
            AffectedScreens = new PredicateScreenList(AffectsScreen);
        }

        private bool AffectsScreen(AffectedScreen screen)
        {
            if (screen.Level != level.LevelIndex)
                return false;

            ScreenExaminer examiner = new ScreenExaminer(level, screen.CellLocation);
            return examiner.CountCombos(comboIndex) > 0;
        }

        public override LevelIndex LevelIndex
        {
            get { return level.LevelIndex; }
        }

        /// <summary>
        /// The merged action keeps the older action's old value and the newer action's new value,
        /// so undo restores the definition from before the first edit and redo applies the last
        /// one. The older action's screen predicate is reused because level and index are checked
        /// to match.
        /// </summary>
        private EditComboAction(EditComboAction oldAction, EditComboAction newAction)
        {
            if (oldAction.level != newAction.level || oldAction.comboIndex != newAction.comboIndex)
                throw new ArgumentException("Can not combine two EditComboAction objects that affect different combos.");

            level = oldAction.level;
            comboIndex = oldAction.comboIndex;
            oldValue = oldAction.oldValue;
            newValue = newAction.newValue;

            AffectedScreens = oldAction.AffectedScreens;
        }

        public override string Text { get { return "edit combo"; } }

        protected override void PerformDo()
        {
            base.PerformDo();
            level.ComboDefs[comboIndex] = newValue;
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            level.ComboDefs[comboIndex] = oldValue;
        }


        protected override BlastActionQueue.BlastAction tryToCombine(BlastActionQueue.BlastAction olderAction)
        {
            EditComboAction combo = (olderAction as EditComboAction);

            // Returns null when the older action is not an edit of the same combo in the same
            // level.
            if (combo != null && combo.level == level && combo.comboIndex == comboIndex)
                return new EditComboAction(combo, this);

            return null;
        }
    }
}
