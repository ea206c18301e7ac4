/*
 * Records one undoable move of a passage, identified by its index in Rom.Passages, to a new level
 * and position. The public constructor copies the passage's current level and position as the undo
 * target, so it must run before the passage is changed. PerformDo writes the new values and
 * PerformUndo writes the old ones back. tryToCombine lets a later move of the same passage, within
 * one level, fold into the earlier one.
 */
using Evrelor.Blast.Actions;

namespace Evrelor.Blast.Actions
{
	class MovePassage : BlastActionQueue.BlastAction
	{
		public BlastRom Rom { get; private set; }
		public int PassageIndex { get; private set; }
		public LevelIndex NewLevel { get; set; }
		public LevelPoint NewLocation { get; private set; }

		public LevelIndex OldLevel { get; set; }
		public LevelPoint OldLocation { get; private set; }

		public MovePassage(BlastRom rom, int passageIndex, LevelIndex level, int newX, int newY)
		{
			Rom = rom;
			PassageIndex = passageIndex;

			// The old values come from the live passage here, so an action created after the move
			// was applied would make undo do nothing.
			var passage = rom.Passages[passageIndex];

			this.NewLocation = new LevelPoint(newX, newY);
			this.NewLevel = level;

			this.OldLocation = new LevelPoint(passage.X, passage.Y);
			this.OldLevel = passage.Level;

			SetAffectedScreens();
		}

		/// <summary>
		/// The merged action keeps the older action's start and the newer action's end, so one undo
		/// returns to where the first move began.
		/// </summary>
		private MovePassage(MovePassage older, MovePassage newer)
		{
			this.Rom = older.Rom;
			this.PassageIndex = older.PassageIndex;

			this.OldLevel = older.OldLevel;
			this.OldLocation = older.OldLocation;

			this.NewLocation = newer.NewLocation;
			this.NewLevel = newer.NewLevel;

			SetAffectedScreens();
		}

		/// <summary>
		/// Both end cells are listed. This reads the old and new fields, so it runs last in each
		/// constructor.
		/// </summary>
		private void SetAffectedScreens()
		{
			this.AffectedScreens = new MultiScreenList(
				new AffectedScreen(OldLevel, OldLocation.ContainingCell),
				new AffectedScreen(NewLevel, NewLocation.ContainingCell)
			);
		}

		protected override void PerformDo()
		{
			base.PerformDo();

			var passage = GetPassage();
			passage.Level = NewLevel;
			passage.X = NewLocation.X;
			passage.Y = NewLocation.Y;
		}

		protected override void PerformUndo()
		{
			base.PerformUndo();

			var passage = GetPassage();
			passage.Level = OldLevel;
			passage.X = OldLocation.X;
			passage.Y = OldLocation.Y;
		}

		private Passage GetPassage()
		{
			return Rom.Passages[PassageIndex];
		}

		public override string Text
		{
			get
			{
				if (NewLevel == OldLevel)
				{
					return "move passage";
				}
				else
				{
					return "move passage to different level";
				}
			}
		}

		protected override BlastActionQueue.BlastAction tryToCombine(BlastActionQueue.BlastAction olderAction)
		{
			var olderTyped = (olderAction as MovePassage);
			if (olderTyped == null)
			{
				return null;
			}

			bool differentPassage = this.PassageIndex != olderTyped.PassageIndex;
			// A merge needs the same passage and no level change: neither action changes level and
			// both end on the same level. Example: passage 3 in Tank2 moved from (10,10) to
			// (20,10) and then to (30,10) becomes one move from (10,10) to (30,10).
			bool changedLevel = ((this.OldLevel != this.NewLevel) || (olderTyped.OldLevel != olderTyped.NewLevel) || (this.NewLevel != olderTyped.NewLevel));
			if (!differentPassage && !changedLevel)
			{
				return new MovePassage(olderTyped, this);
			}

			return null;
		}
	}
}
