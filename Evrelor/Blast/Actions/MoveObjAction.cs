/*
 * Moves one object instance to a new position within a level as an undoable action. The old
 * position is read from the object when the action is built, so it must be created before the
 * object moves. Do and undo write the stored new or old coordinates back onto the object.
 * Consecutive moves of the same object merge into one action running from the first start point to
 * the last destination.
 */
using System;
using System.Drawing;
using Evrelor.Blast.Actions;

namespace Evrelor.Blast.Actions
{
    internal class MoveObjAction : BlastActionQueue.BlastAction
    {
        public ObjectInstance Obj;
        public Point OldLocation { get; private set; }
        public Point NewLocation { get; private set; }
        public Level Level { get; private set; }

        public MoveObjAction(Level level, ObjectInstance obj, int newX, int newY)
        {
            this.Obj = obj;
            this.Level = level;
            this.NewLocation = new Point(newX, newY);
            this.OldLocation = new Point(obj.X, obj.Y);

            CalculateAffectedScreens();
        }

        /// <summary>
        /// Lists both the destination and the origin screen as affected, so both the screen the
        /// object left and the one it reached are covered.
        /// </summary>
        private void CalculateAffectedScreens()
        {
            LevelIndex levelIndex = Level.LevelIndex;
            AffectedScreens = new MultiScreenList
            (
                levelIndex,
                GetNewScreenCellLocation(),
                GetOldScreenCellLocation()
            );
        }

        private MoveObjAction(MoveObjAction oldAction, MoveObjAction newAction)
        {
            if(oldAction.Obj != newAction.Obj)
                throw new ArgumentException("Tried to combine two MoveObjAction objects that act on different objects.");

            this.Obj = oldAction.Obj;
            this.Level = oldAction.Level;
            this.OldLocation = oldAction.OldLocation;
            this.NewLocation = newAction.NewLocation;

            // Screens are recomputed rather than copied, so only the first origin and the final
            // destination are listed, not any screen passed in between.
            CalculateAffectedScreens();
        }

        /// <summary>
        /// Coordinates are divided by 16 with integer division to get the screen cell: an object at
        /// (40, 20) gives cell (2, 1).
        /// </summary>
        private Point GetOldScreenCellLocation()
        {
            return new Point(OldLocation.X / 16, OldLocation.Y / 16);
        }

        private Point GetNewScreenCellLocation()
        {
            return new Point(NewLocation.X / 16, NewLocation.Y / 16);
        }

        protected override BlastActionQueue.BlastAction tryToCombine(BlastActionQueue.BlastAction olderAction)
        {
 	        MoveObjAction oldAction = (olderAction as MoveObjAction);
            if (oldAction != null && oldAction.Obj == this.Obj)
                return new MoveObjAction(oldAction, this);

            return null;
        }

        protected override void PerformDo()
        {
            base.PerformDo();
            Obj.X = NewLocation.X;
            Obj.Y = NewLocation.Y;
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            Obj.X = OldLocation.X;
            Obj.Y = OldLocation.Y;
        }

        public override string Text { get { return "move object"; } }
    }
}
