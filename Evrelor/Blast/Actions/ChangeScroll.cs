/*
 * Toggles one scroll flag in a level's scroll map at one screen position and marks only that
 * screen for redrawing.
 */
namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// Flips one screen's top (vertical) or left (horizontal) scroll flag.
    /// </summary>
    internal class ChangeScroll : BlastActionQueue.BlastAction
    {
        Level level;
        int x;
        int y;
        ScrollDirection direction;

        public ChangeScroll(Level level, int x, int y, ScrollDirection direction)
        {
            this.level = level;
            this.x = x;
            this.y = y;
            this.direction = direction;
            AffectsOneScreen(level.LevelIndex, new CellIndex(x, y));
        }

        protected override void PerformDo()
        {
            base.PerformDo();
            Flip();
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            Flip();
        }

        void Flip()
        {
            LevelScrollMap map = level.ScrollMap;
            // Do and undo both invert the flag's current value, so they are the same step, and a
            // second flip brings back the value the first one found.
            map.SetFlag(x, y, direction, !map.GetFlag(x, y, direction));
        }

        public override string Text
        {
            get { return "change scroll border"; }
        }
    }
}
