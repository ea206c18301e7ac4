/*
 * Swaps two entries of a level's combo definition table and renumbers every structure slot that
 * refers to either index, so each structure still points at the same definition as before. A swap
 * is its own inverse, so undo runs exactly the same steps as do. No screens are reported as
 * affected.
 */
using Evrelor.Nes;

namespace Evrelor.Blast.Actions
{
    internal class SwapCombo : BlastActionQueue.BlastAction
    {
        Level level;
        public int IndexA { get; private set; }
        public int IndexB { get; private set; }

        public SwapCombo(Level level, int indexA, int indexB)
        {
            this.level = level;
            IndexA = indexA;
            IndexB = indexB;
            this.AffectedScreens = EmptyScreenList.Instance;
        }

        protected override void PerformDo()
        {
            base.PerformDo();
            DoSwap();
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            DoSwap();
        }

        private void DoSwap()
        {
            // swap in combo data
            ComboDef temp = level.ComboDefs[IndexA];
            level.ComboDefs[IndexA] = level.ComboDefs[IndexB];
            level.ComboDefs[IndexB] = temp;

            // swap in structures
            SwapInStructures();
        }

        private void SwapInStructures()
        {
            for (int i = 0; i < level.StructDefs.Count; i++)
            {
                StructDef structure = level.StructDefs[i];

                for (int ii = 0; ii < 4; ii++)
                {
                    // The else keeps a slot from being changed twice; without it a slot turned
                    // from IndexA into IndexB would be turned straight back. Indexes are written
                    // as bytes, so only values up to 255 fit.
                    if (structure[ii] == IndexA)
                        structure[ii] = (byte)IndexB;
                    else if (structure[ii] == IndexB)
                        structure[ii] = (byte)IndexA;
                }
            }
        }

        public override LevelIndex LevelIndex
        {
            get { return level.LevelIndex; }
        }

        public override string Text
        {
            get { return "swap combos"; }
        }
    }
}
