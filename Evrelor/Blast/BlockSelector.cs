/*
 * Selector panel that lists a level's block definitions four per row, each 64 units wide, and lets
 * the user swap blocks. It redraws every item when a block swap or a structure paint on its own
 * level is done or undone, since both change how the listed blocks look.
 */
using System.Windows.Forms;

using Evrelor.Nes;

namespace Evrelor.Blast
{
    public class BlockSelector : SelectorBase<BlockSelector, BlockSelectorScreen>
    {
		protected override int blocksPerRowValue { get { return 4; } }
		protected override int blockSizeValue { get { return 4 * 16; } }

        public override int ItemCount
        {
            get
            {
                // With no level loaded the list is empty.
                if (Level == null) { return 0; }

                return Level.BlockDefs.Count;
            }
        }


        protected override void OnActionDoneOrUndone(BlastActionQueue.BlastAction a, bool undone)
        {
            if (a is Actions.SwapBlock)
            {
                var swap = (Actions.SwapBlock)a;
                if (swap.LevelIndex == Level.LevelIndex)
                {
                    RedrawAll();
                }
            }

            // Other action types leave the list as drawn.
            if (a is Actions.PaintStruct)
            {
                if (a.LevelIndex == Level.LevelIndex)
                {
                    RedrawAll();
                }
            }
        }

        public override void SwapWithSelectedItem(int index)
        {
            Actions.SwapBlock(Level, SelectedItemIndex, index);
        }

    }

    public class BlockSelectorScreen : SelectorBase<BlockSelector, BlockSelectorScreen>.SelectorViewBase
    {

        protected override void DrawItem(int i, int itemIndex, int itemX, int itemY, int palFlags)
        {
            // Item grid coordinates are scaled by 8, the same scale BlastScreenView uses for
            // nametable block positions.
            DrawBlock(NameTable, itemX * 8, itemY * 8, palFlags, Level.BlockDefs[itemIndex]);
        }
    }
}
