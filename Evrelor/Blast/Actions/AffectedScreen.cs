/*
 * Value type pairing a level with a cell location, compared field by field through Equals and both
 * equality operators.
 */
using System;

namespace Evrelor.Blast.Actions {
	// Identifies a screen of a level that was affected by an action.
	public struct AffectedScreen {

		public LevelIndex Level { get; private set; }
		public CellIndex CellLocation { get; private set; }

		public AffectedScreen(LevelIndex level, CellIndex cellLocation)
			: this() {
			this.Level = level;
			this.CellLocation = cellLocation;
		}

		public override bool Equals(object obj) {
			// A null or any non-AffectedScreen object compares unequal.
			return obj is AffectedScreen && Equals((AffectedScreen) obj);
		}
		public bool Equals(AffectedScreen s) {
			return s.Level == this.Level && s.CellLocation == CellLocation;
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public static bool operator ==(AffectedScreen a, AffectedScreen b) {
			return a.Equals(b);
		}
		public static bool operator !=(AffectedScreen a, AffectedScreen b) {
			return !(a == b);
		}
	}
}
