/*
 * Holds a column and row pair that is set only by the constructor and compares by value, so it can
 * serve as a dictionary or set key.
 */
namespace Evrelor
{
    /// <summary>
    /// Column and row of a cell in a grid of screens.
    /// </summary>
    public struct CellIndex
    {
        /// <summary>
        /// Chaining to this() assigns every field first, which a struct constructor needs before it
        /// may call the auto-property setters.
        /// </summary>
        public CellIndex(int x, int y)
            : this()
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; private set; }
        public int Y { get; private set; }

        public override bool Equals(object obj)
        {
            return obj is CellIndex && this == (CellIndex)obj;
        }
        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so (1, 2) hashes to 397 ^ 2 = 399.
            return X * 397 ^ Y;
        }
        public static bool operator ==(CellIndex a, CellIndex b)
        {
            return a.X == b.X && a.Y == b.Y;
        }
        public static bool operator !=(CellIndex a, CellIndex b)
        {
            return !(a == b);
        }
    }
}
