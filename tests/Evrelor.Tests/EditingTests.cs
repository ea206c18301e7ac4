/*
 * Drives the editor's level view, selectors and action queue together through Editor, which wires
 * them on level 0 of TestImage.Load(). Each test edits by a click, a press and drag, or a direct
 * queue call, then checks the level data. Most tests then undo and compare the image bytes with a
 * copy taken before the edit. Points are level pixels: Show scrolls the viewport to the 256-pixel
 * screen holding a point, and Press and DragTo subtract the viewport's location to get client
 * coordinates. ItemAt reads the level tables directly, with blocks 64 pixels wide, structures 32
 * and combos 16.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evrelor.Blast;
using Evrelor.Blast.Actions;
using Xunit;

namespace Evrelor.Tests
{
    /// <summary>
    /// A level view whose mouse handlers a test can call, as a press and a drag do.
    /// </summary>
    class MouseLevelView : LevelView
    {
        public void Mouse(string what, Point client)
        {
            // Every event uses the left button. "down" and "move" pick their handlers, and any
            // other string calls OnMouseUp.
            var e = new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0);
            if (what == "down")
                OnMouseDown(e);
            else if (what == "move")
                OnMouseMove(e);
            else
                OnMouseUp(e);
        }
    }

    /// <summary>
    /// The editor's parts joined as Form1 joins them, on one level of a fresh stand-in image.
    /// Points are level pixels.
    /// </summary>
    class Editor
    {
        public readonly BlastRom Rom = TestImage.Load();
        public readonly BlastActionQueue Actions = new BlastActionQueue();
        public readonly MouseLevelView View = new MouseLevelView { Size = new Size(512, 512) };
        public readonly BlockSelector BlockSelector = new BlockSelector { Size = new Size(256, 333) };
        public readonly StructSelector StructSelector = new StructSelector { Size = new Size(256, 333) };
        public readonly ComboSelector ComboSelector = new ComboSelector { Size = new Size(256, 333) };
        public readonly Level Level;

        public Editor(LevelViewEditMode mode = LevelViewEditMode.Blocks)
        {
            Level = Rom.Levels[0];
            // A single queue serves the view and all three selectors, so every edit, from
            // whichever part, lands on Actions.Undos.
            BlockSelector.Actions = StructSelector.Actions = ComboSelector.Actions = View.Actions = Actions;
            View.BlockSelector = BlockSelector;
            View.StructSelector = StructSelector;
            View.ComboSelector = ComboSelector;
            View.Rom = Rom;
            View.Level = BlockSelector.Level = StructSelector.Level = ComboSelector.Level = Level;
            Actions.Rom = Rom;
            // Without Editor the queue refuses to paint; QueueWithoutEditorThrowsNotReady checks
            // this.
            Actions.Editor = View;
            View.EditMode = mode;
        }

        public byte[] Bytes()
        {
            // The clone is a snapshot that later edits cannot change, so before and after bytes
            // can be compared.
            return (byte[])((byte[])Rom).Clone();
        }

        /// <summary>
        /// Scrolls the screen holding p to the view's top left corner.
        /// </summary>
        public BlastScreenView Show(Point p)
        {
            // For example, p = (300,100) scrolls the viewport to (256,0) and returns the view of
            // screen cell (1,0).
            View.SetViewportLocation(new Point(p.X / 256 * 256, p.Y / 256 * 256));
            return (BlastScreenView)View.Screens.GetViewAt(new CellIndex(p.X / 256, p.Y / 256));
        }

        public void Click(Point p, PaintMode mode = PaintMode.Paint)
        {
            // PaintObject takes coordinates within the screen, so (300,100) becomes (44,100) on
            // screen (1,0).
            View.PaintObject(Show(p), p.X % 256, p.Y % 256, mode);
        }

        public void Press(Point p)
        {
            Show(p);
            // After Show((300,100)) the viewport sits at (256,0), so the press goes to client
            // point (44,100). DragTo does not scroll, so its targets are measured from the same
            // viewport.
            View.Mouse("down", p - (Size)View.WorldViewport.Location);
        }

        public void DragTo(Point p)
        {
            View.Mouse("move", p - (Size)View.WorldViewport.Location);
        }

        public void Release()
        {
            View.Mouse("up", Point.Empty);
        }

        /// <summary>
        /// The block, structure or combo under p.
        /// </summary>
        public int ItemAt(LevelViewEditMode mode, Point p)
        {
            // For Spot (120,110): the map cell is (1,1). The structure slot is 120 % 64 / 32 + 110
            // % 64 / 32 * 2 = 1 + 2 = 3. The combo slot is 120 % 32 / 16 + 110 % 32 / 16 * 2 = 1 +
            // 0 = 1.
            int block = Level.Map.GetBlockIndex(p.X / 64, p.Y / 64);
            if (mode == LevelViewEditMode.Blocks)
                return block;
            int structure = Level.BlockDefs[block][p.X % 64 / 32 + p.Y % 64 / 32 * 2];
            if (mode == LevelViewEditMode.Structs)
                return structure;
            return Level.StructDefs[structure][p.X % 32 / 16 + p.Y % 32 / 16 * 2];
        }

        public int ItemCount(LevelViewEditMode mode)
        {
            return mode == LevelViewEditMode.Blocks ? BlockSelector.ItemCount : mode == LevelViewEditMode.Structs ? StructSelector.ItemCount : ComboSelector.ItemCount;
        }

        public int Selected(LevelViewEditMode mode)
        {
            return mode == LevelViewEditMode.Blocks ? BlockSelector.SelectedItemIndex : mode == LevelViewEditMode.Structs ? StructSelector.SelectedItemIndex : ComboSelector.SelectedItemIndex;
        }

        public void Select(LevelViewEditMode mode, int index)
        {
            if (mode == LevelViewEditMode.Blocks)
                BlockSelector.SelectedItemIndex = index;
            else if (mode == LevelViewEditMode.Structs)
                StructSelector.SelectedItemIndex = index;
            else
                ComboSelector.SelectedItemIndex = index;
        }
    }

    public class EditingTests
    {
        /// <summary>
        /// Spot lies in map cell (1,1) on the first screen, so Show leaves the viewport at (0,0).
        /// </summary>
        static readonly Point Spot = new Point(120, 110);

        static int Swapped(int value, int a, int b)
        {
            // For a = 3 and b = 5: 3 gives 5, 5 gives 3, and 7 stays 7.
            return value == a ? b : value == b ? a : value;
        }

        static int[] All(int count, Func<int, int> item)
        {
            return Enumerable.Range(0, count).Select(item).ToArray();
        }

        [Theory]
        [InlineData(LevelViewEditMode.Blocks)]
        [InlineData(LevelViewEditMode.Structs)]
        [InlineData(LevelViewEditMode.Combos)]
        public void PaintPutsTheSelectedItemUnderTheCursor(LevelViewEditMode mode)
        {
            var ed = new Editor(mode);
            // The chosen item is the one after the item under Spot, wrapping to 0 at ItemCount, so
            // the paint always changes something.
            int item = (ed.ItemAt(mode, Spot) + 1) % ed.ItemCount(mode);
            ed.Select(mode, item);
            byte[] before = ed.Bytes();

            ed.Click(Spot);

            Assert.Equal(item, ed.ItemAt(mode, Spot));
            Assert.NotEqual(before, ed.Bytes());
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Theory]
        [InlineData(LevelViewEditMode.Blocks)]
        [InlineData(LevelViewEditMode.Structs)]
        [InlineData(LevelViewEditMode.Combos)]
        public void GrabSelectsTheItemUnderTheCursor(LevelViewEditMode mode)
        {
            var ed = new Editor(mode);
            int item = ed.ItemAt(mode, Spot);
            // Another item is selected first, so only a grab that works can restore the selection.
            // A grab must leave the bytes unchanged and add no undo entry.
            ed.Select(mode, (item + 1) % ed.ItemCount(mode));
            byte[] before = ed.Bytes();

            ed.Click(Spot, PaintMode.Grab);

            Assert.Equal(item, ed.Selected(mode));
            Assert.Equal(before, ed.Bytes());
            Assert.False(ed.Actions.CanUndo);
        }

        [Fact]
        public void DraggingOneBlockOverSeveralCellsIsOneUndoStep()
        {
            var ed = new Editor();
            LevelMap map = ed.Level.Map;
            // The block chosen is the first one absent from cells (1,1) to (3,1), so each painted
            // cell changes. First throws if no such block exists.
            int block = Enumerable.Range(0, ed.BlockSelector.ItemCount).First(b => Enumerable.Range(1, 3).All(x => map.GetBlockIndex(x, 1) != b));
            ed.BlockSelector.SelectedItemIndex = block;
            byte[] before = ed.Bytes();

            // (96,96) and (110,100) both lie in cell (1,1), while (160,96) and (224,96) lie in
            // cells (2,1) and (3,1). All three paints must merge into one undo entry.
            ed.Press(new Point(96, 96));
            ed.DragTo(new Point(110, 100));
            ed.DragTo(new Point(160, 96));
            ed.DragTo(new Point(224, 96));
            ed.Release();

            Assert.All(Enumerable.Range(1, 3), x => Assert.Equal(block, map.GetBlockIndex(x, 1)));
            Assert.Equal(1, ed.Actions.Undos.Count);
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Fact]
        public void PressSelectsAnObjectAndDragMovesIt()
        {
            var ed = new Editor(LevelViewEditMode.Obj);
            ObjectInstance obj = ed.Level.ObjectData[0];
            // dx and dy step away from 127, so the moved object stays within 0-127. Object
            // positions are 16-pixel cells.
            int x = obj.X, y = obj.Y, dx = x < 127 ? 1 : -1, dy = y < 127 ? 1 : -1;
            int changed = 0;
            ed.View.SelectedObjectChanged += (s, e) => changed++;
            byte[] before = ed.Bytes();
            // The offset (5,9) lies inside the object's 16×16 box. The press must raise
            // SelectedObjectChanged once and set ObjRect to that box.
            var start = new Point(x * 16 + 5, y * 16 + 9);

            ed.Press(start);
            Assert.Equal(1, changed);
            Assert.Equal(obj, ed.View.SelectedObject);
            Assert.Equal(new Rectangle(x * 16, y * 16, 16, 16), ed.View.ObjRect);

            // The object moves one cell horizontally and then one cell vertically, and ObjRect
            // follows it.
            ed.DragTo(new Point(start.X + 16 * dx, start.Y));
            ed.DragTo(new Point(start.X + 16 * dx, start.Y + 16 * dy));
            ed.Release();

            Assert.Equal(new Point(x + dx, y + dy), new Point(obj.X, obj.Y));
            Assert.Equal(new Rectangle((x + dx) * 16, (y + dy) * 16, 16, 16), ed.View.ObjRect);
            Assert.NotEqual(before, ed.Bytes());
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Fact]
        public void PressSelectsATankPassageFromItsLeftEdgeAndDragMovesIt()
        {
            var ed = new Editor(LevelViewEditMode.Door);
            PassageList passages = ed.Rom.Passages;
            // The passage must belong to this level and have an X strictly between 0 and 127, so
            // that both x * 16 - 6 and x + 1 stay in range. First throws if none qualifies.
            int i = Enumerable.Range(0, PassageList.Count).First(n => passages.GetLevel(n) == ed.Level.LevelIndex && passages.GetX(n) > 0 && passages.GetX(n) < 127);
            int x = passages.GetX(i), y = passages.GetY(i);
            int selected = 0;
            ed.View.PassageSelected += (s, e) => selected++;
            byte[] before = ed.Bytes();
            // 6 px left of the passage's cell, inside the 8 px a tank passage reaches left
            var start = new Point(x * 16 - 6, y * 16 + 8);

            ed.Press(start);
            Assert.Equal(1, selected);
            Assert.Equal(i, ed.View.SelectedPassage.Index);

            // A 16-pixel drag to the right moves the passage one cell right and leaves Y
            // unchanged.
            ed.DragTo(new Point(start.X + 16, start.Y));
            ed.Release();

            Assert.Equal(x + 1, passages.GetX(i));
            Assert.Equal(y, passages.GetY(i));
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Theory]
        [InlineData(100, 10, ScrollDirection.Vertical)]
        [InlineData(10, 100, ScrollDirection.Horizontal)]
        public void PressNearABorderLineTogglesItsScrollFlag(int x, int y, ScrollDirection direction)
        {
            var ed = new Editor(LevelViewEditMode.Scroll);
            LevelScrollMap scroll = ed.Level.ScrollMap;
            var other = direction == ScrollDirection.Vertical ? ScrollDirection.Horizontal : ScrollDirection.Vertical;
            bool flag = scroll.GetFlag(1, 1, direction), otherFlag = scroll.GetFlag(1, 1, other);
            byte[] before = ed.Bytes();

            // This clicks in screen (1,1). With the first InlineData, the point is 10 pixels below
            // the top border and toggles the Vertical flag; with the second, it is 10 pixels right
            // of the left border and toggles the Horizontal flag. The other flag must stay as it
            // was.
            ed.Click(new Point(256 + x, 256 + y));

            Assert.Equal(!flag, scroll.GetFlag(1, 1, direction));
            Assert.Equal(otherFlag, scroll.GetFlag(1, 1, other));
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Fact]
        public void StartPointModeMovesTheStartPoint()
        {
            var ed = new Editor(LevelViewEditMode.StartPoint);
            LevelPoint old = ed.Level.StartPoint;
            // The start moves 3 cells right and 5 down, wrapping at 128; for example, (126,2)
            // becomes (1,7).
            var cell = new LevelPoint((old.X + 3) % 128, (old.Y + 5) % 128);
            int raised = 0;
            ed.View.StartPointSelected += (s, e) => raised++;
            byte[] before = ed.Bytes();

            // The offset (4,12) lies inside the target cell, so the start point takes that cell.
            ed.Click(new Point(cell.X * 16 + 4, cell.Y * 16 + 12));

            Assert.Equal(1, raised);
            Assert.Equal(cell, ed.Level.StartPoint);
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Fact]
        public void SwapBlockSwapsTheDefinitionsAndTheMap()
        {
            var ed = new Editor();
            LevelMap map = ed.Level.Map;
            int a = map.GetBlockIndex(1, 1);
            // n walks the 32×32 map row by row: n = 32 * y + x.
            Func<int, int> cell = n => map.GetBlockIndex(n % 32, n / 32);
            int[] cells = All(1024, cell);
            // b is the first block in the map that differs from a, so both blocks occur and the
            // swap visibly changes the map.
            int b = cells.First(n => n != a);
            uint defA = ed.Level.BlockDefs[a].Data, defB = ed.Level.BlockDefs[b].Data;
            byte[] before = ed.Bytes();

            ed.Actions.SwapBlock(ed.Level, a, b);

            Assert.Equal(defB, ed.Level.BlockDefs[a].Data);
            Assert.Equal(defA, ed.Level.BlockDefs[b].Data);
            // Every map cell that held a must now hold b, and every cell that held b must now hold
            // a.
            Assert.Equal(cells.Select(n => Swapped(n, a, b)), All(1024, cell));
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Fact]
        public void SwapStructSwapsTheDefinitionsAndTheBlocks()
        {
            var ed = new Editor();
            BlockTable blocks = ed.Level.BlockDefs;
            StructTable structs = ed.Level.StructDefs;
            // This flattens the block table: entry n is slot n % 4 of block n / 4.
            Func<int, int> entry = n => blocks[n / 4][n % 4];
            int[] refs = All(blocks.Count * 4, entry);
            int a = refs[0], b = refs.First(s => s != a);
            int[] defA = All(4, q => structs[a][q]), defB = All(4, q => structs[b][q]);
            byte[] before = ed.Bytes();

            ed.Actions.SwapStruct(ed.Level, a, b);

            Assert.Equal(defB, All(4, q => structs[a][q]));
            Assert.Equal(defA, All(4, q => structs[b][q]));
            Assert.Equal(refs.Select(n => Swapped(n, a, b)), All(blocks.Count * 4, entry));
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Fact]
        public void SwapComboSwapsTheDefinitionsAndTheStructures()
        {
            var ed = new Editor();
            ComboTable combos = ed.Level.ComboDefs;
            StructTable structs = ed.Level.StructDefs;
            // This flattens the structure table: entry n is slot n % 4 of structure n / 4.
            Func<int, int> entry = n => structs[n / 4][n % 4];
            int[] refs = All(structs.Count * 4, entry);
            int a = refs[0], b = refs.First(c => c != a);
            ComboDef defA = combos[a], defB = combos[b];
            byte[] before = ed.Bytes();

            ed.Actions.SwapCombo(ed.Level, a, b);

            Assert.Equal(defB, combos[a]);
            Assert.Equal(defA, combos[b]);
            Assert.Equal(refs.Select(n => Swapped(n, a, b)), All(structs.Count * 4, entry));
            ed.Actions.Undo();
            Assert.Equal(before, ed.Bytes());
        }

        [Theory]
        [InlineData(LevelViewEditMode.Blocks, "block")]
        [InlineData(LevelViewEditMode.Structs, "structure")]
        [InlineData(LevelViewEditMode.Combos, "combo")]
        public void AnInvalidSelectionIsRefusedUnlessAllowed(LevelViewEditMode mode, string expected)
        {
            var ed = new Editor(mode);
            string raised = "";
            ed.Actions.InvalidBlockUsed += (s, e) => raised += "block";
            ed.Actions.InvalidStructureUsed += (s, e) => raised += "structure";
            ed.Actions.InvalidComboUsed += (s, e) => raised += "combo";
            // ItemCount is one past the last valid index, so selecting it makes an invalid
            // selection.
            int invalid = ed.ItemCount(mode);
            ed.Select(mode, invalid);
            byte[] before = ed.Bytes();

            ed.Click(Spot);
            // Only the event for this mode fires; the image stays unchanged and nothing is pushed.
            Assert.Equal(expected, raised);
            Assert.Equal(before, ed.Bytes());
            Assert.False(ed.Actions.CanUndo);

            // With invalid selections allowed, the same click paints the invalid index and raises
            // no further event.
            ed.Actions.AllowInvalidBlockStructCombo = true;
            ed.Click(Spot);
            Assert.Equal(expected, raised);
            Assert.Equal(invalid, ed.ItemAt(mode, Spot));
        }

        [Fact]
        public void QueueWithoutEditorThrowsNotReady()
        {
            var queue = new BlastActionQueue { Rom = TestImage.Load() };

            Assert.Throws<NotReadyException>(() => queue.PaintBlock(1, 1));
        }

        [Fact]
        public void PaintBlockCombinesOnlyWithPaintBlockOfTheSameBlockIndex()
        {
            var ed = new Editor();
            ed.BlockSelector.SelectedItemIndex = 2;
            // Block 2 painted at (1,1) and then (2,1) merges into one entry. Painting block 3
            // starts a second entry. The scroll toggle is a third entry, so the next paint cannot
            // merge across it and makes a fourth.
            ed.Actions.PaintBlock(1, 1);
            ed.Actions.PaintBlock(2, 1);
            Assert.Equal(1, ed.Actions.Undos.Count);

            ed.BlockSelector.SelectedItemIndex = 3;
            ed.Actions.PaintBlock(3, 1);
            Assert.Equal(2, ed.Actions.Undos.Count);

            ed.Actions.ToggleScrollBorder(new CellIndex(0, 0), ScrollDirection.Vertical);
            ed.Actions.PaintBlock(4, 1);
            Assert.Equal(4, ed.Actions.Undos.Count);
        }

        [Fact]
        public void LevelViewRedrawsOnlyTheScreensAnActionAffects()
        {
            var ed = new Editor();
            var painted = ed.View.Screens.GetViewAt(new CellIndex(0, 0));
            var other = ed.View.Screens.GetViewAt(new CellIndex(1, 0));
            byte[] paintedBefore = (byte[])painted.Renderer.Pixels.Clone(), otherBefore = (byte[])other.Renderer.Pixels.Clone();
            int count = ed.BlockSelector.ItemCount;
            // Changed behind the queue's back, so it shows only if its screen is redrawn.
            ed.Level.Map.SetBlockIndex(5, 1, (ed.Level.Map.GetBlockIndex(5, 1) + 1) % count);
            ed.BlockSelector.SelectedItemIndex = (ed.Level.Map.GetBlockIndex(1, 1) + 1) % count;

            // (96,96) is map cell (1,1) on screen (0,0), and the selected block differs from the
            // one there.
            ed.Click(new Point(96, 96));

            Assert.NotEqual(paintedBefore, painted.Renderer.Pixels);
            Assert.Equal(otherBefore, other.Renderer.Pixels);
            // A manual redraw shows the hidden change, proving that screen (1,0) was simply not
            // redrawn before.
            other.Redraw();
            Assert.NotEqual(otherBefore, other.Renderer.Pixels);
        }

        [Fact]
        public void SelectorControlClickSwapsWithTheSelectedItem()
        {
            var ed = new Editor();
            ed.BlockSelector.SelectedItemIndex = 1;
            ed.BlockSelector.SwapWithSelectedItem(2);
            ed.StructSelector.SelectedItemIndex = 3;
            ed.StructSelector.SwapWithSelectedItem(4);
            ed.ComboSelector.SelectedItemIndex = 5;
            ed.ComboSelector.SwapWithSelectedItem(6);

            // Undos lists the newest entry first, so the combo swap is at 0 and the block swap at
            // 2. Each swap's IndexA is the selected item and IndexB the one passed in.
            var block = Assert.IsType<SwapBlock>(ed.Actions.Undos[2]);
            var structure = Assert.IsType<SwapStructure>(ed.Actions.Undos[1]);
            var combo = Assert.IsType<SwapCombo>(ed.Actions.Undos[0]);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new[] { block.IndexA, block.IndexB, structure.IndexA, structure.IndexB, combo.IndexA, combo.IndexB });
        }
    }
}
