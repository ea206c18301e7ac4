namespace Evrelor.Blast
{
    /// <summary>
    /// A place in a level in 16-pixel cells (0-127).
    /// </summary>
    public struct LevelPoint
    {
        public LevelPoint(int x, int y)
            : this()
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; private set; }
        public int Y { get; private set; }

        /// <summary>
        /// The screen holding the point: 16 cells a screen, so (37, 130) is in (2, 8).
        /// </summary>
        public CellIndex ContainingCell
        {
            get { return new CellIndex(X / 16, Y / 16); }
        }
    }
}
