/*
 * Hosts the main editing window. It opens a ROM image and hands it to the level view and the three
 * tile selectors, then switches between editing modes; each mode shows one side panel and sets a
 * grid size. Every edit goes through one shared action queue. The queue's done and undone events
 * drive the undo and redo buttons, the door list and the stats box, and its invalid-item events
 * raise a notice that hides itself. Levels are chosen by index: indexes below 8 use the tank
 * object names and the rest use the overhead names. Saving writes the ROM bytes to the path held
 * by the open dialog, and closing asks to save when the ROM reports changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrelor.Blast;
using Evrelor.Nes;
using Actions = Evrelor.Blast.Actions;

namespace Evrelor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Display strings for each of the 256 possible object type bytes. CreateObjStrings fills
        /// them once, and they are swapped into ObjList when the kind of level changes.
        /// </summary>
        string[] tankObjStrings = new string[256];
        string[] overheadObjStrings = new string[256];
        /// <summary>
        /// The single action queue shared by the level view and all three selectors, so one undo
        /// history covers every kind of edit.
        /// </summary>
        BlastActionQueue actions = new BlastActionQueue();
        global::Blast.ConfigObject config = new global::Blast.ConfigObject();
        /// <summary>
        /// Sixteen level menu items. InitializeLevelMenus sets each item's Tag to its level index.
        /// </summary>
        ToolStripMenuItem[] levelMenuItems;
        /// <summary>
        /// The toolbar buttons that CheckEditButton treats as one radio group.
        /// </summary>
        ToolStripButton[] editModeButtons;

        NameTableRenderer r = new NameTableRenderer();

        /// <summary>
        /// Index of the shown level into rom.Levels. It starts at 0 and is changed only through
        /// CurrentLevelIndex, so the level and the object list reload together.
        /// </summary>
        int levelIndex;

        /// <summary>
        /// Which string set ObjList currently holds. It starts as tank because CreateObjStrings
        /// fills the list with the tank names.
        /// </summary>
        ObjStringMode currentObjList = ObjStringMode.tank;

        /// <summary>
        /// Null until a ROM is opened; the key handlers and closing check it before using it.
        /// </summary>
        BlastRom rom;

        /// <summary>
        /// InitializeComponent must run first because every later step uses the designer's
        /// controls. CreateObjStrings must run before any LoadObjList, since LoadObjList assigns
        /// Items[0] to Items[255] and needs those 256 entries to exist.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // Messages posted to the Console class are appended to the ConsoleOutput list, which
            // the designer leaves hidden.
            Console.MessagePosted += Console_MessagePosted;

            // Keeps the splash image above the editor and the panels until EnableControls hides it
            // after a ROM loads.
            SplashImage.BringToFront();

            CreateObjStrings();

            InitializeLevelMenus();

            InitializeEditModeButtons();

            // SCROLLBARS
            blockSelector.SetScrollbar(vScrollBar1);
            structSelector.SetScrollbar(vScrollBar2);
            comboSelector.SetScrollbar(vScrollBar3);

            // ACTIONS
            blockSelector.Actions = Actions;
            // The selectors and the level view all share the same queue, so an undo can reverse
            // any of their edits.
            structSelector.Actions = actions;
            comboSelector.Actions = actions;
            levelEditor.Actions = actions;

            // Done and undone both refresh the dependent controls through OnActionDoneOrUndone and
            // then update the undo and redo buttons.
            actions.ActionDone += actions_ActionDone;
            actions.ActionUndone += actions_ActionUndone;

            // Any of the three invalid-item events shows the same notice panel.
            actions.InvalidBlockUsed += actions_InvalidBlockUsed;
            actions.InvalidComboUsed += actions_InvalidComboUsed;
            actions.InvalidStructureUsed += actions_InvalidStructureUsed;

            // START WITH STATS BOX SHOWING
            ShowStatBox = true;
            // Runs last so that it can override the designer's minimum size.
            CheckLowResSupport();
        }

        /// <summary>
        /// If the primary screen is narrower than 800 or shorter than 640 pixels, the designer's
        /// 702 by 338 minimum is cleared so the window can shrink to fit. For example, a 1024 by
        /// 600 screen fails the height test and loses the minimum.
        /// </summary>
        private void CheckLowResSupport()
        {
            System.Drawing.Size ScreenSize = Screen.PrimaryScreen.Bounds.Size;

            if (ScreenSize.Width < 800 || ScreenSize.Height < 640)
            {
                this.MinimumSize = new System.Drawing.Size();
            }
        }

        void actions_InvalidStructureUsed(object sender, EventArgs e)
        {
            ShowInvalidItemPanel();
        }

        void actions_InvalidComboUsed(object sender, EventArgs e)
        {
            ShowInvalidItemPanel();
        }

        void actions_InvalidBlockUsed(object sender, EventArgs e)
        {
            ShowInvalidItemPanel();
        }

        /// <summary>
        /// Shows the notice and restarts its 5000 ms timer. Stopping before starting means another
        /// invalid use within the interval resets the countdown instead of keeping the old one.
        /// </summary>
        private void ShowInvalidItemPanel()
        {
            InvalidItemPanel.Show();

            InvalidItemPanelTimer.Stop();
            InvalidItemPanelTimer.Start();
        }

        void actions_ActionUndone(object sender, ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>.ActionArgs e)
        {
            OnActionDoneOrUndone(e.Action, true);
            UpdateUndoRedoButtons();
        }

        void actions_ActionDone(object sender, ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>.ActionArgs e)
        {
            OnActionDoneOrUndone(e.Action, false);
            UpdateUndoRedoButtons();
        }

        /// <summary>
        /// Reacts to an action whether it was done or undone. Setting a start point leaves start
        /// point mode and restores the last normal mode, and moving a door refreshes that door's
        /// row. Every action is then passed to UpdateStatsBoxForAction.
        /// </summary>
        void OnActionDoneOrUndone(BlastActionQueue.BlastAction a, bool undone)
        {
            if (a is Actions.SetAreaStart)
            {
                ExitSpecialEditMode();
            }
            else if (a is Actions.SetObjType)
            {
                var setObj = (Actions.SetObjType)a;
                bool isSelected = setObj.Obj == levelEditor.SelectedObject;
                if (isSelected)
                {
                }
            }
            else if (a is Actions.MovePassage)
            {
                // A door's index in rom.Passages is also its row in PassageList, because
                // PopulateDoorListview adds one row per index in order.
                int index = ((Actions.MovePassage)a).PassageIndex;
                UpdatePassageListItem(index);
            }

            UpdateStatsBoxForAction(a, undone);
        }

        /// <summary>
        /// Each button is enabled only when its stack has entries, and it shows the capitalized
        /// text of the entry at index 0 as both its text and its tooltip. With nothing on a stack,
        /// the text becomes "No actions".
        /// </summary>
        private void UpdateUndoRedoButtons()
        {
            btnUndo.Enabled = actions.CanUndo;
            if (actions.CanUndo)
            {
                btnUndo.Text = Capitalize(actions.Undos[0].Text);
            }
            else
            {
                btnUndo.Text = "No actions";
            }
            btnUndo.ToolTipText = btnUndo.Text;

            btnRedo.Enabled = actions.CanRedo;
            if (actions.CanRedo)
            {
                btnRedo.Text = Capitalize(actions.Redos[0].Text);
            }
            else
            {
                btnRedo.Text = "No actions";
            }
            btnRedo.ToolTipText = btnRedo.Text;
        }

        /// <summary>
        /// Covers blocks, combos, doors, objects, scroll and structs. Start point mode has no
        /// button, so CheckEditButton(null) clears all six.
        /// </summary>
        private void InitializeEditModeButtons()
        {
            editModeButtons = new ToolStripButton[] {
                btnBlocks,
                btnCombos,
                btnMisc,
                btnObject,
                btnScroll,
                btnStructs,
            };
        }

        /// <summary>
        /// Upper-cases only the first character. Null, empty and already capitalized text come back
        /// unchanged; for example, "paint block" becomes "Paint block".
        /// </summary>
        string Capitalize(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            if (char.IsUpper(text[0]))
                return text;
            var h = char.ToUpper(text[0]).ToString();
            if (text.Length == 1)
                return h;
            return h + text.Substring(1);
        }

        /// <summary>
        /// F4 to F9 select the blocks, structs, combos, objects, doors and scroll modes. These keys
        /// are ignored until a ROM is loaded, the same time the mode buttons are disabled.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (rom == null) return;

            if (e.KeyCode == Keys.F4)
            {
                SetEditMode(LevelViewEditMode.Blocks);
            }
            else if (e.KeyCode == Keys.F5)
            {
                SetEditMode(LevelViewEditMode.Structs);
            }
            else if (e.KeyCode == Keys.F6)
            {
                SetEditMode(LevelViewEditMode.Combos);
            }
            else if (e.KeyCode == Keys.F7)
            {
                SetEditMode(LevelViewEditMode.Obj);
            }
            else if (e.KeyCode == Keys.F8)
            {
                SetEditMode(LevelViewEditMode.Door);
            }
            else if (e.KeyCode == Keys.F9)
            {
                SetEditMode(LevelViewEditMode.Scroll);
            }
        }

        /// <summary>
        /// Tags each item with its array position. So mnuLevel1 to mnuLevel8 carry 0 to 7, the tank
        /// menu, and mnuLevel9 to mnuLevel16 carry 8 to 15, the overhead menu; LevelMenuItem_Click
        /// reads the tag as the level index.
        /// </summary>
        private void InitializeLevelMenus()
        {
            levelMenuItems = new ToolStripMenuItem[] { mnuLevel1, mnuLevel2, mnuLevel3, mnuLevel4, mnuLevel5, mnuLevel6, mnuLevel7, mnuLevel8, mnuLevel9, mnuLevel10, mnuLevel11, mnuLevel12, mnuLevel13, mnuLevel14, mnuLevel15, mnuLevel16 };

            for (int i = 0; i < levelMenuItems.Length; i++)
            {
                levelMenuItems[i].Tag = i;
            }
        }

        /// <summary>
        /// Preload the strings used in the "object type" list
        /// </summary>
        private void CreateObjStrings()
        {
            // Each entry is the type byte in two-digit lowercase hex, then ": ", then the enum
            // member name with underscores turned into spaces. For example, byte 10 becomes "0a: "
            // followed by the name. A byte with no named member shows its decimal number, because
            // that is what enum ToString returns for such values.
            for (int i = 0; i < 256; i++)
            {
                var tankObjType = (TankObjectType)(byte)i;
                var ovObjType = (OverheadObjectType)(byte)i;

                tankObjStrings[i] = i.ToString("x").PadLeft(2, '0') + ": " + tankObjType.ToString().Replace('_', ' ');
                overheadObjStrings[i] = i.ToString("x").PadLeft(2, '0') + ": " + ovObjType.ToString().Replace('_', ' ');

                // Only the tank strings are added, which gives ObjList its fixed 256 items; the
                // later string sets replace these in place.
                ObjList.Items.Add(tankObjStrings[i]);
            }
        }

        /// <summary>
        /// Returns early if the tank strings are already shown, so switching between tank levels
        /// does not rewrite all 256 items.
        /// </summary>
        private void LoadTankObjList()
        {
            if (currentObjList == ObjStringMode.tank)
                return;

            currentObjList = ObjStringMode.tank;
            LoadObjList(tankObjStrings);
        }

        private void LoadOverheadObjList()
        {
            if (currentObjList == ObjStringMode.overhead)
                return;

            currentObjList = ObjStringMode.overhead;
            LoadObjList(overheadObjStrings);
        }

        /// <summary>
        /// Overwrites the items in place rather than clearing the list. The list therefore keeps
        /// 256 entries, and each index keeps matching its type byte. BeginUpdate and EndUpdate hold
        /// off repainting during the 256 assignments.
        /// </summary>
        private void LoadObjList(string[] list)
        {
            ObjList.BeginUpdate();

            for (int i = 0; i < 256; i++)
                ObjList.Items[i] = list[i];

            ObjList.EndUpdate();
        }

        /// <summary>
        /// Each line is the message type, "&gt; ", then the message text.
        /// </summary>
        void Console_MessagePosted(object sender, MessageEventArgs e)
        {
            ConsoleOutput.Items.Add(e.Type.ToString() + "> " + e.Message);
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Commits pending changes into the ROM before testing IsModified, so uncommitted edits
        /// still count as changes. The prompt is skipped if another handler has already cancelled
        /// the close. Cancel keeps the window open, Yes saves before closing, and No closes without
        /// saving.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (rom != null)
            {
                rom.CommitChanges();
            }
            if (!e.Cancel && rom != null && rom.IsModified)
            {
                DialogResult saveResult = MessageBox.Show("Would you like to save changes to the ROM?", "Save ROM", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (saveResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                if (saveResult == DialogResult.Yes)
                {
                    SaveRom();
                }
            }
        }

        /// <summary>
        /// Only a confirmed open dialog replaces the ROM, and an open combo editor window is closed
        /// before the new ROM loads.
        /// </summary>
        private void TryLoadRom()
        {
            if (romOpener.ShowDialog() == DialogResult.OK)
            {
                if (Program.ComboFormLoaded)
                {
                    Program.ComboForm.Close();
                }
                LoadRom();
            }
        }

        /// <summary>
        /// Builds a BlastRom from the chosen path and warns when the header marks it as PAL. It
        /// then installs the ROM into the level view, the level and door lists and the action
        /// queue, and enables the controls. rom must be set before LoadLevel and
        /// PopulateDoorListview, because both read it. EnableControls runs last and switches to
        /// blocks mode with the ROM already in place.
        /// </summary>
        private void LoadRom()
        {
            var opened = new BlastRom(romOpener.FileName);

            // Either flag test triggers the warning: PalFlagA being set, or PalFlagB being
            // anything other than Ntsc.
            if (opened.Header.PalFlagA || opened.Header.PalFlagB != Evrelor.Nes.PalMode.Ntsc)
            {
                if (MessageBox.Show("This ROM appears to be a PAL ROM, which is not supported. Click \"OK\" to load the ROM anyways.", "PAL ROM", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    // The open image stays, and Save keeps writing its file (romSaver holds its path).
                    romOpener.FileName = romSaver.FileName;
                    return;
                }
            }

            rom = opened;
            // The save dialog's path follows the opened file. This lets the PAL cancel path above
            // restore it, and Save As starts from it.
            romSaver.FileName = romOpener.FileName;
            levelEditor.Rom = rom;
            LoadLevel();
            PopulateDoorListview();

            actions.Rom = rom;
            actions.Editor = levelEditor;

            EnableControls();
        }

        /// <summary>
        /// Hides the splash and enables every toolbar item except those tagged "NoEnable", plus the
        /// file and grid menu items. Undo and redo are disabled again because the loop just enabled
        /// them; they then wait for the next action event to set them.
        /// </summary>
        private void EnableControls()
        {
            SplashImage.Hide();

            foreach (ToolStripItem item in toolStrip1.Items)
                if (!"NoEnable".Equals(item.Tag))
                    item.Enabled = true;

            btnSave.Enabled = true;
            btnSaveAs.Enabled = true;
            btnBackup.Enabled = true;

            btnUndo.Enabled = false;
            btnRedo.Enabled = false;

            mnuGrid.Enabled = true;
            mnuScreenGrid.Enabled = true;

            SetEditMode(LevelViewEditMode.Blocks);
        }

        /// <summary>
        /// Adds one row per door in index order, Blast.PassageList.Count rows in all, with the
        /// level name, "X, Y" and "Tank" or "Dude". The image index i % 2 alternates between the
        /// two arrow images: A.png on even rows and B.png on odd rows.
        /// </summary>
        private void PopulateDoorListview()
        {
            PassageList passages = rom.Passages;

            // Clearing first stops a reopened ROM from adding rows after the previous ROM's rows.
            PassageList.BeginUpdate();
            PassageList.Items.Clear();

            for (int i = 0; i < Blast.PassageList.Count; i++)
            {
                var item = new ListViewItem(
                    new string[]{
						rom.Levels[(int)passages[i].Level].LevelName,
						passages[i].X.ToString() + ", " + passages[i].Y.ToString(),
						passages[i].IsTankLevel ? "Tank" : "Dude"
					},
                    i % 2);
                PassageList.Items.Add(item);
            }

            PassageList.EndUpdate();
        }

        /// <summary>
        /// Refreshes only the name and position columns of one row after a door moves; the third
        /// column keeps the kind set when the list was filled.
        /// </summary>
        private void UpdatePassageListItem(int index)
        {
            Passage pass = rom.Passages[index];
            Level level = rom.Levels[(int)pass.Level];
            // Text is the first column, which holds the passage's level name; the second holds its place.
            PassageList.Items[index].Text = level.LevelName;
            PassageList.Items[index].SubItems[1].Text = pass.X.ToString() + ", " + pass.Y.ToString();
        }

        /// <summary>
        /// Points the level view and all three selectors at rom.Levels[levelIndex], so the
        /// selectors list that level's blocks, combos and structures.
        /// </summary>
        private void LoadLevel()
        {
            levelEditor.Level = rom.Levels[levelIndex];

            blockSelector.Level = levelEditor.Level;
            comboSelector.Level = levelEditor.Level;
            structSelector.Level = levelEditor.Level;
        }

        /// <summary>
        /// Writes the raw rom.data bytes to the path in romOpener.FileName, which LoadRom and Save
        /// As keep pointing at the current file.
        /// </summary>
        private void SaveRom()
        {
            System.IO.File.WriteAllBytes(romOpener.FileName, rom.data);
        }

        private void btnBlocks_Click(object sender, EventArgs e)
        {
            SetEditMode(LevelViewEditMode.Blocks);
        }

        private void btnStructs_Click(object sender, EventArgs e)
        {
            SetEditMode(LevelViewEditMode.Structs);
        }

        private void btnCombos_Click(object sender, EventArgs e)
        {
            SetEditMode(LevelViewEditMode.Combos);
        }

        private void btnScroll_Click(object sender, EventArgs e)
        {
            SetEditMode(LevelViewEditMode.Scroll);
        }

        private void btnObject_Click(object sender, EventArgs e)
        {
            SetEditMode(LevelViewEditMode.Obj);
        }

        private void btnMisc_Click(object sender, EventArgs e)
        {
            SetEditMode(LevelViewEditMode.Door);
        }

        /// <summary>
        /// The central mode switch. It first stops the queue from merging the next action with the
        /// previous one. If start point mode is active, it leaves that mode without restoring,
        /// because the requested mode replaces it. It then checks the mode's button, shows its side
        /// panel, and sets the view's mode, grid and dimming. Finally it refreshes the stats box
        /// for the new mode.
        /// </summary>
        private void SetEditMode(LevelViewEditMode mode)
        {
            actions.DontCombineNextAction();

            if (levelEditor.EditMode == LevelViewEditMode.StartPoint && mode != LevelViewEditMode.StartPoint)
            {
                // Passing false stops ExitSpecialEditMode from calling SetEditMode again with
                // lastNormalMode.
                ExitSpecialEditMode(false);
            }

            // The small grid sizes are 64 for blocks and structs, 32 for combos, 256 for scroll
            // and objects, and 0 for doors and the start point; scroll, objects, doors and the
            // start point also dim the background.
            switch (mode)
            {
                case LevelViewEditMode.Blocks:
                    CheckEditButton(btnBlocks);
                    ShowPanel(BlockPanel);
                    InitLevelViewMode(LevelViewEditMode.Blocks, 64, false);
                    break;
                case LevelViewEditMode.Structs:
                    CheckEditButton(btnStructs);
                    ShowPanel(StructPanel);
                    InitLevelViewMode(LevelViewEditMode.Structs, 64, false);
                    break;
                case LevelViewEditMode.Combos:
                    CheckEditButton(btnCombos);
                    ShowPanel(ComboPanel);
                    InitLevelViewMode(LevelViewEditMode.Combos, 32, false);
                    break;
                case LevelViewEditMode.Scroll:
                    CheckEditButton(btnScroll);
                    ShowPanel(null);
                    InitLevelViewMode(LevelViewEditMode.Scroll, 256, true);
                    break;
                case LevelViewEditMode.Obj:
                    CheckEditButton(btnObject);
                    ShowPanel(ObjPanel);
                    InitLevelViewMode(LevelViewEditMode.Obj, 256, true);
                    // The object list stays disabled until an object is selected in the view, at
                    // which point UpdateSelectedObjectList enables it.
                    ObjList.Enabled = false;
                    break;
                case LevelViewEditMode.Door:
                    CheckEditButton(btnMisc);
                    ShowPanel(MiscPanel);
                    InitLevelViewMode(LevelViewEditMode.Door, 0, true);
                    break;
                case LevelViewEditMode.StartPoint:
                    // Start point mode has no button and no panel, so all buttons are unchecked
                    // and whichever side panel was showing stays visible.
                    CheckEditButton(null);
                    InitLevelViewMode(LevelViewEditMode.StartPoint, 0, true);
                    break;
            }
            RefreshStatsBox();
        }

        /// <summary>
        /// Checks only b among editModeButtons; passing null unchecks all of them.
        /// </summary>
        private void CheckEditButton(ToolStripButton b)
        {
            foreach (var item in editModeButtons)
            {
                var button = item as ToolStripButton;
                if (button != null)
                {
                    button.Checked = (button == b);
                }
            }
        }

        /// <summary>
        /// Batches the changes between BeginUpdate and EndUpdate. With the small grid checked, the
        /// mode's size is cast to GridScale; for example, combos give (GridScale)32. With the
        /// screen grid checked, GridScale.Screen is used. With neither checked, -1 is cast in.
        /// </summary>
        private void InitLevelViewMode(LevelViewEditMode mode, int gridSize, bool dimBg)
        {
            levelEditor.BeginUpdate();
            levelEditor.EditMode = mode;
            if (mnuGrid.Checked)
            {
                levelEditor.GridSize = (GridScale)gridSize;
            }
            else if (mnuScreenGrid.Checked)
            {
                levelEditor.GridSize = GridScale.Screen;
            }
            else
            {
                levelEditor.GridSize = (GridScale)(-1);
            }
            levelEditor.DimBG = dimBg;
            levelEditor.EndUpdate();
        }

        /// <summary>
        /// Re-applies the current mode so that grid menu changes reach the view; this also re-runs
        /// the mode's panel and stats box updates.
        /// </summary>
        private void RedrawEditorGrid()
        {
            SetEditMode(levelEditor.EditMode);
        }

        public Blast.BlastActionQueue Actions
        {
            get { return actions; }
        }

        internal global::Blast.ConfigObject Configuration
        {
            get { return config; }
        }

        private bool shouldShowEditorGrid
        {
            get
            {
                return mnuGrid.Checked;
            }
        }

        /// <summary>
        /// Shows only p among the five side panels; passing null, as scroll mode does, hides them
        /// all.
        /// </summary>
        private void ShowPanel(Panel p)
        {
            BlockPanel.Visible = (p == BlockPanel);
            StructPanel.Visible = (p == StructPanel);
            ComboPanel.Visible = (p == ComboPanel);
            ObjPanel.Visible = (p == ObjPanel);
            MiscPanel.Visible = (p == MiscPanel);
        }

        /// <summary>
        /// Reacts only to a non-empty selection, so clearing the selection leaves the list as it
        /// was.
        /// </summary>
        void levelView1_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (!levelEditor.SelectedObject.IsEmpty)
            {
                UpdateSelectedObjectList();
            }
        }

        /// <summary>
        /// Set while this code itself changes ObjList.SelectedIndex, so that
        /// objTypeCombo_SelectedIndexChanged does not turn that change into a SetObjType action.
        /// </summary>
        bool updatingSelectedObjectCombo = false;

        private void UpdateSelectedObjectList()
        {
            updatingSelectedObjectCombo = true;
            // The type byte doubles as the list index, because the list holds one entry for each
            // byte value from 0 to 255.
            ObjList.SelectedIndex = (byte)levelEditor.SelectedObject.Type;
            ObjList_EnsureVisible();
            if (!levelEditor.SelectedObject.IsEmpty)
                ObjList.Enabled = true;
            updatingSelectedObjectCombo = false;
        }

        /// <summary>
        /// Scrolls ObjList only as far as needed. When the selection is above the top row, it
        /// becomes the top row. When it is at or past the first row below the visible area, it
        /// becomes the bottom row. For example, with 20 visible rows, top 0 and selection 25, the
        /// top becomes 25 - 20 + 1 = 6, showing rows 6 to 25.
        /// </summary>
        private void ObjList_EnsureVisible()
        {
            // Integer division counts whole rows only; because IntegralHeight is off, a partly
            // shown row at the bottom is not counted.
            int listItemsOnScreen = ObjList.ClientSize.Height / ObjList.ItemHeight;
            int firstVisibleItemIndex = ObjList.TopIndex;
            int lastVisibleItemIndex = firstVisibleItemIndex + listItemsOnScreen;

            // scroll up
            if (ObjList.TopIndex > ObjList.SelectedIndex)
            {
                ObjList.TopIndex = ObjList.SelectedIndex;
                return;
            }

            if (ObjList.SelectedIndex >= lastVisibleItemIndex)
            {
                ObjList.TopIndex = (ObjList.SelectedIndex - listItemsOnScreen) + 1;
                return;
            }
        }

        /// <summary>
        /// When the user picks a type, a SetObjType action is queued for the selected object. This
        /// needs a real list selection and a non-empty selected object.
        /// </summary>
        private void objTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingSelectedObjectCombo)
                return;

            bool selectionIsValid = ObjList.SelectedIndex != -1 && !levelEditor.SelectedObject.IsEmpty;
            if (selectionIsValid)
            {
                actions.SetObjType(levelEditor.Level, levelEditor.SelectedObject, ObjList.SelectedIndex);
            }
        }

        /// <summary>
        /// Keeps the door list in step with a door clicked in the view. It selects and scrolls to
        /// that door's row, but only when the index is within the row count.
        /// </summary>
        private void levelView1_PassageSelected(object sender, EventArgs e)
        {
            Passage selectedPass = levelEditor.SelectedPassage;
            if (!selectedPass.IsEmpty)
            {
                int selectedIndex = levelEditor.SelectedPassage.Index;
                if (selectedIndex >= 0 && selectedIndex < PassageList.Items.Count)
                {
                    PassageList.SelectedIndices.Clear();
                    PassageList.SelectedIndices.Add(selectedIndex);
                    PassageList.EnsureVisible(selectedIndex);
                }
            }
        }

        /// <summary>
        /// Acts only on a single-row pick that differs from the view's current door. It switches to
        /// the door's level, selects the door and centres the view on it at 16 pixels per unit; for
        /// example, X 3 and Y 5 centre on 48, 80. The index comparison also stops this handler
        /// acting again when levelView1_PassageSelected selects the row.
        /// </summary>
        void PassageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PassageList.SelectedIndices.Count == 1)
            {
                int chosenIndex = PassageList.SelectedIndices[0];
                if (chosenIndex != levelEditor.SelectedPassage.Index)
                {
                    var pass = rom.Passages[chosenIndex];
                    CurrentLevelIndex = (int)pass.Level;
                    levelEditor.SelectedPassage = pass;
                    levelEditor.CenterViewOn(pass.X * 16, pass.Y * 16);
                }
            }
        }

        /// <summary>
        /// Only items with an int Tag, as set by InitializeLevelMenus, change the level.
        /// </summary>
        private void LevelMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is int)
            {
                int index = (int)((ToolStripMenuItem)sender).Tag;
                CurrentLevelIndex = index;
            }
        }

        /// <summary>
        /// Setting the current index does nothing. Otherwise it reloads the level and picks the
        /// tank names for indexes 0 to 7 and the overhead names for 8 and above. It then refreshes
        /// the stats box and disables the object list until an object in the new level is selected.
        /// </summary>
        public int CurrentLevelIndex
        {
            get
            {
                return levelIndex;
            }
            set
            {
                if (levelIndex == value)
                    return;

                levelIndex = value;
                LoadLevel();

                if (levelIndex < 8)
                {
                    LoadTankObjList();
                }
                else
                {
                    LoadOverheadObjList();
                }

                RefreshStatsBox();
                ObjList.Enabled = false;
            }
        }

        public Blast.Level CurrentLevel
        {
            get { return levelEditor.Level; }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            TryLoadRom();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // rom.BeforeSave runs on the ROM before its bytes are written.
            rom.BeforeSave();
            SaveRom();
        }

        /// <summary>
        /// The mode to return to when start point mode ends.
        /// </summary>
        Blast.LevelViewEditMode lastNormalMode;

        private void mnuStartPoint_Click(object sender, EventArgs e)
        {
            // Records the current mode before switching, so finishing or cancelling returns to it.
            // Because UpdateLastNormalMode skips start point mode, pressing this again while
            // already in it keeps the first saved mode.
            UpdateLastNormalMode();
            ShowEditInfo("Set Start Point", "Click in the play area where you would like the start point to be. This is where the player continues in tank levels and where he appears after beating the boss in overhead levels.", "Cancel");
            SetEditMode(LevelViewEditMode.StartPoint);
        }

        private void ShowEditInfo(string title, string text, string buttonText)
        {
            InfoTitle.Text = title;
            InfoText.Text = text;
            InfoButton.Text = buttonText;
            // A null button text hides the button.
            InfoButton.Visible = (buttonText != null);
            InfoPanel.Visible = true;
        }

        private void UpdateLastNormalMode()
        {
            if (!IsSpecialMode(levelEditor.EditMode))
                lastNormalMode = levelEditor.EditMode;
        }

        private bool IsSpecialMode(LevelViewEditMode v)
        {
            return v == LevelViewEditMode.StartPoint;
        }

        /// <summary>
        /// The info panel's button acts only while start point mode is active, returning to the
        /// saved mode.
        /// </summary>
        private void InfoButton_Click(object sender, EventArgs e)
        {
            if (levelEditor.EditMode == LevelViewEditMode.StartPoint)
            {
                ExitSpecialEditMode();
            }
        }

        private void ExitSpecialEditMode()
        {
            ExitSpecialEditMode(true);
        }

        /// <summary>
        /// Always hides the info panel, and switches back to lastNormalMode only when
        /// restoreLastMode is true; SetEditMode passes false to avoid a second mode change.
        /// </summary>
        private void ExitSpecialEditMode(bool restoreLastMode)
        {
            InfoPanel.Hide();
            if (restoreLastMode)
                this.SetEditMode(lastNormalMode);
        }

        private void levelView1_StartPointSelected(object sender, EventArgs e)
        {
            ExitSpecialEditMode();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            Program.ShowAbout();
        }

        private void btnUndo_ButtonClick(object sender, EventArgs e)
        {
            // Button state refreshes through the queue's undone event rather than here.
            actions.Undo();
        }

        private void btnRedo_ButtonClick(object sender, EventArgs e)
        {
            actions.Redo();
        }

        private void mnuSettings_Click(object sender, EventArgs e)
        {
            using (ConfigForm settings = new ConfigForm())
            {
                settings.ShowDialog();
            }
        }

        /// <summary>
        /// The two grid items toggle and exclude each other: each one flips itself and turns the
        /// other off, so both can be off but never both on.
        /// </summary>
        private void mnuGrid_Click(object sender, EventArgs e)
        {
            mnuGrid.Checked = !mnuGrid.Checked;
            mnuScreenGrid.Checked = false;
            RedrawEditorGrid();
        }

        private void mnuScreenGrid_Click(object sender, EventArgs e)
        {
            mnuGrid.Checked = false;
            mnuScreenGrid.Checked = !mnuScreenGrid.Checked;
            RedrawEditorGrid();
        }

        private void btnUndo_DropDownOpening(object sender, EventArgs e)
        {
            PopulateUndoRedoButton(btnUndo, actions.Undos);
        }

        private void btnRedo_DropDownOpening(object sender, EventArgs e)
        {
            PopulateUndoRedoButton(btnRedo, actions.Redos);
        }

        /// <summary>
        /// Reuses drop-down items across openings, creating one only when the stack is longer than
        /// any seen before, and hides the extra items. Item i shows stack entry i and carries Tag
        /// i, where entry 0 is the nearest action.
        /// </summary>
        private void PopulateUndoRedoButton(ToolStripSplitButton dropDown, BlastActionQueue.ActionStack actionStack)
        {
            // create/show items as necessary...
            for (int i = 0; i < actionStack.Count; i++)
            {
                ToolStripMenuItem menuItem;
                if (i >= dropDown.DropDownItems.Count)
                {
                    // create
                    menuItem = new ToolStripMenuItem();
                    menuItem.Tag = i;
                    menuItem.Click += UndoRedo_MenuItem_Click;
                    dropDown.DropDownItems.Add(menuItem);
                }
                else
                {
                    // use existing
                    menuItem = (ToolStripMenuItem)dropDown.DropDownItems[i];
                }

                menuItem.Visible = true;
                menuItem.Text = Capitalize(actionStack[i].Text);
            }
            // hide other items
            for (int i = actionStack.Count; i < dropDown.DropDownItems.Count; i++)
            {
                dropDown.DropDownItems[i].Visible = false;
            }
        }

        /// <summary>
        /// Clicking entry i runs Undo or Redo i + 1 times; for example, the third entry, Tag 2,
        /// undoes three actions. Which button owns the item decides the direction.
        /// </summary>
        private void UndoRedo_MenuItem_Click(object sender, EventArgs e)
        {
            var menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                int stackIndex = (int)menu.Tag;

                int steps = stackIndex + 1;
                if (btnUndo.DropDownItems.Contains(menu))
                {
                    for (int i = 0; i < steps; i++)
                    {
                        Actions.Undo();
                    }
                }
                else if (btnRedo.DropDownItems.Contains(menu))
                {
                    for (int i = 0; i < steps; i++)
                    {
                        Actions.Redo();
                    }
                }
            }
        }

        /// <summary>
        /// Catches Ctrl+Z before the toolbar and child controls see it. It undoes only when a ROM
        /// is loaded and history exists, and returning true consumes the key either way. Extra
        /// modifiers still match, so Ctrl+Shift+Z also undoes.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool ctrl = (keyData & Keys.Control) == Keys.Control;
            bool z = (keyData & Keys.KeyCode) == Keys.Z;
            if (ctrl && z)
            {
                bool shouldUndo = (rom != null && actions.Undos.Count > 0);
                if (shouldUndo)
                {
                    actions.Undo();
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnComboEdit_Click(object sender, EventArgs e)
        {
            Program.ComboForm.ShowCombo(levelEditor.Level, comboSelector.RightClickedIndex);
        }

        private void btnComboStats_Click(object sender, EventArgs e)
        {
            ToggleStatsBox();
        }

        /// <summary>
        /// Cancels the menu when the right-clicked index is past the level's defined combos. Swap
        /// is hidden when the right-clicked combo is already the selected one.
        /// </summary>
        private void ComboMenu_Opening(object sender, CancelEventArgs e)
        {
            if (comboSelector.RightClickedIndex >= CurrentLevel.ComboDefs.Count)
            {
                e.Cancel = true;
                return;
            }
            
            btnComboSwap.Visible = (comboSelector.RightClickedIndex != comboSelector.SelectedItemIndex);
        }

        private void btnComboSwap_Click(object sender, EventArgs e)
        {
            Actions.SwapCombo(CurrentLevel, comboSelector.SelectedItemIndex, comboSelector.RightClickedIndex);
        }

        private void comboSelector1_EditItem(object sender, EventArgs e)
        {
            Program.ComboForm.ShowCombo(levelEditor.Level, comboSelector.RightClickedIndex);
        }

        private void comboSelector1_ShowItemStats(object sender, EventArgs e)
        {
            ToggleStatsBox();
        }

        /// <summary>
        /// Cancels the menu when the right-clicked index is past the level's defined structures;
        /// unlike the combo menu, Swap is left visible.
        /// </summary>
        private void StructMenu_Opening(object sender, CancelEventArgs e) {
            if (structSelector.RightClickedIndex >= CurrentLevel.StructDefs.Count) {
                e.Cancel = true;
                return;
            }
        }

        private void btnStructStats_Click(object sender, EventArgs e)
        {
            ToggleStatsBox();
        }

        private void btnStructSwap_Click(object sender, EventArgs e)
        {
            Actions.SwapStruct(CurrentLevel, structSelector.SelectedItemIndex, structSelector.RightClickedIndex);
        }

        private void structSelector1_ShowItemStats(object sender, EventArgs e)
        {
            ToggleStatsBox();
        }

        private void btnBlockStats_Click(object sender, EventArgs e)
        {
            ToggleStatsBox();
        }

        private void blockSelector1_ShowItemStats(object sender, EventArgs e)
        {
            ToggleStatsBox();
        }

        private void btnBlockSwap_Click(object sender, EventArgs e)
        {
            // The swap goes through the queue, so it can be undone and it triggers the stats box
            // check in UpdateStatsBoxForAction.
            actions.SwapBlock(CurrentLevel, blockSelector.SelectedItemIndex, blockSelector.RightClickedIndex);
        }

        private void mnuInvalidItems_Click(object sender, EventArgs e)
        {
            // Flips the queue's permission to paint undefined items and mirrors it in the menu
            // check mark.
            actions.AllowInvalidBlockStructCombo = !(actions.AllowInvalidBlockStructCombo);
            mnuInvalidItems.Checked = actions.AllowInvalidBlockStructCombo;
        }

        private void InvalidItemPanel_Click(object sender, EventArgs e)
        {
            InvalidItemPanel.Hide();
        }

        private void InvalidItemPanelTimer_Tick(object sender, EventArgs e)
        {
            // Stops the timer so the panel is hidden once for each ShowInvalidItemPanel call.
            InvalidItemPanelTimer.Stop();
            InvalidItemPanel.Hide();
        }

        bool showStatsBox ;
        /// <summary>
        /// Setting it shows or hides the stats box and keeps the Stats check marks in the three
        /// context menus in step.
        /// </summary>
        public bool ShowStatBox
        {
            get
            {
                return showStatsBox;
            }
            set
            {
                showStatsBox = value;
                StatsBox.Visible = value;

                btnBlockStats.Checked = value;
                btnStructStats.Checked = value;
                btnComboStats.Checked = value;
            }
        }

        private void ToggleStatsBox()
        {
            ShowStatBox = !ShowStatBox;
        }

        private void blockSelector_SelectionChanged(object sender, EventArgs e)
        {
            ShowStatsForSelectedBlock();
        }

        private void comboSelector_SelectionChanged(object sender, EventArgs e)
        {
            ShowStatsForSelectedCombo();
        }

        private void structSelector_SelectionChanged(object sender, EventArgs e)
        {
            ShowStatsForSelectedStruct();
        }

        /// <summary>
        /// Always loads the selected block's stats into the box, but shows the box only if the user
        /// has it switched on and it is currently hidden, so a box turned off is updated without
        /// appearing.
        /// </summary>
        private void ShowStatsForSelectedBlock()
        {
            StatsBox.ShowBlock(CurrentLevel, blockSelector.SelectedItemIndex);
            if (showStatsBox && !StatsBox.Visible)
                StatsBox.Show();
        }

        private void ShowStatsForSelectedStruct()
        {
            StatsBox.ShowStructure(CurrentLevel, structSelector.SelectedItemIndex);
            if (showStatsBox && !StatsBox.Visible)
                StatsBox.Show();
        }

        private void ShowStatsForSelectedCombo()
        {
            StatsBox.ShowCombo(CurrentLevel, comboSelector.SelectedItemIndex);
            if (showStatsBox && !StatsBox.Visible)
                StatsBox.Show();
        }

        /// <summary>
        /// Follows the edit mode: blocks, structs and combos show the stats of their selected item.
        /// Any other mode hides the box without changing ShowStatBox.
        /// </summary>
        private void RefreshStatsBox()
        {
            switch (levelEditor.EditMode)
            {
                case LevelViewEditMode.Blocks:
                    ShowStatsForSelectedBlock();
                    break;
                case LevelViewEditMode.Structs:
                    ShowStatsForSelectedStruct();
                    break;
                case LevelViewEditMode.Combos:
                    ShowStatsForSelectedCombo();
                    break;
                default:
                    StatsBox.Hide();
                    break;
            }
        }

        /// <summary>
        /// Refreshes the stats box only when an action can change what it shows. Painting blocks
        /// always refreshes; painting a structure refreshes when the box shows a structure or a
        /// combo; painting a combo refreshes when it shows a combo. A swap refreshes only when one
        /// of the two swapped indexes is the selected item.
        /// </summary>
        private void UpdateStatsBoxForAction(BlastActionQueue.BlastAction a, bool undone)
        {
            if (a is Actions.PaintBlock)
            {
                RefreshStatsBox();
            }
            else if (a is Actions.PaintStruct)
            {
                if (StatsBox.StatsMode == StatsBoxMode.Structure ||
                    StatsBox.StatsMode == StatsBoxMode.Combo)
                {
                    RefreshStatsBox();
                }
            }
            else if (a is Actions.PaintCombo)
            {
                if (StatsBox.StatsMode == StatsBoxMode.Combo)
                {
                    RefreshStatsBox();
                }
            }
            else if (a is Actions.SwapBlock)
            {
                var swapBlocks = a as Actions.SwapBlock;
                if (swapBlocks.IndexA == blockSelector.SelectedItemIndex
                 || swapBlocks.IndexB == blockSelector.SelectedItemIndex)
                {
                    RefreshStatsBox();
                }
            }
            else if (a is Actions.SwapStructure)
            {
                var swapStructs = a as Actions.SwapStructure;
                if (swapStructs.IndexA == structSelector.SelectedItemIndex
                 || swapStructs.IndexB == structSelector.SelectedItemIndex)
                {
                    RefreshStatsBox();
                }
            }
            else if (a is Actions.SwapCombo)
            {
                var swapCombos = a as Actions.SwapCombo;
                if (swapCombos.IndexA == comboSelector.SelectedItemIndex
                 || swapCombos.IndexB == comboSelector.SelectedItemIndex)
                {
                    RefreshStatsBox();
                }
            }
        }

        /// <summary>
        /// The dialog starts at the current file. On OK the chosen path becomes the open path, so
        /// later Save commands also write there.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            romSaver.FileName = romOpener.FileName;
            if (romSaver.ShowDialog() == DialogResult.OK)
            {
                romOpener.FileName = romSaver.FileName;
                SaveRom();
            }
        }

        /// <summary>
        /// Writes a copy of rom.data next to the open file. The name is the current year, month and
        /// day followed by the seconds since midnight padded to five digits; for example, 3725
        /// seconds gives "03725". If that name is taken, "(1)", "(2)" and so on are added before
        /// the extension until a free name is found.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            string startingFilePath = romOpener.FileName;
            string startingDirectory = System.IO.Path.GetDirectoryName(startingFilePath);

            DateTime now = DateTime.Now;
            string baseFileName = now.Year.ToString("D4")  +"-"+
				now.Month.ToString("D2") + "-" + 
				now.Day.ToString("D2") + "-" + 
				((int)now.TimeOfDay.TotalSeconds).ToString("D5");
            // ChangeExtension appends ".nes" because the base name contains no dot.
            string fileName = System.IO.Path.ChangeExtension(baseFileName, ".nes");

            string filePath = null;

            int attempts = 0;
            bool fileDoesntExist = false;
            while (!fileDoesntExist & attempts < int.MaxValue)
            {
                if (attempts > 0)
                {
                    fileName = System.IO.Path.ChangeExtension(baseFileName + "(" + attempts.ToString() + ")", ".nes");
                }
                filePath = System.IO.Path.Combine(startingDirectory, fileName);
                fileDoesntExist = !System.IO.File.Exists(filePath);
                attempts++;
            }

            if (fileDoesntExist)
            {
                System.IO.File.WriteAllBytes(filePath, rom.data);
            }
            else
            {
                MessageBox.Show("The backup file-name was already in use.");
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // The whole toolbar is disabled while the window is inactive and re-enabled on
            // activation; each item keeps its own Enabled state underneath.
            toolStrip1.Enabled = false;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            toolStrip1.Enabled = true;
        }

        enum ObjStringMode
        {
            tank,
            overhead,
        }
    }
}
