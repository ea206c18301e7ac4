using Evrelor.Blast.Actions;

namespace Evrelor.Blast
{
    /// <summary>
    /// Lists the level's structure definitions, eight per row.
    /// </summary>
    public class StructSelector : SelectorBase<StructSelector, StructSelectorView>
    {
        protected override int blocksPerRowValue { get { return 8; } }
        protected override int blockSizeValue { get { return 32; } }

        /// <summary>
        /// Zero when no level is loaded.
        /// </summary>
        public override int ItemCount
        {
            get { return Level != null ? Level.StructDefs.Count : 0; }
        }

        /// <summary>
        /// Structures are drawn from their combos, so a combo paint redraws them as a swap does;
        /// only actions on this selector's level count.
        /// </summary>
        protected override void OnActionDoneOrUndone(BlastActionQueue.BlastAction action, bool undone)
        {
            if ((action is SwapStructure || action is PaintCombo) && action.LevelIndex == Level.LevelIndex)
            {
                RedrawAll();
            }
        }

        public override void SwapWithSelectedItem(int index)
        {
            Actions.SwapStruct(Level, SelectedItemIndex, index);
        }
    }

    public class StructSelectorView : SelectorBase<StructSelector, StructSelectorView>.SelectorViewBase
    {
        /// <summary>
        /// Each 32-pixel item spans four name-table cells in each direction.
        /// </summary>
        protected override void DrawItem(int i, int itemIndex, int itemX, int itemY, int palFlags)
        {
            DrawStruct(this.NameTable, itemX * 4, itemY * 4, palFlags, this.Level.StructDefs[itemIndex]);
        }
    }
}
