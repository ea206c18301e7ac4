using System;
using System.Windows.Forms;
using Evrelor.Blast.Actions;

namespace Evrelor.Blast
{
    /// <summary>
    /// Provides undo/redo functionality with the ability to "combine" certain actions.
    /// </summary>
    public class BlastActionQueue : ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>
    {
        private BlastRom rom;
        private LevelView editor;

        #region Events

        /// <summary>
        /// An invalid block was used to perform an action.
        /// </summary>
        public event EventHandler InvalidBlockUsed;

        /// <summary>
        /// An invalid structure was used to perform an action.
        /// </summary>
        public event EventHandler InvalidStructureUsed;
         
        /// <summary>
        /// An invalid combo was used to perform an action.
        /// </summary>
        public event EventHandler InvalidComboUsed; 

        #endregion Events

        /// <summary>
        /// Gets or sets whether or not to allow
        /// invalid block/structure/combos to be used
        /// </summary>
        public bool AllowInvalidBlockStructCombo { get; set; }

        /// <summary>
        /// Creates a BlastActionQueue
        /// </summary>
        public BlastActionQueue()
        {
            // Default threshold, as documented on MapEditCombineThreshold.
            MapEditCombineThreshold = 4;
        }

        /// <summary>
        /// Gets or sets the rom being edited.
        /// </summary>
        public BlastRom Rom
        {
            get { return rom; }
            // Every assignment calls Clear(), even when the same rom is assigned again.
            set { rom = value; Clear(); }
        }

        /// <summary>
        /// Gets or sets the editor being edited.
        /// </summary>
        public LevelView Editor
        {
            get { return editor; }
            set
            {
                // Unlike Rom, changing the editor leaves the queue untouched.
                editor = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of actions a PaintMapAction*-type can be undone
        /// from another edit before it does not combine with any other actions
        /// when undone* (*this assumes non-linear actions processing).
        /// </summary>
        /// <value>Default value is: 4</value>
        public int MapEditCombineThreshold { get; set; }

        #region Actions

        /// <summary>
        /// Subclasses set AffectedScreens through the helpers below. Until one is called,
        /// LevelIndex reports Unspecified.
        /// </summary>
        public abstract class BlastAction : Action
        {
            public AffectedScreens AffectedScreens { get; protected set; }
            protected void AffectsNoScreens()
            {
                AffectedScreens = EmptyScreenList.Instance;
            }
            protected void AffectsOneScreen(LevelIndex level, CellIndex cellLocation)
            {
                AffectedScreens = new SingleScreenList(level, cellLocation);
            }
            public virtual LevelIndex LevelIndex
            {
                get
                {
                    if (AffectedScreens != null)
                        return AffectedScreens.AffectedLevel;
                    else
                        return LevelIndex.Unspecified;
                }
            }
        }

        #endregion Actions

        #region Block Editing

        public void PaintBlock(int mapX, int mapY)
        {
            // Runs before any selector access, so a missing editor or selector raises
            // NotReadyException rather than a null dereference.
            CheckEditor("paint block");

            // A selection counts as valid only below ItemCount. An invalid selection is queued
            // only when AllowInvalidBlockStructCombo is set; otherwise the event is raised and
            // nothing is done.
            bool blockIsValid = editor.BlockSelector.SelectedItemIndex < editor.BlockSelector.ItemCount;
            if (blockIsValid || AllowInvalidBlockStructCombo)
                Do(new PaintBlock(editor.Level, mapX, mapY, editor.BlockSelector.SelectedItemIndex));
            else
                InvalidBlockUsed.Raise(this);
        }

        internal void PaintStruct(int iBlockToEdit, int blockQuadrant)
        {
            CheckEditor("paint structure");

            // Validity is judged from the selector's current selection, and blockQuadrant is
            // passed through as given.
            bool structureIsValid = editor.StructSelector.SelectedItemIndex < editor.StructSelector.ItemCount;
            if (structureIsValid || AllowInvalidBlockStructCombo)
                Do(new PaintStruct(editor.Level, iBlockToEdit, blockQuadrant, editor.StructSelector.SelectedItemIndex));
            else
                InvalidStructureUsed.Raise(this);
        }

        internal void PaintCombo(int iStructDef, int structQuadrant)
        {
            CheckEditor("paint combo");

            bool comboIsValid = editor.ComboSelector.SelectedItemIndex < editor.ComboSelector.ItemCount;
            if (comboIsValid || AllowInvalidBlockStructCombo)
                Do(new PaintCombo(editor.Level, iStructDef, structQuadrant, editor.ComboSelector.SelectedItemIndex));
            else
                InvalidComboUsed.Raise(this);
        }

        private void CheckEditor(string operation)
        {
            if (editor == null || editor.BlockSelector == null || editor.StructSelector == null || editor.ComboSelector == null)
                throw new NotReadyException("Could not perform operation \"" + operation + "\" because the level editor is not set or does not have its selecters set.");
        }

        #endregion Block Editing

        #region Non-Block Editing

        /// <summary>
        /// Moves an object in a level.
        /// </summary>
        /// <param name="objectInstance">The object to move.</param>
        /// <param name="newX">The object's new X co-ordinate.</param>
        /// <param name="newY">The object's new y co-ordinate.</param>

        internal void MoveObject(ObjectInstance objectInstance, int newX, int newY)
        {
            // These editor-based actions skip CheckEditor, so the editor must already be set.
            Do(new MoveObjAction(editor.Level, objectInstance, newX, newY));
        }

        internal void MovePassage(int passageIndex, LevelIndex levelIndex, LevelPoint newLocation)
        {
            // Uses the rom and an explicit level index rather than editor.Level, so a passage can
            // be moved in any level.
            Do(new MovePassage(rom, passageIndex, levelIndex, newLocation.X, newLocation.Y));
        }

        internal void ToggleScrollBorder(CellIndex cellIndex, ScrollDirection scrollDirection)
        {
            Do(new ChangeScroll(editor.Level, cellIndex.X, cellIndex.Y, scrollDirection));
        }

        internal void MoveStartPoint(LevelPoint newStart)
        {
            Do(new SetAreaStart(editor.Level, newStart));
        }

        #endregion Non-Block Editing

        #region Actions

        /// <summary>
        /// These take the level as an argument and do not depend on the editor.
        /// </summary>
        internal void SetObjType(Level level, ObjectInstance objectInstance, int type)
        {
            Do(new SetObjType(level, objectInstance, type));
        }

        internal void SwapCombo(Level level, int comboA, int comboB)
        {
            Do(new SwapCombo(level, comboA, comboB));
        }

        internal void SwapStruct(Level level, int structA, int structB)
        {
            Do(new SwapStructure(level, structA, structB));
        }

        internal void SwapBlock(Level level, int blockA, int blockB)
        {
            Do(new SwapBlock(level, blockA, blockB));
        }

        #endregion Actions
    }
}
