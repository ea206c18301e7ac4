namespace Evrelor {
    partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.romOpener = new System.Windows.Forms.OpenFileDialog();
            this.ConsoleOutput = new System.Windows.Forms.ListBox();
            this.vScrollBar2 = new System.Windows.Forms.VScrollBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnScroll = new System.Windows.Forms.ToolStripButton();
            this.btnMisc = new System.Windows.Forms.ToolStripButton();
            this.btnObject = new System.Windows.Forms.ToolStripButton();
            this.btnCombos = new System.Windows.Forms.ToolStripButton();
            this.btnStructs = new System.Windows.Forms.ToolStripButton();
            this.btnBlocks = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScreenGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInvalidItems = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLevel1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOverhead = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLevel9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel12 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel13 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel14 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel15 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLevel16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnUndo = new System.Windows.Forms.ToolStripSplitButton();
            this.btnRedo = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuSpecial = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuStartPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSetStartPoint = new System.Windows.Forms.ToolStripButton();
            this.BlockPanel = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.blockSelector = new Evrelor.Blast.BlockSelector();
            this.BlockMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnBlockStats = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBlockSwap = new System.Windows.Forms.ToolStripMenuItem();
            this.StructPanel = new System.Windows.Forms.Panel();
            this.structSelector = new Evrelor.Blast.StructSelector();
            this.StructMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnStructStats = new System.Windows.Forms.ToolStripMenuItem();
            this.btnStructSwap = new System.Windows.Forms.ToolStripMenuItem();
            this.ComboPanel = new System.Windows.Forms.Panel();
            this.vScrollBar3 = new System.Windows.Forms.VScrollBar();
            this.comboSelector = new Evrelor.Blast.ComboSelector();
            this.ComboMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnComboEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnComboStats = new System.Windows.Forms.ToolStripMenuItem();
            this.btnComboSwap = new System.Windows.Forms.ToolStripMenuItem();
            this.ObjPanel = new System.Windows.Forms.Panel();
            this.ObjList = new System.Windows.Forms.ListBox();
            this.MiscPanel = new System.Windows.Forms.Panel();
            this.PassageList = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ArrawImages = new System.Windows.Forms.ImageList(this.components);
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.InfoButton = new System.Windows.Forms.Button();
            this.InfoText = new System.Windows.Forms.Label();
            this.InfoTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SplashImage = new System.Windows.Forms.PictureBox();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.InvalidItemPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.InvalidItemPanelTimer = new System.Windows.Forms.Timer(this.components);
            this.romSaver = new System.Windows.Forms.SaveFileDialog();
            this.StatsBox = new Evrelor.StatsForm();
            this.levelEditor = new Evrelor.Blast.LevelView();
            this.toolStrip1.SuspendLayout();
            this.BlockPanel.SuspendLayout();
            this.BlockMenu.SuspendLayout();
            this.StructPanel.SuspendLayout();
            this.StructMenu.SuspendLayout();
            this.ComboPanel.SuspendLayout();
            this.ComboMenu.SuspendLayout();
            this.ObjPanel.SuspendLayout();
            this.MiscPanel.SuspendLayout();
            this.InfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashImage)).BeginInit();
            this.InvalidItemPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // romOpener
            // 
            this.romOpener.Filter = "Blaster Master Rom|*blast*.nes|Nes Rom|*.nes|All Files|*.*";
            // 
            // ConsoleOutput
            // 
            this.ConsoleOutput.FormattingEnabled = true;
            this.ConsoleOutput.Location = new System.Drawing.Point(32, 336);
            this.ConsoleOutput.Name = "ConsoleOutput";
            this.ConsoleOutput.Size = new System.Drawing.Size(475, 134);
            this.ConsoleOutput.TabIndex = 0;
            this.ConsoleOutput.Visible = false;
            // 
            // vScrollBar2
            // 
            this.vScrollBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar2.Location = new System.Drawing.Point(259, 0);
            this.vScrollBar2.Name = "vScrollBar2";
            this.vScrollBar2.Size = new System.Drawing.Size(17, 333);
            this.vScrollBar2.TabIndex = 8;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnScroll,
            this.btnMisc,
            this.btnObject,
            this.btnCombos,
            this.btnStructs,
            this.btnBlocks,
            this.toolStripDropDownButton3,
            this.toolStripDropDownButton2,
            this.toolStripButton2,
            this.toolStripDropDownButton1,
            this.mnuOverhead,
            this.toolStripSeparator2,
            this.toolStripButton1,
            this.btnUndo,
            this.btnRedo,
            this.mnuSpecial,
            this.btnSetStartPoint});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(749, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "Tank Levels";
            // 
            // btnScroll
            // 
            this.btnScroll.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnScroll.Enabled = false;
            this.btnScroll.Image = ((System.Drawing.Image)(resources.GetObject("btnScroll.Image")));
            this.btnScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScroll.Name = "btnScroll";
            this.btnScroll.Size = new System.Drawing.Size(43, 22);
            this.btnScroll.Text = "Scroll";
            this.btnScroll.Click += new System.EventHandler(this.btnScroll_Click);
            // 
            // btnMisc
            // 
            this.btnMisc.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnMisc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMisc.Enabled = false;
            this.btnMisc.Image = ((System.Drawing.Image)(resources.GetObject("btnMisc.Image")));
            this.btnMisc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMisc.Name = "btnMisc";
            this.btnMisc.Size = new System.Drawing.Size(45, 22);
            this.btnMisc.Text = "Doors";
            this.btnMisc.Click += new System.EventHandler(this.btnMisc_Click);
            // 
            // btnObject
            // 
            this.btnObject.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnObject.Enabled = false;
            this.btnObject.Image = ((System.Drawing.Image)(resources.GetObject("btnObject.Image")));
            this.btnObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObject.Name = "btnObject";
            this.btnObject.Size = new System.Drawing.Size(54, 22);
            this.btnObject.Text = "Objects";
            this.btnObject.Click += new System.EventHandler(this.btnObject_Click);
            // 
            // btnCombos
            // 
            this.btnCombos.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCombos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCombos.Enabled = false;
            this.btnCombos.Image = ((System.Drawing.Image)(resources.GetObject("btnCombos.Image")));
            this.btnCombos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCombos.Name = "btnCombos";
            this.btnCombos.Size = new System.Drawing.Size(58, 22);
            this.btnCombos.Text = "Combos";
            this.btnCombos.ToolTipText = "Combos";
            this.btnCombos.Click += new System.EventHandler(this.btnCombos_Click);
            // 
            // btnStructs
            // 
            this.btnStructs.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnStructs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnStructs.Enabled = false;
            this.btnStructs.Image = ((System.Drawing.Image)(resources.GetObject("btnStructs.Image")));
            this.btnStructs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStructs.Name = "btnStructs";
            this.btnStructs.Size = new System.Drawing.Size(51, 22);
            this.btnStructs.Text = "Structs";
            this.btnStructs.Click += new System.EventHandler(this.btnStructs_Click);
            // 
            // btnBlocks
            // 
            this.btnBlocks.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnBlocks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBlocks.Enabled = false;
            this.btnBlocks.Image = ((System.Drawing.Image)(resources.GetObject("btnBlocks.Image")));
            this.btnBlocks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBlocks.Name = "btnBlocks";
            this.btnBlocks.Size = new System.Drawing.Size(48, 22);
            this.btnBlocks.Text = "Blocks";
            this.btnBlocks.Click += new System.EventHandler(this.btnBlocks_Click);
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnSave,
            this.btnSaveAs,
            this.toolStripSeparator1,
            this.btnBackup});
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.ShowDropDownArrow = false;
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(37, 22);
            this.toolStripDropDownButton3.Text = "Rom";
            // 
            // btnOpen
            // 
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.btnOpen.Size = new System.Drawing.Size(250, 22);
            this.btnOpen.Text = "Open...";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Name = "btnSave";
            this.btnSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.btnSave.Size = new System.Drawing.Size(250, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Enabled = false;
            this.btnSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAs.Image")));
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.btnSaveAs.Size = new System.Drawing.Size(250, 22);
            this.btnSaveAs.Text = "Save As...";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
            // 
            // btnBackup
            // 
            this.btnBackup.Enabled = false;
            this.btnBackup.Image = ((System.Drawing.Image)(resources.GetObject("btnBackup.Image")));
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.B)));
            this.btnBackup.Size = new System.Drawing.Size(250, 22);
            this.btnBackup.Text = "Create Backup";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGrid,
            this.mnuScreenGrid,
            this.mnuInvalidItems,
            this.toolStripSeparator4,
            this.btnAbout,
            this.mnuSettings});
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.ShowDropDownArrow = false;
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(41, 22);
            this.toolStripDropDownButton2.Text = "Menu";
            // 
            // mnuGrid
            // 
            this.mnuGrid.Checked = true;
            this.mnuGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuGrid.Enabled = false;
            this.mnuGrid.Image = ((System.Drawing.Image)(resources.GetObject("mnuGrid.Image")));
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.mnuGrid.Size = new System.Drawing.Size(234, 22);
            this.mnuGrid.Text = "Small Grid";
            this.mnuGrid.ToolTipText = "Show an appropriate grid for each editing mode.";
            this.mnuGrid.Click += new System.EventHandler(this.mnuGrid_Click);
            // 
            // mnuScreenGrid
            // 
            this.mnuScreenGrid.Enabled = false;
            this.mnuScreenGrid.Image = ((System.Drawing.Image)(resources.GetObject("mnuScreenGrid.Image")));
            this.mnuScreenGrid.Name = "mnuScreenGrid";
            this.mnuScreenGrid.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.G)));
            this.mnuScreenGrid.Size = new System.Drawing.Size(234, 22);
            this.mnuScreenGrid.Text = "Screen Grid";
            this.mnuScreenGrid.ToolTipText = "Show a screen size grid for each editing mode.";
            this.mnuScreenGrid.Click += new System.EventHandler(this.mnuScreenGrid_Click);
            // 
            // mnuInvalidItems
            // 
            this.mnuInvalidItems.Name = "mnuInvalidItems";
            this.mnuInvalidItems.Size = new System.Drawing.Size(234, 22);
            this.mnuInvalidItems.Text = "Allow Invalid Objects";
            this.mnuInvalidItems.ToolTipText = "If checked, undefined combos, blocks, and structures can be used, but may cause p" +
                "roblems.";
            this.mnuInvalidItems.Click += new System.EventHandler(this.mnuInvalidItems_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(231, 6);
            // 
            // btnAbout
            // 
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.btnAbout.Size = new System.Drawing.Size(234, 22);
            this.btnAbout.Text = "About";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.Image = ((System.Drawing.Image)(resources.GetObject("mnuSettings.Image")));
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(234, 22);
            this.mnuSettings.Text = "Settings";
            this.mnuSettings.Visible = false;
            this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Enabled = false;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Tag = "NoEnable";
            this.toolStripButton2.Text = "toolStripButton1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLevel1,
            this.mnuLevel2,
            this.mnuLevel3,
            this.mnuLevel4,
            this.mnuLevel5,
            this.mnuLevel6,
            this.mnuLevel7,
            this.mnuLevel8});
            this.toolStripDropDownButton1.Enabled = false;
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "Tank Levels";
            // 
            // mnuLevel1
            // 
            this.mnuLevel1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel1.Name = "mnuLevel1";
            this.mnuLevel1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.mnuLevel1.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel1.Text = "Tank 1";
            this.mnuLevel1.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel2
            // 
            this.mnuLevel2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel2.Name = "mnuLevel2";
            this.mnuLevel2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this.mnuLevel2.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel2.Text = "Tank 2";
            this.mnuLevel2.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel3
            // 
            this.mnuLevel3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel3.Name = "mnuLevel3";
            this.mnuLevel3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3)));
            this.mnuLevel3.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel3.Text = "Tank 3";
            this.mnuLevel3.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel4
            // 
            this.mnuLevel4.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel4.Name = "mnuLevel4";
            this.mnuLevel4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4)));
            this.mnuLevel4.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel4.Text = "Tank 4";
            this.mnuLevel4.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel5
            // 
            this.mnuLevel5.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel5.Name = "mnuLevel5";
            this.mnuLevel5.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D5)));
            this.mnuLevel5.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel5.Text = "Tank 5";
            this.mnuLevel5.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel6
            // 
            this.mnuLevel6.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel6.Name = "mnuLevel6";
            this.mnuLevel6.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6)));
            this.mnuLevel6.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel6.Text = "Tank 6";
            this.mnuLevel6.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel7
            // 
            this.mnuLevel7.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel7.Name = "mnuLevel7";
            this.mnuLevel7.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7)));
            this.mnuLevel7.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel7.Text = "Tank 7";
            this.mnuLevel7.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel8
            // 
            this.mnuLevel8.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel8.Name = "mnuLevel8";
            this.mnuLevel8.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D8)));
            this.mnuLevel8.Size = new System.Drawing.Size(156, 22);
            this.mnuLevel8.Text = "Tank 8";
            this.mnuLevel8.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuOverhead
            // 
            this.mnuOverhead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuOverhead.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLevel9,
            this.mnuLevel10,
            this.mnuLevel11,
            this.mnuLevel12,
            this.mnuLevel13,
            this.mnuLevel14,
            this.mnuLevel15,
            this.mnuLevel16});
            this.mnuOverhead.Enabled = false;
            this.mnuOverhead.Image = ((System.Drawing.Image)(resources.GetObject("mnuOverhead.Image")));
            this.mnuOverhead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuOverhead.Name = "mnuOverhead";
            this.mnuOverhead.Size = new System.Drawing.Size(29, 22);
            this.mnuOverhead.Text = "Overhead Levels";
            // 
            // mnuLevel9
            // 
            this.mnuLevel9.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel9.Name = "mnuLevel9";
            this.mnuLevel9.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D1)));
            this.mnuLevel9.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel9.Text = "Overhead 1";
            this.mnuLevel9.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel10
            // 
            this.mnuLevel10.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel10.Name = "mnuLevel10";
            this.mnuLevel10.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D2)));
            this.mnuLevel10.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel10.Text = "Overhead 2";
            this.mnuLevel10.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel11
            // 
            this.mnuLevel11.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel11.Name = "mnuLevel11";
            this.mnuLevel11.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D3)));
            this.mnuLevel11.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel11.Text = "Overhead 3";
            this.mnuLevel11.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel12
            // 
            this.mnuLevel12.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel12.Name = "mnuLevel12";
            this.mnuLevel12.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D4)));
            this.mnuLevel12.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel12.Text = "Overhead 4";
            this.mnuLevel12.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel13
            // 
            this.mnuLevel13.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel13.Name = "mnuLevel13";
            this.mnuLevel13.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D5)));
            this.mnuLevel13.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel13.Text = "Overhead 5";
            this.mnuLevel13.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel14
            // 
            this.mnuLevel14.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel14.Name = "mnuLevel14";
            this.mnuLevel14.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D6)));
            this.mnuLevel14.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel14.Text = "Overhead 6";
            this.mnuLevel14.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel15
            // 
            this.mnuLevel15.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel15.Name = "mnuLevel15";
            this.mnuLevel15.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D7)));
            this.mnuLevel15.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel15.Text = "Overhead 7";
            this.mnuLevel15.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // mnuLevel16
            // 
            this.mnuLevel16.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLevel16.Name = "mnuLevel16";
            this.mnuLevel16.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D8)));
            this.mnuLevel16.Size = new System.Drawing.Size(210, 22);
            this.mnuLevel16.Text = "Overhead 8";
            this.mnuLevel16.Click += new System.EventHandler(this.LevelMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Tag = "NoEnable";
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // btnUndo
            // 
            this.btnUndo.AutoToolTip = false;
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUndo.Enabled = false;
            this.btnUndo.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo.Image")));
            this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(32, 22);
            this.btnUndo.ButtonClick += new System.EventHandler(this.btnUndo_ButtonClick);
            this.btnUndo.DropDownOpening += new System.EventHandler(this.btnUndo_DropDownOpening);
            // 
            // btnRedo
            // 
            this.btnRedo.AutoToolTip = false;
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRedo.Enabled = false;
            this.btnRedo.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.Image")));
            this.btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(32, 22);
            this.btnRedo.ButtonClick += new System.EventHandler(this.btnRedo_ButtonClick);
            this.btnRedo.DropDownOpening += new System.EventHandler(this.btnRedo_DropDownOpening);
            // 
            // mnuSpecial
            // 
            this.mnuSpecial.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuSpecial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuSpecial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStartPoint});
            this.mnuSpecial.Enabled = false;
            this.mnuSpecial.Image = ((System.Drawing.Image)(resources.GetObject("mnuSpecial.Image")));
            this.mnuSpecial.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuSpecial.Name = "mnuSpecial";
            this.mnuSpecial.Size = new System.Drawing.Size(61, 22);
            this.mnuSpecial.Text = "Special";
            this.mnuSpecial.Visible = false;
            // 
            // mnuStartPoint
            // 
            this.mnuStartPoint.Name = "mnuStartPoint";
            this.mnuStartPoint.Size = new System.Drawing.Size(169, 22);
            this.mnuStartPoint.Text = "Set Start-point";
            this.mnuStartPoint.Click += new System.EventHandler(this.mnuStartPoint_Click);
            // 
            // btnSetStartPoint
            // 
            this.btnSetStartPoint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSetStartPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSetStartPoint.Enabled = false;
            this.btnSetStartPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnSetStartPoint.Image")));
            this.btnSetStartPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetStartPoint.Name = "btnSetStartPoint";
            this.btnSetStartPoint.Size = new System.Drawing.Size(23, 22);
            this.btnSetStartPoint.Text = "Set Start Point";
            this.btnSetStartPoint.Click += new System.EventHandler(this.mnuStartPoint_Click);
            // 
            // BlockPanel
            // 
            this.BlockPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BlockPanel.Controls.Add(this.vScrollBar1);
            this.BlockPanel.Controls.Add(this.blockSelector);
            this.BlockPanel.Location = new System.Drawing.Point(469, 27);
            this.BlockPanel.Name = "BlockPanel";
            this.BlockPanel.Size = new System.Drawing.Size(278, 333);
            this.BlockPanel.TabIndex = 11;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Location = new System.Drawing.Point(259, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 333);
            this.vScrollBar1.TabIndex = 8;
            // 
            // blockSelector
            // 
            this.blockSelector.Actions = null;
            this.blockSelector.AllowUserScroll = false;
            this.blockSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.blockSelector.BackColor = System.Drawing.Color.Black;
            this.blockSelector.ContextMenuStrip = this.BlockMenu;
            this.blockSelector.Location = new System.Drawing.Point(0, 0);
            this.blockSelector.Name = "blockSelector";
            this.blockSelector.Rom = null;
            this.blockSelector.ScrollKeys = System.Windows.Forms.Keys.Control;
            this.blockSelector.ScrollSpeed = 2;
            this.blockSelector.ScrollToSelection = true;
            this.blockSelector.SelectedItemIndex = 0;
            this.blockSelector.Size = new System.Drawing.Size(256, 333);
            this.blockSelector.TabIndex = 7;
            this.blockSelector.Text = "blockSelector1";
            this.blockSelector.SelectionChanged += new System.EventHandler(this.blockSelector_SelectionChanged);
            this.blockSelector.ShowItemStats += new System.EventHandler(this.blockSelector1_ShowItemStats);
            // 
            // BlockMenu
            // 
            this.BlockMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBlockStats,
            this.btnBlockSwap});
            this.BlockMenu.Name = "paletteMenu";
            this.BlockMenu.Size = new System.Drawing.Size(189, 48);
            // 
            // btnBlockStats
            // 
            this.btnBlockStats.Name = "btnBlockStats";
            this.btnBlockStats.ShortcutKeyDisplayString = "Alt + Click";
            this.btnBlockStats.Size = new System.Drawing.Size(188, 22);
            this.btnBlockStats.Text = "Stats";
            this.btnBlockStats.Click += new System.EventHandler(this.btnBlockStats_Click);
            // 
            // btnBlockSwap
            // 
            this.btnBlockSwap.Name = "btnBlockSwap";
            this.btnBlockSwap.ShortcutKeyDisplayString = "Control + Click";
            this.btnBlockSwap.Size = new System.Drawing.Size(188, 22);
            this.btnBlockSwap.Text = "Swap";
            this.btnBlockSwap.Click += new System.EventHandler(this.btnBlockSwap_Click);
            // 
            // StructPanel
            // 
            this.StructPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.StructPanel.Controls.Add(this.structSelector);
            this.StructPanel.Controls.Add(this.vScrollBar2);
            this.StructPanel.Location = new System.Drawing.Point(469, 27);
            this.StructPanel.Name = "StructPanel";
            this.StructPanel.Size = new System.Drawing.Size(278, 333);
            this.StructPanel.TabIndex = 12;
            this.StructPanel.Visible = false;
            // 
            // structSelector
            // 
            this.structSelector.Actions = null;
            this.structSelector.AllowUserScroll = false;
            this.structSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.structSelector.BackColor = System.Drawing.Color.Black;
            this.structSelector.ContextMenuStrip = this.StructMenu;
            this.structSelector.Location = new System.Drawing.Point(0, 0);
            this.structSelector.Name = "structSelector";
            this.structSelector.Rom = null;
            this.structSelector.ScrollKeys = System.Windows.Forms.Keys.Control;
            this.structSelector.ScrollSpeed = 2;
            this.structSelector.ScrollToSelection = true;
            this.structSelector.SelectedItemIndex = 0;
            this.structSelector.Size = new System.Drawing.Size(256, 333);
            this.structSelector.TabIndex = 9;
            this.structSelector.Text = "structSelector1";
            this.structSelector.SelectionChanged += new System.EventHandler(this.structSelector_SelectionChanged);
            this.structSelector.ShowItemStats += new System.EventHandler(this.structSelector1_ShowItemStats);
            // 
            // StructMenu
            // 
            this.StructMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStructStats,
            this.btnStructSwap});
            this.StructMenu.Name = "paletteMenu";
            this.StructMenu.Size = new System.Drawing.Size(189, 48);
            this.StructMenu.Opening += new System.ComponentModel.CancelEventHandler(this.StructMenu_Opening);
            // 
            // btnStructStats
            // 
            this.btnStructStats.Name = "btnStructStats";
            this.btnStructStats.ShortcutKeyDisplayString = "Alt + Click";
            this.btnStructStats.Size = new System.Drawing.Size(188, 22);
            this.btnStructStats.Text = "Stats";
            this.btnStructStats.Click += new System.EventHandler(this.btnStructStats_Click);
            // 
            // btnStructSwap
            // 
            this.btnStructSwap.Name = "btnStructSwap";
            this.btnStructSwap.ShortcutKeyDisplayString = "Control + Click";
            this.btnStructSwap.Size = new System.Drawing.Size(188, 22);
            this.btnStructSwap.Text = "Swap";
            this.btnStructSwap.Click += new System.EventHandler(this.btnStructSwap_Click);
            // 
            // ComboPanel
            // 
            this.ComboPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboPanel.Controls.Add(this.vScrollBar3);
            this.ComboPanel.Controls.Add(this.comboSelector);
            this.ComboPanel.Location = new System.Drawing.Point(469, 27);
            this.ComboPanel.Name = "ComboPanel";
            this.ComboPanel.Size = new System.Drawing.Size(278, 333);
            this.ComboPanel.TabIndex = 10;
            this.ComboPanel.Visible = false;
            // 
            // vScrollBar3
            // 
            this.vScrollBar3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.vScrollBar3.Location = new System.Drawing.Point(259, 0);
            this.vScrollBar3.Name = "vScrollBar3";
            this.vScrollBar3.Size = new System.Drawing.Size(17, 333);
            this.vScrollBar3.TabIndex = 1;
            // 
            // comboSelector
            // 
            this.comboSelector.Actions = null;
            this.comboSelector.AllowUserScroll = false;
            this.comboSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.comboSelector.BackColor = System.Drawing.Color.Black;
            this.comboSelector.ContextMenuStrip = this.ComboMenu;
            this.comboSelector.Location = new System.Drawing.Point(0, 0);
            this.comboSelector.Name = "comboSelector";
            this.comboSelector.Rom = null;
            this.comboSelector.ScrollKeys = System.Windows.Forms.Keys.Control;
            this.comboSelector.ScrollSpeed = 2;
            this.comboSelector.ScrollToSelection = true;
            this.comboSelector.SelectedItemIndex = 0;
            this.comboSelector.Size = new System.Drawing.Size(256, 333);
            this.comboSelector.TabIndex = 0;
            this.comboSelector.Text = "comboSelector1";
            this.comboSelector.SelectionChanged += new System.EventHandler(this.comboSelector_SelectionChanged);
            this.comboSelector.ShowItemStats += new System.EventHandler(this.comboSelector1_ShowItemStats);
            this.comboSelector.EditItem += new System.EventHandler(this.comboSelector1_EditItem);
            // 
            // ComboMenu
            // 
            this.ComboMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnComboEdit,
            this.btnComboStats,
            this.btnComboSwap});
            this.ComboMenu.Name = "paletteMenu";
            this.ComboMenu.Size = new System.Drawing.Size(217, 70);
            this.ComboMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ComboMenu_Opening);
            // 
            // btnComboEdit
            // 
            this.btnComboEdit.Name = "btnComboEdit";
            this.btnComboEdit.ShortcutKeyDisplayString = "Control + Shift + Click";
            this.btnComboEdit.Size = new System.Drawing.Size(216, 22);
            this.btnComboEdit.Text = "Edit";
            this.btnComboEdit.Click += new System.EventHandler(this.btnComboEdit_Click);
            // 
            // btnComboStats
            // 
            this.btnComboStats.Name = "btnComboStats";
            this.btnComboStats.ShortcutKeyDisplayString = "Alt + Click";
            this.btnComboStats.Size = new System.Drawing.Size(216, 22);
            this.btnComboStats.Text = "Stats";
            this.btnComboStats.Click += new System.EventHandler(this.btnComboStats_Click);
            // 
            // btnComboSwap
            // 
            this.btnComboSwap.Name = "btnComboSwap";
            this.btnComboSwap.ShortcutKeyDisplayString = "Control + Click";
            this.btnComboSwap.Size = new System.Drawing.Size(216, 22);
            this.btnComboSwap.Text = "Swap";
            this.btnComboSwap.Click += new System.EventHandler(this.btnComboSwap_Click);
            // 
            // ObjPanel
            // 
            this.ObjPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ObjPanel.Controls.Add(this.ObjList);
            this.ObjPanel.Location = new System.Drawing.Point(469, 27);
            this.ObjPanel.Name = "ObjPanel";
            this.ObjPanel.Size = new System.Drawing.Size(278, 333);
            this.ObjPanel.TabIndex = 13;
            this.ObjPanel.Visible = false;
            // 
            // ObjList
            // 
            this.ObjList.BackColor = System.Drawing.SystemColors.Window;
            this.ObjList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjList.Enabled = false;
            this.ObjList.FormattingEnabled = true;
            this.ObjList.IntegralHeight = false;
            this.ObjList.Location = new System.Drawing.Point(0, 0);
            this.ObjList.Name = "ObjList";
            this.ObjList.Size = new System.Drawing.Size(278, 333);
            this.ObjList.TabIndex = 1;
            this.ObjList.SelectedIndexChanged += new System.EventHandler(this.objTypeCombo_SelectedIndexChanged);
            // 
            // MiscPanel
            // 
            this.MiscPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MiscPanel.Controls.Add(this.PassageList);
            this.MiscPanel.Location = new System.Drawing.Point(469, 27);
            this.MiscPanel.Name = "MiscPanel";
            this.MiscPanel.Size = new System.Drawing.Size(278, 333);
            this.MiscPanel.TabIndex = 14;
            this.MiscPanel.Visible = false;
            // 
            // PassageList
            // 
            this.PassageList.AllowColumnReorder = true;
            this.PassageList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.PassageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PassageList.FullRowSelect = true;
            this.PassageList.HideSelection = false;
            this.PassageList.Location = new System.Drawing.Point(0, 0);
            this.PassageList.MultiSelect = false;
            this.PassageList.Name = "PassageList";
            this.PassageList.Size = new System.Drawing.Size(278, 333);
            this.PassageList.SmallImageList = this.ArrawImages;
            this.PassageList.TabIndex = 0;
            this.PassageList.UseCompatibleStateImageBehavior = false;
            this.PassageList.View = System.Windows.Forms.View.Details;
            this.PassageList.SelectedIndexChanged += new System.EventHandler(this.PassageList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Doorways";
            this.columnHeader1.Width = 166;
            // 
            // ArrawImages
            // 
            this.ArrawImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ArrawImages.ImageStream")));
            this.ArrawImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ArrawImages.Images.SetKeyName(0, "A.png");
            this.ArrawImages.Images.SetKeyName(1, "B.png");
            // 
            // InfoPanel
            // 
            this.InfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoPanel.BackColor = System.Drawing.SystemColors.Info;
            this.InfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InfoPanel.Controls.Add(this.InfoButton);
            this.InfoPanel.Controls.Add(this.InfoText);
            this.InfoPanel.Controls.Add(this.InfoTitle);
            this.InfoPanel.Controls.Add(this.pictureBox1);
            this.InfoPanel.ForeColor = System.Drawing.SystemColors.InfoText;
            this.InfoPanel.Location = new System.Drawing.Point(473, 30);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Size = new System.Drawing.Size(271, 260);
            this.InfoPanel.TabIndex = 15;
            this.InfoPanel.Visible = false;
            // 
            // InfoButton
            // 
            this.InfoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.InfoButton.Location = new System.Drawing.Point(97, 232);
            this.InfoButton.Name = "InfoButton";
            this.InfoButton.Size = new System.Drawing.Size(75, 23);
            this.InfoButton.TabIndex = 3;
            this.InfoButton.Text = "Cancel";
            this.InfoButton.UseVisualStyleBackColor = true;
            this.InfoButton.Click += new System.EventHandler(this.InfoButton_Click);
            // 
            // InfoText
            // 
            this.InfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoText.Location = new System.Drawing.Point(5, 37);
            this.InfoText.Name = "InfoText";
            this.InfoText.Size = new System.Drawing.Size(258, 192);
            this.InfoText.TabIndex = 2;
            this.InfoText.Text = "This is the place that information goes about he special operation, and where the" +
                " user has the option to cancel.";
            // 
            // InfoTitle
            // 
            this.InfoTitle.AutoSize = true;
            this.InfoTitle.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InfoTitle.Location = new System.Drawing.Point(30, 8);
            this.InfoTitle.Name = "InfoTitle";
            this.InfoTitle.Size = new System.Drawing.Size(73, 18);
            this.InfoTitle.TabIndex = 1;
            this.InfoTitle.Text = "Information";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // SplashImage
            // 
            this.SplashImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SplashImage.Image = ((System.Drawing.Image)(resources.GetObject("SplashImage.Image")));
            this.SplashImage.Location = new System.Drawing.Point(1, 26);
            this.SplashImage.Name = "SplashImage";
            this.SplashImage.Size = new System.Drawing.Size(748, 334);
            this.SplashImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.SplashImage.TabIndex = 16;
            this.SplashImage.TabStop = false;
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // openToolStripMenuItem1
            // 
            this.openToolStripMenuItem1.Name = "openToolStripMenuItem1";
            this.openToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.openToolStripMenuItem1.Text = "Open";
            // 
            // InvalidItemPanel
            // 
            this.InvalidItemPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InvalidItemPanel.BackColor = System.Drawing.SystemColors.Info;
            this.InvalidItemPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InvalidItemPanel.Controls.Add(this.pictureBox2);
            this.InvalidItemPanel.Controls.Add(this.label2);
            this.InvalidItemPanel.Location = new System.Drawing.Point(4, 28);
            this.InvalidItemPanel.Name = "InvalidItemPanel";
            this.InvalidItemPanel.Size = new System.Drawing.Size(462, 43);
            this.InvalidItemPanel.TabIndex = 21;
            this.InvalidItemPanel.Visible = false;
            this.InvalidItemPanel.Click += new System.EventHandler(this.InvalidItemPanel_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(6, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 22;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.InvalidItemPanel_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(29, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(429, 37);
            this.label2.TabIndex = 21;
            this.label2.Text = "Use the \"Allow Invalid Objects\" option to draw with undefined combos, structures, " +
                "and blocks.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Click += new System.EventHandler(this.InvalidItemPanel_Click);
            // 
            // InvalidItemPanelTimer
            // 
            this.InvalidItemPanelTimer.Interval = 5000;
            this.InvalidItemPanelTimer.Tick += new System.EventHandler(this.InvalidItemPanelTimer_Tick);
            // 
            // romSaver
            // 
            this.romSaver.Filter = "Blaster Master Rom|*blast*.nes|Nes Rom|*.nes|All Files|*.*";
            // 
            // StatsBox
            // 
            this.StatsBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.StatsBox.BackColor = System.Drawing.SystemColors.Info;
            this.StatsBox.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatsBox.ForeColor = System.Drawing.SystemColors.InfoText;
            this.StatsBox.Location = new System.Drawing.Point(469, 314);
            this.StatsBox.Margin = new System.Windows.Forms.Padding(4);
            this.StatsBox.Name = "StatsBox";
            this.StatsBox.Size = new System.Drawing.Size(257, 47);
            this.StatsBox.TabIndex = 18;
            this.StatsBox.Visible = false;
            // 
            // levelEditor
            // 
            this.levelEditor.Actions = null;
            this.levelEditor.AllowUserScroll = true;
            this.levelEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelEditor.BackColor = System.Drawing.Color.Black;
            this.levelEditor.BlockSelector = this.blockSelector;
            this.levelEditor.ComboSelector = this.comboSelector;
            this.levelEditor.DimBG = false;
            this.levelEditor.EditMode = Evrelor.Blast.LevelViewEditMode.Blocks;
            this.levelEditor.GridSize = Evrelor.Blast.GridScale.None;
            this.levelEditor.Level = null;
            this.levelEditor.Location = new System.Drawing.Point(2, 27);
            this.levelEditor.Name = "levelEditor";
            this.levelEditor.Rom = null;
            this.levelEditor.ScrollBoundsView = false;
            this.levelEditor.ScrollKeys = System.Windows.Forms.Keys.Control;
            this.levelEditor.ScrollSpeed = 2;
            this.levelEditor.Size = new System.Drawing.Size(465, 333);
            this.levelEditor.StructSelector = this.structSelector;
            this.levelEditor.TabIndex = 4;
            this.levelEditor.Text = "levelView1";
            this.levelEditor.SelectedObjectChanged += new System.EventHandler(this.levelView1_SelectedObjectChanged);
            this.levelEditor.PassageSelected += new System.EventHandler(this.levelView1_PassageSelected);
            this.levelEditor.StartPointSelected += new System.EventHandler(this.levelView1_StartPointSelected);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(749, 362);
            this.Controls.Add(this.InvalidItemPanel);
            this.Controls.Add(this.StatsBox);
            this.Controls.Add(this.SplashImage);
            this.Controls.Add(this.InfoPanel);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.levelEditor);
            this.Controls.Add(this.ConsoleOutput);
            this.Controls.Add(this.MiscPanel);
            this.Controls.Add(this.BlockPanel);
            this.Controls.Add(this.StructPanel);
            this.Controls.Add(this.ComboPanel);
            this.Controls.Add(this.ObjPanel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(702, 338);
            this.Name = "Form1";
            this.Text = "ReMaster 1.0";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.BlockPanel.ResumeLayout(false);
            this.BlockMenu.ResumeLayout(false);
            this.StructPanel.ResumeLayout(false);
            this.StructMenu.ResumeLayout(false);
            this.ComboPanel.ResumeLayout(false);
            this.ComboMenu.ResumeLayout(false);
            this.ObjPanel.ResumeLayout(false);
            this.MiscPanel.ResumeLayout(false);
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplashImage)).EndInit();
            this.InvalidItemPanel.ResumeLayout(false);
            this.InvalidItemPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog romOpener;
        private System.Windows.Forms.ListBox ConsoleOutput;
        private Blast.LevelView levelEditor;
        private System.Windows.Forms.VScrollBar vScrollBar2;
        private Blast.StructSelector structSelector;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnBlocks;
        private System.Windows.Forms.ToolStripButton btnStructs;
        private System.Windows.Forms.ToolStripButton btnCombos;
        private System.Windows.Forms.Panel BlockPanel;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private Blast.BlockSelector blockSelector;
        private System.Windows.Forms.Panel StructPanel;
        private System.Windows.Forms.Panel ComboPanel;
        private Blast.ComboSelector comboSelector;
        private System.Windows.Forms.VScrollBar vScrollBar3;
        private System.Windows.Forms.ToolStripButton btnScroll;
        private System.Windows.Forms.ToolStripButton btnObject;
        private System.Windows.Forms.ToolStripButton btnMisc;
        private System.Windows.Forms.Panel ObjPanel;
        private System.Windows.Forms.Panel MiscPanel;
        private System.Windows.Forms.ListView PassageList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel1;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel2;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel3;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel4;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel5;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel6;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel7;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel8;
        private System.Windows.Forms.ToolStripDropDownButton mnuOverhead;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel9;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel10;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel11;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel12;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel13;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel14;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel15;
        private System.Windows.Forms.ToolStripMenuItem mnuLevel16;
        private System.Windows.Forms.ListBox ObjList;
        private System.Windows.Forms.ImageList ArrawImages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton mnuSpecial;
        private System.Windows.Forms.ToolStripMenuItem mnuStartPoint;
        private System.Windows.Forms.Panel InfoPanel;
        private System.Windows.Forms.Label InfoText;
        private System.Windows.Forms.Label InfoTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button InfoButton;
        private System.Windows.Forms.PictureBox SplashImage;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton btnUndo;
        private System.Windows.Forms.ToolStripSplitButton btnRedo;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem btnAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuScreenGrid;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem btnOpen;
        private System.Windows.Forms.ToolStripMenuItem btnSave;
        private System.Windows.Forms.ContextMenuStrip ComboMenu;
        private System.Windows.Forms.ToolStripMenuItem btnComboEdit;
        private System.Windows.Forms.ToolStripMenuItem btnComboStats;
        private StatsForm StatsBox;
        private System.Windows.Forms.ToolStripMenuItem btnComboSwap;
        private System.Windows.Forms.ContextMenuStrip StructMenu;
        private System.Windows.Forms.ToolStripMenuItem btnStructStats;
        private System.Windows.Forms.ToolStripMenuItem btnStructSwap;
        private System.Windows.Forms.ContextMenuStrip BlockMenu;
        private System.Windows.Forms.ToolStripMenuItem btnBlockStats;
        private System.Windows.Forms.ToolStripMenuItem btnBlockSwap;
        private System.Windows.Forms.ToolStripButton btnSetStartPoint;
        private System.Windows.Forms.ToolStripMenuItem mnuInvalidItems;
        private System.Windows.Forms.Panel InvalidItemPanel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer InvalidItemPanelTimer;
        private System.Windows.Forms.ToolStripMenuItem btnSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem btnBackup;
        private System.Windows.Forms.SaveFileDialog romSaver;
    }
}
