/*
 * Undoable action that changes one object's type on its level and redraws only the screen that
 * contains the object.
 */
using System;

using Evrelor.Nes;
using Evrelor.Blast.Actions;

namespace Evrelor.Blast.Actions
{
    class SetObjType : BlastActionQueue.BlastAction
    {
        Level level;
        int oldType;
        int newType;

        public ObjectInstance Obj;

        public SetObjType(Level level, ObjectInstance obj, int type)
            : base()
        {
            this.level = level;
            this.Obj = obj;
            this.newType = type;
            // Captured at construction, so undo restores the type the object had when this action
            // was built, not when it was performed.
            oldType = (byte)obj.Type;

            AffectedScreens = new SingleScreenList(level.LevelIndex, obj.Location.ContainingCell);
        }

        protected override void PerformDo()
        {
            base.PerformDo();
            // The stored int passes through byte, so only its low 8 bits reach the type.
            Obj.Type = (TankObjectType)(byte)newType;
        }

        protected override void PerformUndo()
        {
            base.PerformUndo();
            Obj.Type = (TankObjectType)(byte)oldType;
        }

        public override string Text
        {
            get { return "set object type"; }
        }
    }
}
