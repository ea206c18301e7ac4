namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// Moves a level's start point; the old and the new screen are affected.
    /// </summary>
    internal class SetAreaStart : BlastActionQueue.BlastAction
    {
        Level level;
        LevelPoint oldStart;
        LevelPoint newStart;

        public SetAreaStart(Level level, LevelPoint newStart)
        {
            this.level = level;
            this.newStart = newStart;
            // Read here, so the action must be built before the start point changes.
            this.oldStart = level.StartPoint;
            AffectedScreens = new MultiScreenList(
                new AffectedScreen(level.LevelIndex, oldStart.ContainingCell),
                new AffectedScreen(level.LevelIndex, newStart.ContainingCell));
        }

        protected override void PerformDo()
        {
            base.PerformDo();
            level.StartPoint = newStart;
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            level.StartPoint = oldStart;
        }

        public override string Text
        {
            get { return "set start point"; }
        }
    }
}
