using System;
using System.Collections.Generic;

namespace Evrelor
{
    /// <summary>
    /// Undo and redo stacks of actions. A new action may be combined with the one on top of the
    /// undo stack, so that one undo takes back both.
    /// </summary>
    public class ActionQueue<TQueue, TAction>
        where TQueue : ActionQueue<TQueue, TAction>
        where TAction : ActionQueue<TQueue, TAction>.Action
    {
        ActionStack undos = new ActionStack();
        ActionStack redos = new ActionStack();
        bool dontCombineNext;

        public event EventHandler<ActionArgs> ActionDone;
        public event EventHandler<ActionArgs> ActionUndone;

        public ActionStack Undos
        {
            get { return undos; }
        }

        public ActionStack Redos
        {
            get { return redos; }
        }

        public bool CanUndo
        {
            get { return undos.Count > 0; }
        }

        public bool CanRedo
        {
            get { return redos.Count > 0; }
        }

        /// <summary>
        /// Performs the action and puts it on the undo stack, combined with the top entry where
        /// the action allows it. The redo stack is cleared.
        /// </summary>
        public void Do(TAction action)
        {
            action.Queue = (TQueue)this;
            action.BeforeFirstDo();
            action.Do();
            redos.Clear();

            TAction combined = null;
            if (!dontCombineNext && undos.Count > 0)
                combined = action.TryCombine(undos[0]);
            dontCombineNext = false;

            if (combined != null)
            {
                combined.Queue = (TQueue)this;
                undos.Pop();
                undos.Push(combined);
            }
            else
            {
                undos.Push(action);
            }

            ActionDone.Raise(this, new ActionArgs(action));
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            TAction action = undos.Pop();
            action.Undo();
            redos.Push(action);
            ActionUndone.Raise(this, new ActionArgs(action));
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            TAction action = redos.Pop();
            action.Do();
            undos.Push(action);
            ActionDone.Raise(this, new ActionArgs(action));
        }

        public void Clear()
        {
            undos.Clear();
            redos.Clear();
        }

        /// <summary>
        /// The next action done starts a new undo entry.
        /// </summary>
        public void DontCombineNextAction()
        {
            dontCombineNext = true;
        }

        public abstract class Action
        {
            public abstract string Text { get; }

            public TQueue Queue { get; internal set; }

            protected virtual void OnBeforeFirstDo() { }
            protected virtual void PerformDo() { }
            protected virtual void PerformUndo() { }

            /// <summary>
            /// Returns one action that does olderAction and then this one, or null when the two
            /// stay apart.
            /// </summary>
            protected virtual TAction tryToCombine(TAction olderAction)
            {
                return null;
            }

            internal void BeforeFirstDo() { OnBeforeFirstDo(); }
            internal void Do() { PerformDo(); }
            internal void Undo() { PerformUndo(); }
            internal TAction TryCombine(TAction olderAction) { return tryToCombine(olderAction); }
        }

        public class ActionArgs : EventArgs
        {
            public ActionArgs(TAction action)
            {
                this.Action = action;
            }

            public TAction Action { get; private set; }
        }

        /// <summary>
        /// A stack whose entry 0 is the top.
        /// </summary>
        public class ActionStack
        {
            List<TAction> items = new List<TAction>();

            public int Count
            {
                get { return items.Count; }
            }

            public TAction this[int index]
            {
                get { return items[items.Count - 1 - index]; }
            }

            internal void Push(TAction action)
            {
                items.Add(action);
            }

            internal TAction Pop()
            {
                TAction action = items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                return action;
            }

            internal void Clear()
            {
                items.Clear();
            }
        }
    }
}
