/*
 * Shows the current level's combo definitions in a grid of 16 per row. When a combo edit or a swap
 * is done or undone, only the affected entries are redrawn.
 */
using Evrelor.Blast.Actions;

namespace Evrelor.Blast
{
	public class ComboSelector : SelectorBase<ComboSelector, ComboSelectorView>
	{
		protected override int blocksPerRowValue => 16;
		protected override int blockSizeValue => 16;
		/// <summary>
		/// The count is zero while no level is set.
		/// </summary>
		public override int ItemCount => Level != null ? Level.ComboDefs.Count : 0;

		protected override void OnActionDoneOrUndone(BlastActionQueue.BlastAction action, bool undone)
		{
			// A combo edit triggers a redraw only when it belongs to the level this selector
			// shows.
			if (action is EditComboAction && action.LevelIndex == Level.LevelIndex)
			{
				RedrawItem(((EditComboAction)action).ComboIndex);
			}
			else if (action is SwapCombo)
			{
				var swap = (action as SwapCombo);
				this.BeginUpdate();
				RedrawItem(swap.IndexA);
				RedrawItem(swap.IndexB);
				this.EndUpdate();
			}
		}

		public override void SwapWithSelectedItem(int index)
		{
			Actions.SwapCombo(Level, SelectedItemIndex, index);
		}
	}

	public class ComboSelectorView : SelectorBase<ComboSelector, ComboSelectorView>.SelectorViewBase
	{
		protected override void DrawItem(int i, int itemIndex, int itemX, int itemY, int palFlags)
		{
			// Grid coordinates are doubled before drawing, so the item in column 3, row 1 is drawn
			// at (6, 2) in the name table.
			DrawCombo(this.NameTable, itemX * 2, itemY * 2, palFlags, this.Level.ComboDefs[itemIndex]);
		}
	}
}
