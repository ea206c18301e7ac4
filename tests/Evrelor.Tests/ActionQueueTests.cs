/*
 * Tests BlastActionQueue's undo and redo with a Step action that logs each call the queue makes on
 * it. The tests check which stack holds each action after Do, Undo and Redo, and which events
 * fire. They also check that a new Do empties the redo stack and that DontCombineNextAction keeps
 * only the next action from merging. In these assertions, Undos[0] and Redos[0] are the most
 * recently pushed entries.
 */
using System.Collections.Generic;
using Evrelor.Blast;
using Xunit;

namespace Evrelor.Tests
{
    public class ActionQueueTests
    {
        /// <summary>
        /// Logs what the queue does with it; a mergeable step combines with an older mergeable one.
        /// </summary>
        class Step : BlastActionQueue.BlastAction
        {
            readonly List<string> log;
            readonly string name;
            readonly bool mergeable;

            public Step(List<string> log, string name, bool mergeable = false)
            {
                this.log = log;
                this.name = name;
                this.mergeable = mergeable;
            }

            public override string Text
            {
                get { return name; }
            }

            protected override void OnBeforeFirstDo()
            {
                log.Add("first " + name);
            }

            protected override void PerformDo()
            {
                log.Add("do " + name);
            }

            protected override void PerformUndo()
            {
                log.Add("undo " + name);
            }

            /// <summary>
            /// Returning null keeps the two steps apart, and the first two tests rely on that. A
            /// merged step puts the older name first, so "a" then "b" becomes "ab".
            /// </summary>
            protected override BlastActionQueue.BlastAction tryToCombine(BlastActionQueue.BlastAction olderAction)
            {
                var older = olderAction as Step;
                return mergeable && older != null && older.mergeable ? new Step(log, older.name + name, true) : null;
            }
        }

        [Fact]
        public void UndoAndRedoMoveTheTopEntryBetweenTheStacks()
        {
            var log = new List<string>();
            var events = new List<string>();
            var queue = new BlastActionQueue();
            queue.ActionDone += (s, e) => events.Add("done " + e.Action.Text);
            queue.ActionUndone += (s, e) => events.Add("undone " + e.Action.Text);
            var a = new Step(log, "a");
            var b = new Step(log, "b");

            queue.Do(a);
            queue.Do(b);
            Assert.Same(queue, b.Queue);
            Assert.Same(b, queue.Undos[0]);
            Assert.Same(a, queue.Undos[1]);

            queue.Undo();
            queue.Undo();
            // Undo takes b and then a off the undo stack, so a ends on top of the redo stack. Redo
            // therefore redoes a, leaving b alone on the redo stack. The log shows "do a" without
            // a second "first a", so OnBeforeFirstDo runs only before an action's first PerformDo.
            queue.Redo();

            Assert.Equal(1, queue.Undos.Count);
            Assert.Same(a, queue.Undos[0]);
            Assert.Equal(1, queue.Redos.Count);
            Assert.Same(b, queue.Redos[0]);
            Assert.Equal(new[] { "first a", "do a", "first b", "do b", "undo b", "undo a", "do a" }, log);
            Assert.Equal(new[] { "done a", "done b", "undone b", "undone a", "done a" }, events);
        }

        [Fact]
        public void NewDoClearsTheRedoStack()
        {
            var log = new List<string>();
            var queue = new BlastActionQueue();
            queue.Do(new Step(log, "a"));
            queue.Undo();
            Assert.True(queue.CanRedo);

            queue.Do(new Step(log, "b"));
            // The new Do has already emptied the redo stack, so this Redo has nothing to redo: it
            // adds no log entry and does not throw.
            queue.Redo();

            Assert.False(queue.CanRedo);
            Assert.Equal(1, queue.Undos.Count);
            Assert.Equal("b", queue.Undos[0].Text);
            Assert.Equal(new[] { "first a", "do a", "undo a", "first b", "do b" }, log);
        }

        [Fact]
        public void DontCombineNextActionKeepsOnlyTheNextActionApart()
        {
            var log = new List<string>();
            var queue = new BlastActionQueue();
            queue.Do(new Step(log, "a", true));
            queue.Do(new Step(log, "b", true));
            Assert.Equal(1, queue.Undos.Count);
            Assert.Equal("ab", queue.Undos[0].Text);
            // The combined step, not either of the originals, is what sits on the stack, and its
            // Queue is set too.
            Assert.Same(queue, queue.Undos[0].Queue);

            // c starts a new entry instead of merging into "ab". d still merges with c, so two
            // entries result, with "cd" on top.
            queue.DontCombineNextAction();
            queue.Do(new Step(log, "c", true));
            queue.Do(new Step(log, "d", true));

            Assert.Equal(2, queue.Undos.Count);
            Assert.Equal("cd", queue.Undos[0].Text);
            Assert.Equal("ab", queue.Undos[1].Text);
        }
    }
}
