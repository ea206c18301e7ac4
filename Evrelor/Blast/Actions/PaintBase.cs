/*
 * Provides an undoable paint action that holds a list of edits and defers the actual work per edit
 * to subclasses. Before the first Do, OnBeforeFirstDo binds the action to the queue editor's level
 * and records each edit's current value. PerformDo then applies the edits in list order, and
 * PerformUndo reverts them in reverse order. tryToCombine lets a newer action absorb an older one
 * of the same concrete type on the same level, when the subclass agrees. The protected two-action
 * constructor then joins both edit lists in argument order.
 */
using System.Collections.Generic;
using Evrelor.Nes;

namespace Evrelor.Blast.Actions
{
    /// <summary>
    /// TThis is the concrete subclass itself, so the combine hooks receive and return that exact
    /// type without casting.
    /// </summary>
    public abstract class PaintBase<TThis, TEdit> : BlastActionQueue.BlastAction where TThis : PaintBase<TThis, TEdit>
    {
        private Level level;
        private List<TEdit> edits = new List<TEdit>();
        /// <summary>
        /// Read-only wrapper created once over edits, so it shows every later change to the list.
        /// </summary>
        private IList<TEdit> editReader;

        protected abstract void UndoSingleEdit(TEdit edit);
        protected abstract void DoSingleEdit(TEdit edit);
        /// <summary>
        /// Fills the edit's old-value part in place; the result is written back into the list by
        /// the caller.
        /// </summary>
        protected abstract void GetOldValue(ref TEdit edit);

        protected abstract TThis CombineWith(TThis olderAction);
        protected abstract bool ShouldCombineWith(TThis olderAction);

        /// <summary>
        /// Every constructor chains here, so editReader is never null.
        /// </summary>
        private PaintBase()
        {
            editReader = edits.AsReadOnly();
        }
        public PaintBase(Level level, TEdit edit)
            : this()
        {
            this.level = level;

            this.edits.Add(edit);
        }

        protected override void PerformDo()
        {
            base.PerformDo();

            for (int i = 0; i < edits.Count; i++)
                DoSingleEdit(Edits[i]);
        }
        protected override void PerformUndo()
        {
            base.PerformUndo();

            // Runs last-to-first so that, when two edits touch the same slot, the first edit's
            // saved value is written last and the slot ends as it was before the first edit.
            for (int i = edits.Count - 1; i >= 0; i--)
                UndoSingleEdit(edits[i]);
        }

        public IList<TEdit> Edits
        {
            get { return editReader; }
        }

        protected PaintBase(TThis a, TThis b)
            : this()
        {
            level = a.level;

            // Merges both screen sets; subclasses may replace this afterwards.
            this.AffectedScreens = Evrelor.Blast.Actions.AffectedScreens.Combine(a.AffectedScreens, b.AffectedScreens);

            this.edits.AddRange(a.edits);
            this.edits.AddRange(b.edits);
        }

        public Level Level
        {
            get { return level; }
        }

        protected override void OnBeforeFirstDo()
        {
            base.OnBeforeFirstDo();

            // Replaces the level passed to the constructor with the editor's current level.
            this.level = Queue.Editor.Level;

            for (int i = 0; i < edits.Count; i++)
            {
                TEdit edit = edits[i];
                // A list element cannot be passed by ref, and for a struct TEdit the indexer
                // returns a copy, so the edit is copied out, filled and stored back.
                GetOldValue(ref edit);
                edits[i] = edit;
            }

            OnBeforeFirstDo(edits);
        }

        protected override BlastActionQueue.BlastAction tryToCombine(BlastActionQueue.BlastAction olderAction)
        {
            TThis older = olderAction as TThis;

            if (older == null)
                return null;

            // Actions on different levels are never merged, even when the subclass would accept
            // them.
            if (olderAction.AffectedScreens.AffectedLevel != this.AffectedScreens.AffectedLevel)
                return null;

            if (ShouldCombineWith(older))
                return CombineWith(older);

            return null;
        }


        /// <summary>
        /// Receives the edits after their old values have been captured.
        /// </summary>
        protected virtual void OnBeforeFirstDo(IList<TEdit> edits)
        {
        }
    }
}
