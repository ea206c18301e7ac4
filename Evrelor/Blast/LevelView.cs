/*
 * Shows a level as an 8x8 grid of screen views and turns mouse presses and drags into actions on
 * the bound queue. A press reaches PaintObject, which records the stroke's mode, cell and start.
 * Later mouse moves with a button held call it again with dragging set, so objects and passages
 * move by the cursor's offset and map painting skips repeated targets. The queue's done and undone
 * events redraw the loaded screens each action reports and refresh the selected object's outline.
 * Setting Level clears the selections and hands the new level to every loaded screen view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrelor.Blast.Actions;
using Evrelor.Nes;

namespace Evrelor.Blast
{
    /// <summary>
    /// The level editor: the level's 8x8 screens, painted and edited with the mouse according to
    /// EditMode. Each action done or undone redraws the screens it affects.
    /// </summary>
    public class LevelView : ScreenViewport
    {
        public const int ScreensPerSide = 8;

        BlastActionQueue actions;
        Level level;
        LevelViewEditMode editMode = LevelViewEditMode.Blocks;
        GridScale gridSize = GridScale.None;
        bool dimBG;
        bool scrollBoundsView;
        Rectangle objRect;
        ObjectInstance selectedObject = ObjectInstance.Empty;
        Passage selectedPassage = Passage.Empty;

        // The press that a drag continues: its mode, the last place acted on, and where it began.
        PaintMode pressMode;
        bool pressed;
        bool dragging;
        Point lastTarget;
        Point pressCell;
        LevelPoint pressItemLocation;

        public event EventHandler SelectedObjectChanged;
        public event EventHandler PassageSelected;
        public event EventHandler StartPointSelected;

        public BlastActionQueue Actions
        {
            get { return actions; }
            // The old queue's handlers are removed before the swap, so a replaced queue no longer
            // triggers redraws here; null is allowed and leaves the view unsubscribed.
            set
            {
                if (actions != null)
                {
                    actions.ActionDone -= actions_ActionDoneOrUndone;
                    actions.ActionUndone -= actions_ActionDoneOrUndone;
                }
                actions = value;
                if (actions != null)
                {
                    actions.ActionDone += actions_ActionDoneOrUndone;
                    actions.ActionUndone += actions_ActionDoneOrUndone;
                }
            }
        }

        public BlockSelector BlockSelector { get; set; }
        public StructSelector StructSelector { get; set; }
        public ComboSelector ComboSelector { get; set; }

        [Browsable(false)]
        public Level Level
        {
            get { return level; }
            set
            {
                level = value;
                // Rom is assigned only when it differs from the level's, and a null level leaves
                // Rom as it was.
                if (level != null && Rom != level.Rom)
                    Rom = level.Rom;
                // Selections point into the previous level, so they are cleared before the views
                // take the new one.
                selectedObject = ObjectInstance.Empty;
                objRect = Rectangle.Empty;
                selectedPassage = Passage.Empty;
                foreach (var view in Screens.AllLoadedViews)
                    ((BlastScreenView)view).Level = level;
                ReevaluateEmptyScreens();
                RedrawAll();
            }
        }

        public LevelViewEditMode EditMode
        {
            get { return editMode; }
            set
            {
                editMode = value;
                // The object outline shows only while objects are edited.
                ObjRect = (value == LevelViewEditMode.Obj && !selectedObject.IsEmpty) ? GetObjRect(selectedObject) : Rectangle.Empty;
            }
        }

        /// <summary>
        /// (GridScale)(-1) draws no grid.
        /// </summary>
        public GridScale GridSize
        {
            get { return gridSize; }
            set { gridSize = value; RedrawAll(); }
        }

        public bool DimBG
        {
            get { return dimBG; }
            set { dimBG = value; RedrawAll(); }
        }

        public bool ScrollBoundsView
        {
            get { return scrollBoundsView; }
            set { scrollBoundsView = value; RedrawAll(); }
        }

        /// <summary>
        /// The selected object's 16x16 box in level pixels, or empty.
        /// </summary>
        [Browsable(false)]
        public Rectangle ObjRect
        {
            get { return objRect; }
            private set
            {
                Rectangle old = objRect;
                objRect = value;
                // Both the old and the new box are redrawn, so the outline disappears from the
                // screens it left and appears where it now is.
                RedrawRect(old);
                RedrawRect(value);
            }
        }

        [Browsable(false)]
        public ObjectInstance SelectedObject
        {
            get { return selectedObject; }
        }

        [Browsable(false)]
        public Passage SelectedPassage
        {
            get { return selectedPassage; }
            set { selectedPassage = value; }
        }

        public override bool ShouldLoadScreen(CellIndex cellLocation)
        {
            // Only cells 0-7 on each axis load, and none at all without a level: cell (8, 0) or
            // (-1, 3) stays empty.
            return level != null &&
                cellLocation.X >= 0 && cellLocation.X < ScreensPerSide &&
                cellLocation.Y >= 0 && cellLocation.Y < ScreensPerSide;
        }

        public override ScreenView CreateNewScreenView()
        {
            var view = new BlastScreenView();
            view.Level = level;
            return view;
        }

        void RedrawRect(Rectangle r)
        {
            // An empty box overlaps no screen, so nothing is redrawn.
            if (r.IsEmpty)
                return;
            foreach (var view in Screens.AllLoadedViews)
            {
                if (view.WorldBounds.IntersectsWith(r))
                    view.Redraw();
            }
        }

        void actions_ActionDoneOrUndone(object sender, ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>.ActionArgs e)
        {
            if (level == null)
                return;

            // A move or undo may have shifted the selected object.
            if (editMode == LevelViewEditMode.Obj && !selectedObject.IsEmpty)
                ObjRect = GetObjRect(selectedObject);

            AffectedScreens screens = e.Action.AffectedScreens;
            // An action that reports no screen list redraws nothing, although the object outline
            // above has already been refreshed.
            if (screens == null)
                return;

            BeginUpdate();
            foreach (var view in Screens.AllLoadedViews)
            {
                // The test uses this view's level, so an action whose screens belong to another
                // level redraws nothing here.
                if (screens.Contains(new AffectedScreen(level.LevelIndex, view.GridLocation)))
                    view.Redraw();
            }
            EndUpdate();
        }

        static Rectangle GetObjRect(ObjectInstance obj)
        {
            // Object cells are 16 pixels: an object at (3, 5) gets the box (48, 80, 16, 16).
            return new Rectangle(obj.X * 16, obj.Y * 16, 16, 16);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press on a screen sets pressed again in PaintObject.
            pressed = false;
            dragging = false;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A drag goes on only after a press on a screen began a stroke, not while the view is
            // being scrolled, and only with a button held.
            if (!pressed || UserScrolling || e.Button == MouseButtons.None)
                return;

            Point p;
            var view = GetViewAtClientPoint(e.Location, out p) as BlastScreenView;
            if (view == null)
                return;

            // dragging is true only during this call, so PaintObject treats it as the continuation
            // of the press and keeps the press's recorded state.
            dragging = true;
            // The stroke keeps the mode of its press, whatever button is now held.
            PaintObject(view, p.X, p.Y, pressMode);
            dragging = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pressed = false;
        }

        /// <summary>
        /// Acts on the place (x, y) of a screen, by EditMode; a press starts a stroke that a drag
        /// with the button held continues.
        /// </summary>
        public void PaintObject(BlastScreenView view, int x, int y, PaintMode mode)
        {
            if (level == null || actions == null)
                return;

            // World coordinates: in a view whose bounds start at (256, 0), x 10 gives lx 266 and
            // cell column 16.
            int lx = view.WorldBounds.X + x;
            int ly = view.WorldBounds.Y + y;
            var cell = new Point(lx / 16, ly / 16);

            // A fresh press records the stroke; lastTarget becomes (-1, -1), which no real target
            // equals, so the first target is always acted on.
            if (!dragging)
            {
                pressed = true;
                pressMode = mode;
                pressCell = cell;
                lastTarget = new Point(-1, -1);
            }

            switch (editMode)
            {
                case LevelViewEditMode.Blocks:
                case LevelViewEditMode.Structs:
                case LevelViewEditMode.Combos:
                    PaintMapItem(lx, ly, mode);
                    break;
                case LevelViewEditMode.Obj:
                    // In object and passage mode a press selects and a drag moves what the press
                    // selected.
                    if (dragging)
                        DragObject(cell);
                    else
                        SelectObject(cell);
                    break;
                case LevelViewEditMode.Door:
                    if (dragging)
                        DragPassage(cell);
                    else
                        SelectPassage(lx, ly);
                    break;
                case LevelViewEditMode.Scroll:
                    // Scroll borders and the start point react only to the press, so dragging
                    // across a screen does not toggle or move them again.
                    if (!dragging)
                        ToggleScroll(view.GridLocation, x, y);
                    break;
                case LevelViewEditMode.StartPoint:
                    if (!dragging)
                    {
                        actions.MoveStartPoint(new LevelPoint(cell.X, cell.Y));
                        StartPointSelected.Raise(this);
                    }
                    break;
            }
        }

        /// <summary>
        /// A block is 64 pixels, a structure its 32-pixel quadrant, a combo a 16-pixel quadrant of
        /// that.
        /// </summary>
        void PaintMapItem(int lx, int ly, PaintMode mode)
        {
            // Worked example with lx 100, ly 40: block mode gives target (1, 0); mapX 1, mapY 0;
            // blockQuadrant 36 / 32 + (40 / 32) * 2 = 3; structQuadrant 4 / 16 + (8 / 16) * 2 = 0.
            int size = editMode == LevelViewEditMode.Blocks ? 64 : editMode == LevelViewEditMode.Structs ? 32 : 16;
            var target = new Point(lx / size, ly / size);
            // Within a stroke each target is acted on once; moving inside the same block,
            // structure or combo does nothing more.
            if (target == lastTarget)
                return;
            lastTarget = target;

            int mapX = lx / 64, mapY = ly / 64;
            int blockIndex = level.Map.GetBlockIndex(mapX, mapY);
            int blockQuadrant = lx % 64 / 32 + ly % 64 / 32 * 2;
            int structIndex = level.BlockDefs[blockIndex][blockQuadrant];
            int structQuadrant = lx % 32 / 16 + ly % 32 / 16 * 2;

            if (editMode == LevelViewEditMode.Blocks)
            {
                // A mode other than Paint picks the item under the cursor into the matching
                // selector instead of painting.
                if (mode == PaintMode.Paint)
                    actions.PaintBlock(mapX, mapY);
                else
                    BlockSelector.SelectedItemIndex = blockIndex;
            }
            else if (editMode == LevelViewEditMode.Structs)
            {
                if (mode == PaintMode.Paint)
                    actions.PaintStruct(blockIndex, blockQuadrant);
                else
                    StructSelector.SelectedItemIndex = structIndex;
            }
            else
            {
                if (mode == PaintMode.Paint)
                    actions.PaintCombo(structIndex, structQuadrant);
                else
                    ComboSelector.SelectedItemIndex = level.StructDefs[structIndex][structQuadrant];
            }
        }

        void SelectObject(Point cell)
        {
            ObjectInstance found = ObjectInstance.Empty;
            LevelObjectList objects = level.ObjectData;
            // The first object whose cell matches wins; a press on an empty cell clears the
            // selection and still raises the event.
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i].X == cell.X && objects[i].Y == cell.Y)
                {
                    found = objects[i];
                    break;
                }
            }

            selectedObject = found;
            ObjRect = found.IsEmpty ? Rectangle.Empty : GetObjRect(found);
            // The object's position at the press is what DraggedLocation offsets during the drag.
            if (!found.IsEmpty)
                pressItemLocation = found.Location;
            SelectedObjectChanged.Raise(this);
        }

        void DragObject(Point cell)
        {
            // Nothing moves without a selection, and each cell of the drag is handled once.
            if (selectedObject.IsEmpty || cell == lastTarget)
                return;
            lastTarget = cell;

            LevelPoint to = DraggedLocation(cell);
            // MoveObject is queued only when the target differs from the object's current place,
            // so undo steps are not added for no change.
            if (to.X != selectedObject.X || to.Y != selectedObject.Y)
                actions.MoveObject(selectedObject, to.X, to.Y);
        }

        /// <summary>
        /// Where the pressed object or passage goes: moved as far as the cursor from the press.
        /// </summary>
        LevelPoint DraggedLocation(Point cell)
        {
            // Pressed at cell (10, 4) on an item at (12, 6), a cursor now at (11, 4) gives (13,
            // 6).
            return new LevelPoint(pressItemLocation.X + cell.X - pressCell.X, pressItemLocation.Y + cell.Y - pressCell.Y);
        }

        /// <summary>
        /// Tank passages span 32 pixels from 8 pixels left of their cell, overhead ones their cell.
        /// </summary>
        void SelectPassage(int lx, int ly)
        {
            BlastRom rom = level.Rom;
            for (int i = 0; i < PassageList.Count; i++)
            {
                // Only passages of the shown level can be hit; the first one whose box holds the
                // point is selected.
                if (rom.Passages.GetLevel(i) != level.LevelIndex)
                    continue;

                Passage p = rom.Passages[i];
                // A tank-level passage at (3, 2) covers x 40-71 and y 32-47; another level's
                // covers x 48-63 and y 32-47.
                Rectangle box = level.IsTankLevel
                    ? new Rectangle(p.X * 16 - 8, p.Y * 16, 32, 16)
                    : new Rectangle(p.X * 16, p.Y * 16, 16, 16);
                if (box.Contains(lx, ly))
                {
                    selectedPassage = p;
                    pressItemLocation = new LevelPoint(p.X, p.Y);
                    PassageSelected.Raise(this);
                    return;
                }
            }
            // A press that hits no passage clears the selection without raising PassageSelected.
            selectedPassage = Passage.Empty;
        }

        void DragPassage(Point cell)
        {
            if (selectedPassage.IsEmpty || cell == lastTarget)
                return;
            lastTarget = cell;

            LevelPoint to = DraggedLocation(cell);
            // MovePassage is queued only when the passage would really change place.
            if (to.X != selectedPassage.X || to.Y != selectedPassage.Y)
                actions.MovePassage(selectedPassage.Index, level.LevelIndex, to);
        }

        /// <summary>
        /// The border lines are drawn 32 pixels into the screen: a press above y 48 is taken for
        /// the top line, left of x 48 for the left one, whichever is nearer.
        /// </summary>
        void ToggleScroll(CellIndex screen, int x, int y)
        {
            const int zone = 48;
            // A press outside both 48-pixel strips, such as (60, 60), toggles nothing.
            if (x >= zone && y >= zone)
                return;
            // The smaller coordinate wins: (40, 10) toggles the top (vertical) flag, (10, 40) the
            // left (horizontal) one, and a tie goes to the top.
            actions.ToggleScrollBorder(screen, y <= x ? ScrollDirection.Vertical : ScrollDirection.Horizontal);
        }
    }
}
