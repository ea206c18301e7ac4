/*
 * Tests drive the editor's main form through EditorWindow, which writes a generated image to a
 * temporary folder, loads it and reaches private fields and handlers by reflection. Each test
 * invokes handlers the way their controls would, then checks the form's controls, the level view,
 * the action queue and the bytes of the loaded image. Some tests also work through
 * Program.ComboForm, a StatsForm or a ConfigForm. Each test opens its own window in a using block,
 * so the window is disposed and its folder deleted when the test ends.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrelor.Blast;
using Evrelor.Blast.Config;
using StandIn;
using Xunit;

namespace Evrelor.Tests
{
    public class EditorWindowTests
    {
        /// <summary>
        /// Builds the label the object list is expected to show: the index as two lowercase hex
        /// digits, then the enum name with underscores turned into spaces. For example, i = 0x2A
        /// gives "2a: " followed by that name.
        /// </summary>
        static string ObjLabel(int i, object type)
        {
            return i.ToString("x2") + ": " + type.ToString().Replace('_', ' ');
        }

        [Fact]
        public void LoadingShowsTheFirstLevelAndFillsTheLists()
        {
            using (var w = new EditorWindow())
            {
                // Right after loading, the view and all three selectors share the first level
                // instance, and the splash image is hidden.
                Level level = w.LevelView.Level;
                Assert.Same(w.Rom.Levels[0], level);
                Assert.Same(level, w.Get<BlockSelector>("blockSelector").Level);
                Assert.Same(level, w.Get<StructSelector>("structSelector").Level);
                Assert.Same(level, w.Get<ComboSelector>("comboSelector").Level);
                Assert.Equal(StandInImage.BlockCount(0), w.Get<BlockSelector>("blockSelector").ItemCount);
                Assert.False(w.Get<PictureBox>("SplashImage").Visible);

                var objects = w.Get<ListBox>("ObjList").Items;
                // The object list has 256 entries, and on the first level the labels use the
                // TankObjectType names.
                Assert.Equal(256, objects.Count);
                Assert.Equal(ObjLabel(0x2A, (TankObjectType)0x2A), objects[0x2A]);

                var doors = w.Get<ListView>("PassageList").Items;
                // The passage list has 108 rows. Column one holds the name of the level a passage
                // leads to, and column two holds its "x, y" position.
                Assert.Equal(108, doors.Count);
                Assert.Equal(w.Rom.Levels[StandInImage.PassageLevel(1)].LevelName, doors[1].Text);
                Assert.Equal(StandInImage.PassageX(1) + ", " + StandInImage.PassageY(1), doors[1].SubItems[1].Text);
            }
        }

        [Fact]
        public void LevelMenuSwitchesLevelAndObjectNames()
        {
            using (var w = new EditorWindow())
            {
                var objects = w.Get<ListBox>("ObjList").Items;
                // Click passes the menu item field as sender, and the handler picks the level from
                // that item: mnuLevel10 selects Levels[9] and mnuLevel2 selects Levels[1].
                w.Click("LevelMenuItem_Click", "mnuLevel10");
                Assert.Same(w.Rom.Levels[9], w.LevelView.Level);
                Assert.Same(w.Rom.Levels[9], w.Get<ComboSelector>("comboSelector").Level);
                // objects still refers to the same ListBox collection read earlier, so this checks
                // that the labels were rewritten in place with the OverheadObjectType names.
                Assert.Equal(ObjLabel(5, (OverheadObjectType)5), objects[5]);

                w.Click("LevelMenuItem_Click", "mnuLevel2");
                Assert.Same(w.Rom.Levels[1], w.LevelView.Level);
                Assert.Equal(ObjLabel(5, (TankObjectType)5), objects[5]);
            }
        }

        [Fact]
        public void EditModeButtonsAndKeysShowTheirPanels()
        {
            // Each tuple holds a toolbar button field, its shortcut key, the mode it should set
            // and the one panel that should be visible. In scroll mode none of the five panels
            // shows.
            var modes = new[]
            {
                Tuple.Create("btnStructs", Keys.F5, LevelViewEditMode.Structs, "StructPanel"),
                Tuple.Create("btnCombos", Keys.F6, LevelViewEditMode.Combos, "ComboPanel"),
                Tuple.Create("btnObject", Keys.F7, LevelViewEditMode.Obj, "ObjPanel"),
                Tuple.Create("btnMisc", Keys.F8, LevelViewEditMode.Door, "MiscPanel"),
                Tuple.Create("btnScroll", Keys.F9, LevelViewEditMode.Scroll, (string)null),
                Tuple.Create("btnBlocks", Keys.F4, LevelViewEditMode.Blocks, "BlockPanel"),
            };
            var panels = new[] { "BlockPanel", "StructPanel", "ComboPanel", "ObjPanel", "MiscPanel" };
            using (var w = new EditorWindow())
            {
                foreach (var m in modes)
                {
                    foreach (bool viaKey in new[] { false, true })
                    {
                        // Each run first switches to another mode, so the button or key under test
                        // really changes the mode. Blocks starts from Structs and every other mode
                        // starts from Blocks.
                        w.Click(m.Item3 == LevelViewEditMode.Blocks ? "btnStructs_Click" : "btnBlocks_Click");
                        if (viaKey)
                        {
                            // OnKeyDown is called directly with the key, in place of a real key
                            // press.
                            w.Call("OnKeyDown", new KeyEventArgs(m.Item2));
                        }
                        else
                        {
                            w.Click(m.Item1 + "_Click");
                        }
                        Assert.Equal(m.Item3, w.LevelView.EditMode);
                        Assert.True(w.Get<ToolStripButton>(m.Item1).Checked);
                        foreach (var p in panels)
                        {
                            // The message names the button and the panel, so a failure shows which
                            // pair was wrong.
                            Assert.True(w.Get<Panel>(p).Visible == (p == m.Item4), m.Item1 + " " + p);
                        }
                    }
                }
            }
        }

        [Fact]
        public void UndoRedoButtonsFollowTheQueue()
        {
            using (var w = new EditorWindow())
            {
                var undo = w.Get<ToolStripSplitButton>("btnUndo");
                var redo = w.Get<ToolStripSplitButton>("btnRedo");
                Level level = w.LevelView.Level;
                // Three actions are queued. The undo button shows the newest action's name, and
                // the redo button shows "No actions" while there is nothing to redo.
                w.Actions.PaintBlock(5, 5);
                w.Actions.SwapBlock(level, 0, 1);
                w.Actions.SwapBlock(level, 2, 3);
                Assert.True(undo.Enabled);
                Assert.Equal("Swap blocks", undo.Text);
                Assert.Equal("No actions", redo.Text);

                w.Click("btnUndo_DropDownOpening");
                // Opening the drop-down fills it newest first.
                Assert.Equal(new[] { "Swap blocks", "Swap blocks", "Paint block" }, undo.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Clicking the second item undoes that action and the one above it, which leaves 1
                // undo and 2 redos.
                undo.DropDownItems[1].PerformClick();
                Assert.Equal(1, w.Actions.Undos.Count);
                Assert.Equal(2, w.Actions.Redos.Count);
                Assert.Equal("Paint block", undo.Text);
                Assert.True(redo.Enabled);
                Assert.Equal("Swap blocks", redo.Text);

                var msg = new Message();
                // Ctrl+Z through ProcessCmdKey reports the key as handled and undoes the remaining
                // paint, which disables the undo button.
                Assert.True((bool)w.Call("ProcessCmdKey", msg, Keys.Control | Keys.Z));
                Assert.Equal(0, w.Actions.Undos.Count);
                Assert.False(undo.Enabled);
                Assert.Equal("No actions", undo.Text);

                // Redo puts "Paint block" back on the undo stack.
                w.Click("btnRedo_ButtonClick");
                Assert.Equal("Paint block", undo.Text);
            }
        }

        [Fact]
        public void StatsBoxShowsTheSelectedBlock()
        {
            using (var w = new EditorWindow())
            using (var expected = new StatsForm())
            {
                Level level = w.LevelView.Level;
                // The stats box follows the block selection. A separate StatsForm showing the same
                // block supplies the expected text.
                var stats = w.Get<StatsForm>("StatsBox");
                int block = level.Map.GetBlockIndex(5, 5);
                w.Get<BlockSelector>("blockSelector").SelectedItemIndex = block;
                expected.ShowBlock(level, block);
                Assert.True(stats.Visible);
                Assert.Contains(" of 64 screens", stats.Controls[0].Text);
                Assert.Equal(expected.Controls[0].Text, stats.Controls[0].Text);

                w.Get<BlockSelector>("blockSelector").SelectedItemIndex = 200;
                Assert.Contains("Undefined block", stats.Controls[0].Text);

                // Structs mode switches the stats box to structures, and object mode hides it.
                w.Click("btnStructs_Click");
                Assert.Equal(StatsBoxMode.Structure, stats.StatsMode);
                w.Click("btnObject_Click");
                Assert.False(stats.Visible);
            }
        }

        [Fact]
        public void GridMenusSetTheGridOfTheMode()
        {
            using (var w = new EditorWindow())
            {
                // The small grid starts on.
                w.Click("btnCombos_Click");
                // Combo mode uses an eighth-screen grid. Turning the grid menu off gives
                // (GridScale)(-1), which these asserts treat as no grid.
                Assert.Equal(GridScale.Screen_8th, w.LevelView.GridSize);
                w.Click("mnuGrid_Click");
                Assert.Equal((GridScale)(-1), w.LevelView.GridSize);
                // The second click turns the grid back on before switching to block mode, whose
                // grid is a quarter screen.
                w.Click("mnuGrid_Click");
                w.Click("btnBlocks_Click");
                Assert.Equal(GridScale.Screen_Quarter, w.LevelView.GridSize);
                // The screen grid menu unchecks mnuGrid and sets a whole-screen grid. A second
                // click clears the grid again.
                w.Click("mnuScreenGrid_Click");
                Assert.False(w.Get<ToolStripMenuItem>("mnuGrid").Checked);
                Assert.Equal(GridScale.Screen, w.LevelView.GridSize);
                w.Click("mnuScreenGrid_Click");
                Assert.Equal((GridScale)(-1), w.LevelView.GridSize);
            }
        }

        [Fact]
        public void AllowInvalidObjectsMenuLetsAnInvalidBlockBePainted()
        {
            using (var w = new EditorWindow())
            {
                var panel = w.Get<Panel>("InvalidItemPanel");
                // With invalid items disallowed, painting block 200 shows the warning panel and
                // queues nothing.
                w.Get<BlockSelector>("blockSelector").SelectedItemIndex = 200;
                w.Actions.PaintBlock(5, 5);
                Assert.True(panel.Visible);
                Assert.Equal(0, w.Actions.Undos.Count);

                // Turning the menu on sets AllowInvalidBlockStructCombo, so the same paint now
                // writes block 200. A second click turns it off.
                w.Click("mnuInvalidItems_Click");
                Assert.True(w.Actions.AllowInvalidBlockStructCombo);
                Assert.True(w.Get<ToolStripMenuItem>("mnuInvalidItems").Checked);
                w.Actions.PaintBlock(5, 5);
                Assert.Equal(200, w.LevelView.Level.Map.GetBlockIndex(5, 5));

                w.Click("mnuInvalidItems_Click");
                Assert.False(w.Actions.AllowInvalidBlockStructCombo);
            }
        }

        [Fact]
        public void StartPointModeShowsInfoAndCancelReturns()
        {
            using (var w = new EditorWindow())
            {
                // Start point mode is entered from Structs. It shows the info panel with its title
                // and unchecks the Structs button.
                w.Click("btnStructs_Click");
                w.Click("mnuStartPoint_Click");
                Assert.Equal(LevelViewEditMode.StartPoint, w.LevelView.EditMode);
                Assert.True(w.Get<Panel>("InfoPanel").Visible);
                Assert.Equal("Set Start Point", w.Get<Label>("InfoTitle").Text);
                Assert.False(w.Get<ToolStripButton>("btnStructs").Checked);

                // The info panel's button leaves start point mode and returns to Structs, the mode
                // it was entered from.
                w.Click("InfoButton_Click");
                Assert.Equal(LevelViewEditMode.Structs, w.LevelView.EditMode);
                Assert.False(w.Get<Panel>("InfoPanel").Visible);
                Assert.True(w.Get<Panel>("StructPanel").Visible);
            }
        }

        [Fact]
        public void SaveWritesTheEditedImage()
        {
            using (var w = new EditorWindow())
            {
                // Painting block 7 at (5, 5) marks the image as modified.
                w.Get<BlockSelector>("blockSelector").SelectedItemIndex = 7;
                w.Actions.PaintBlock(5, 5);
                Assert.True(w.Rom.IsModified);

                // Saving writes rom.data to the same path: a fresh BlastRom read from disk sees
                // block 7, and the modified flag is cleared.
                w.Click("btnSave_Click");
                byte[] saved = File.ReadAllBytes(w.FilePath);
                Assert.Equal(w.Rom.data, saved);
                Assert.Equal(7, new BlastRom(w.FilePath).Levels[0].Map.GetBlockIndex(5, 5));
                Assert.False(w.Rom.IsModified);
            }
        }

        [Fact]
        public void CancellingThePalPromptKeepsTheOpenImageAndItsEdits()
        {
            // LoadRom blocks while the PAL prompt is open. This WinForms timer ticks on the UI
            // thread during that wait and cancels any form titled "PAL ROM".
            using (var w = new EditorWindow())
            using (var cancel = new Timer { Interval = 50 })
            {
                w.Get<BlockSelector>("blockSelector").SelectedItemIndex = 7;
                w.Actions.PaintBlock(5, 5);
                string pal = Path.Combine(w.Folder, "pal.nes");
                File.WriteAllBytes(pal, StandInImage.Build(true));
                w.Get<OpenFileDialog>("romOpener").FileName = pal;
                cancel.Tick += (s, e) =>
                {
                    // ToArray copies the matching forms first, so the loop does not enumerate
                    // Application.OpenForms while forms close.
                    foreach (var prompt in Application.OpenForms.Cast<Form>().Where(f => f.Text == "PAL ROM").ToArray())
                    {
                        prompt.DialogResult = DialogResult.Cancel;
                    }
                };
                cancel.Start();
                w.Call("LoadRom");

                // After the cancel, the first image stays open with its unsaved edit, so saving
                // still writes block 7 to the original path.
                w.Click("btnSave_Click");
                Assert.Equal(7, new BlastRom(w.FilePath).Levels[0].Map.GetBlockIndex(5, 5));
            }
        }

        [Fact]
        public void CreateBackupWritesADatedCopyBesideTheFile()
        {
            using (var w = new EditorWindow())
            {
                // The swap makes the data differ from the file on disk.
                w.Actions.SwapBlock(w.LevelView.Level, 0, 1);
                w.Click("btnBackup_Click");
                // The backup is the only other .nes file in the folder. Its name is four, two, two
                // and then five digits, and its bytes match the current in-memory data, swap
                // included.
                string backup = Directory.GetFiles(w.Folder, "*.nes").Single(f => f != w.FilePath);
                Assert.Matches(@"^\d{4}-\d{2}-\d{2}-\d{5}\.nes$", Path.GetFileName(backup));
                Assert.Equal(w.Rom.data, File.ReadAllBytes(backup));
                File.Delete(backup);
            }
        }

        [Fact]
        public void SettingsShowOneGridSizePerMode()
        {
            using (var w = new EditorWindow())
            using (var settings = new ConfigForm())
            {
                // ConfigForm has exactly one PropertyGrid, and it edits the main form's
                // Configuration object itself.
                var grid = settings.Controls.OfType<PropertyGrid>().Single();
                Assert.Same(w.Form.Configuration, grid.SelectedObject);

                var props = TypeDescriptor.GetProperties(grid.SelectedObject);
                var modes = Enum.GetNames(typeof(BlastGridProperty.Grid));
                // There is one property per BlastGridProperty.Grid name, in enum order, each named
                // "<mode> Grid Size" and all in the Grid category.
                Assert.Equal(modes.Select(m => m + " Grid Size"), props.Cast<PropertyDescriptor>().Select(p => p.Name));
                Assert.All(props.Cast<PropertyDescriptor>(), p => Assert.Equal("Grid", p.Category));

                PropertyDescriptor door = props["Door Grid Size"];
                // DescriptorContext passes the property and its object to the converter. The list
                // must include "Block" and must be exclusive, so only listed values are accepted.
                var choices = door.Converter.GetStandardValues(new DescriptorContext(door, grid.SelectedObject));
                Assert.Contains("Block", choices.Cast<string>());
                Assert.True(door.Converter.GetStandardValuesExclusive(null));
                // Setting the door grid leaves the combo grid unchanged, which shows each mode
                // keeps its own value.
                door.SetValue(grid.SelectedObject, "Block");
                Assert.Equal("Block", door.GetValue(grid.SelectedObject));
                Assert.NotEqual("Block", props["Combo Grid Size"].GetValue(grid.SelectedObject));
            }
        }

        [Fact]
        public void ComboEditorWritesTheClickedPatternIntoTheCombo()
        {
            using (var w = new EditorWindow())
            {
                Level level = w.LevelView.Level;
                // This is the byte of combo 5's second tile: the ComboDefs offset, plus 5 combos
                // at 4 bytes each, plus 1.
                int at = (int)level.GetDataOffset(LevelDataPointers.ComboDefs) + 5 * 4 + 1;
                byte old = w.Rom.data[at];
                // A tile different from the current byte is chosen so the write can be seen: 35,
                // or 36 if the byte is already 35.
                int tile = old == 35 ? 36 : 35;

                Program.ComboForm.ShowCombo(level, 5);
                var patterns = Reflect.Get<PatternTableControl>(Program.ComboForm, "PatternSelector");
                // The pattern table is 16 cells wide. The click lands 2 pixels inside the tile's
                // cell, for example tile 35 gives column 3 and row 2.
                int size = patterns.ClientSize.Width / 16;
                Reflect.Call(patterns, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, tile % 16 * size + 2, tile / 16 * size + 2, 0));
                Assert.Equal(tile, patterns.SelectedPatternIndex);

                // (70, 10) on the 128x128 display is the top-right quadrant, the combo's second tile.
                var display = Reflect.Get<Control>(Program.ComboForm, "ComboDisplay");
                Reflect.Call(Program.ComboForm, "ComboDisplay_MouseDown", display, new MouseEventArgs(MouseButtons.Left, 1, 70, 10, 0));
                // The click updates both the image bytes and level.ComboDefs[5].tile2.
                Assert.Equal(tile, w.Rom.data[at]);
                Assert.Equal(tile, level.ComboDefs[5].tile2);

                // Undo on the main form restores the old byte, so combo edits go through the same
                // action queue.
                w.Click("btnUndo_ButtonClick");
                Assert.Equal(old, w.Rom.data[at]);
            }
        }

        /// <summary>
        /// A minimal context that passes the property and its object to the converter, with no
        /// container or services.
        /// </summary>
        sealed class DescriptorContext : ITypeDescriptorContext
        {
            public DescriptorContext(PropertyDescriptor descriptor, object instance)
            {
                PropertyDescriptor = descriptor;
                Instance = instance;
            }

            public IContainer Container { get { return null; } }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }
    }
}
