/*
 * Scrollable picker that lays items out in square screens of ItemsPerRow by ItemsPerRow cells,
 * stacked vertically in grid column 0. It always shows 256 slots and darkens the slots past
 * ItemCount. The host owns the level, the selection, the scroll bar and the undo queue
 * subscriptions. Each nested view reads its item range, sizes and selection back from the host to
 * build its nametable and to draw grid lines and the selection frame. Clicks on a view turn pixel
 * positions into item indices and call back into the host to select, edit, show stats or swap.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evrelor.Blast
{
    /// <summary>
    /// The self-referencing constraints let nested views reach the concrete host type, and new()
    /// lets CreateNewScreenView build views directly.
    /// </summary>
    public abstract class SelectorBase<TSelector, TViewType> : Nes.ScreenViewport
        where TSelector : SelectorBase<TSelector,TViewType>
        where TViewType : SelectorBase<TSelector,TViewType>.SelectorViewBase, new()
    {
        /// <summary>
        /// Scroll bar units per item row, so one unit is half a row.
        /// </summary>
        public const int ScrollBarValuePerRow = 2;

        public SelectorBase()
        {
            // Row width and cell size come from subclass overrides and are read once here, so each
            // screen is a square grid: for example, 8 per row gives 64 items per screen.
            ItemsPerRow = blocksPerRowValue;
            ItemsPerView = ItemsPerRow * ItemsPerRow;
            ItemPixelSize = blockSizeValue;
            AllowUserScroll = false;
        }

        BlastActionQueue actions;

        public int ItemsPerRow { get; private set; }
        public int ItemsPerView { get; private set; }
        public int ItemPixelSize { get; private set; }
        /// <summary>
        /// Ceiling division: 100 items at 8 per row gives (100 + 7) / 8 = 13 rows.
        /// </summary>
        public int ValidRowCount { get { return (ItemCount + ItemsPerRow - 1) / ItemsPerRow;} }
        /// <summary>
        /// Based on the fixed 256 shown slots rather than ItemCount, so at 8 per row this is always
        /// 32.
        /// </summary>
        public int RowCount { get { return (ShownItemCount + ItemsPerRow - 1) / ItemsPerRow;} }
        public BlastActionQueue Actions { get { return actions; } 
            // Detaches from the previous queue before attaching to the new one, so replacing or
            // clearing the queue leaves no handlers on the old queue.
            set { 
                if (actions != null){
                    actions.ActionDone -= actionDone;
                    actions.ActionUndone -= actionUnDone;
                }
                actions = value;
                if (actions != null) {
                    actions.ActionDone += actionDone;
                    actions.ActionUndone += actionUnDone;
                }
            } }

        private void actionDone(object sender, ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>.ActionArgs e) {
	        OnActionDone(sender, e);	
            OnActionDoneOrUndone(e.Action, false);
        }

        private void actionUnDone(object sender, ActionQueue<BlastActionQueue,BlastActionQueue.BlastAction>.ActionArgs e) {
	        OnActionUndone(sender, e);
            OnActionDoneOrUndone(e.Action, true);
        }

        protected virtual void OnActionUndone(object sender, ActionQueue<BlastActionQueue,BlastActionQueue.BlastAction>.ActionArgs e) { }
        protected virtual void OnActionDone(object sender, ActionQueue<BlastActionQueue,BlastActionQueue.BlastAction>.ActionArgs e) { }

        protected virtual void OnActionDoneOrUndone(BlastActionQueue.BlastAction action, bool undone) { }

        /// <summary>
        /// Indices into the screen bitmap's palette; ApplyEditorColors sets 255 to black, 254 to
        /// white and 253 to red.
        /// </summary>
        public enum EditorColors { GridLines = 0xFF, Selection = 0xFE, InvalidSelection = 0xFD }

        private bool scrollToSelection = true;
        public bool ScrollToSelection { get { return scrollToSelection; } set { scrollToSelection = value; } }

        public event EventHandler EditItem;
        public event EventHandler ShowItemStats;

        public abstract int ItemCount { get; }
        public int ShownItemCount { get { return 256; } }

        public override Nes.ScreenView CreateNewScreenView()
        {
            TViewType view = new TViewType();
            view.Level = Level;
            return view;
        }

        public override bool ShouldLoadScreen(CellIndex cellLocation)
        {
            // Only column 0 holds screens. With 64 items per view, rows 0 through 3 load, because
            // 256 / 64 = 4.
            if (cellLocation.X == 0 && cellLocation.Y >= 0)
            {
                int maxScreenIndex = (int)Math.Ceiling((float)ShownItemCount / (float)ItemsPerView);
                return cellLocation.Y < maxScreenIndex;
            }
            return false;
        }

        Level level;
        [System.ComponentModel.Browsable(false)]
        public Level Level { 
            get { return level; } 
            set { 
                level = value;
                DoLevelSet(value);
            }
        }

        /// <summary>
        /// WinForms designer convention that keeps Level out of serialized designer code.
        /// </summary>
        private bool ShouldSerializeLevel()
        {
            return false;
        }

        /// <summary>
        /// Pushes the level to the loaded views before the redraw so that they render with the new
        /// data, then resizes the scroll bar to the new row count.
        /// </summary>
        private void DoLevelSet(Level value) {
            //transfer the new level to the views
            foreach (var view in Screens.AllLoadedViews) {
		        SelectorViewBase viewBase = view as SelectorViewBase;
		        {
                    if (viewBase != null) {viewBase.Level = level;}
		        }
            }

            if (level != null) { Rom = level.Rom; }
            
            LoadLevel(value);
            ReevaluateEmptyScreens();
            RedrawAll();

            if (scrollBar != null)
                InitializeScrollBar();
        }

        ScrollBar scrollBar;
        public ScrollBar ScrollBar { get { return scrollBar; } }
        public void SetScrollbar(ScrollBar scrollBar)
        {
            if (this.scrollBar != null)
                this.scrollBar.ValueChanged -= Scroll_ValueChanged;

            // The handler is removed from the old bar first so that only the current bar drives
            // the viewport.
            this.scrollBar = scrollBar;
            InitializeScrollBar();
            scrollBar.ValueChanged += Scroll_ValueChanged;

            OnScrollbarSet(scrollBar);
        }

        protected void InitializeScrollBar()
        {
            // Visible rows: a height of 512 with 32-pixel items gives 16, a LargeChange of 16 and
            // a SmallChange of max(1, 3) = 3.
            int rows = Height / ItemPixelSize;
            if (scrollBar != null)
            {
                scrollBar.LargeChange = rows;
                scrollBar.SmallChange = Math.Max(rows / 10, 3);
                if (Level != null)
                    scrollBar.Maximum = RowCount * ScrollBarValuePerRow;
            }
        }

		private void Scroll_ValueChanged(object sender, EventArgs e)
        {
            // Converts half-row units to pixels: a value of 5 with 32-pixel items gives y = 80,
            // which is 2.5 rows down.
            SetViewportLocation(new Point(0, scrollBar.Value * ItemPixelSize / ScrollBarValuePerRow));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            InitializeScrollBar();
        }

        protected virtual void OnScrollbarSet(ScrollBar scrollBar) { }

        protected abstract int blocksPerRowValue { get; }
        protected abstract int blockSizeValue { get; }

        protected virtual void LoadLevel(Level level) { }

        public event EventHandler SelectionChanged;
        protected virtual void OnSelectionChanged()
        {
            SelectionChanged.Raise(this);
        }

        public event EventHandler BlockSelected;
        protected virtual void OnBlockSelected()
        {
            BlockSelected.Raise(this);
        }

        int selectedItemIndex = 0;

        internal void RedrawItem(int itemIndex)
        {
            // Divides by items per view, so this is the screen index: item 70 with 64 per view
            // redraws screen 1.
            int row = itemIndex / ItemsPerView;
            Redraw(new CellIndex(0, row));
        }

        public int SelectedItemIndex
        {
            get { return selectedItemIndex; }
            set
            {
                // The old view is captured before the index changes, so that a selection moving
                // between screens redraws both the screen it left and the one it entered.
                Nes.ScreenView oldView = Screens.GetViewAt(EditorContainingSelection_Location);
                selectedItemIndex = value;
                Nes.ScreenView newView = Screens.GetViewAt(EditorContainingSelection_Location);
                if (newView != null) { newView.Redraw(); }
                if (oldView != newView && oldView != null) { oldView.Redraw(); }
                if (scrollToSelection) { ScrollSelectionIntoView(); }
                OnSelectionChanged();
            }
        }

        public void ScrollSelectionIntoView()
        {
            if (scrollBar == null) { return; }

            //scroll into view if necessary
            int viewUpper = WorldViewport.Y / ItemPixelSize;
            // viewLower is exclusive; a selection on that row is already out of view.
            int viewLower = viewUpper + WorldViewport.Height / ItemPixelSize;
            if (SelectionY < viewUpper)
            {
                // Selection above the view: scrolls so that its row becomes the top row.
                scrollBar.Value = SelectionY * ScrollBarValuePerRow;
            }
            else if (SelectionY >= viewLower)
            {
                int rows = Height / ItemPixelSize;
                // Places the selection one row above the bottom: with 16 rows and SelectionY 40
                // the top becomes row 26, so rows 26 to 41 show and the selection sits at offset
                // 14. Clamped at 0 for early rows.
                scrollBar.Value = Math.Max((SelectionY - rows + 2) * ScrollBarValuePerRow, 0);
            }
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicking takes keyboard focus for this control.
            Focus();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (scrollBar != null)
            {
                // A wheel delta of 120 moves 2 units, which is one row; a positive delta scrolls
                // up. The result is clamped to the range from Minimum to Maximum - 1.
                int newValue = scrollBar.Value - (e.Delta / 60);
                newValue = Math.Min(scrollBar.Maximum - 1, newValue);
                newValue = Math.Max(scrollBar.Minimum, newValue);
                scrollBar.Value = newValue;
            }
        }

        internal CellIndex EditorContainingSelection_Location
        {
            // Screen holding the selection: index 130 with 64 per view is screen 2.
            get { return new CellIndex(0, selectedItemIndex / ItemsPerView); }
        }

        public BlockSelectorScreen GetEditorContainingSelection()
        {
            // Null when that screen is not loaded or is not a BlockSelectorScreen.
            return Screens.GetViewAt(EditorContainingSelection_Location) as BlockSelectorScreen;
        }

        internal int SelectionX { get { return SelectedItemIndex % ItemsPerRow; } }
        /// <summary>
        /// SelectionY is a row across all screens, not a row within one screen.
        /// </summary>
        internal int SelectionY { get { return SelectedItemIndex / ItemsPerRow; } }

        /// <summary>
        /// Set by views on right-click or modifier-click; EditItem and ShowItemStats handlers read
        /// the target item from here.
        /// </summary>
        public int RightClickedIndex { get; private set; }
        public void EditRightClickedItem() {
	        EditItem.Raise(this);
        }

        public void ShowStatsForRightClickedItem() {
	        ShowItemStats.Raise(this);
        }
        
        abstract public void SwapWithSelectedItem(int index);

        public class SelectorViewBase : BlastScreenBase
        {
            /// <summary>
            /// 0b01000000 is 64, the same palette offset to which ApplyDarkPalettes writes the
            /// darkened background palette.
            /// </summary>
            protected const byte UndefinedData_ColorIndexFlag = 0b01000000;
            /// <summary>
            /// OR'd into the palette index of slots past ItemCount in OnConstructNametable.
            /// </summary>
            protected const byte UndefinedData_PaletteIndexFlag = (1 << 4);
            protected new TSelector Host {
                // Null when the host is not a TSelector.
                get { return base.Host as TSelector; }
            }

            
            
            /// <summary>
            /// First item on this screen: screen 2 with 64 per view starts at 128, and with no host
            /// it starts at 0.
            /// </summary>
            public int FirstItemIndex { 
                get {
                    if (Host == null) { return 0; }
                    int gridRow = GridLocation.Y;
                    return gridRow * Host.ItemsPerView;
                }
            }           
            
            protected override void OnLevelLoaded()
            {
                base.OnLevelLoaded();

                if (Level != null)
                {
                    Patterns = Level.BgPatterns.PatternImage;
                }
            }

            protected override void OnLoadBgPalette(ReturnEventArgs<Nes.CompositePalette> result) {
                // Does not call the base handler, and supplies nothing until both the ROM and the
                // level are present.
                if (DataLoaded) {
                    result.ReturnValue = Level.BgPalette;
                }
            }

            protected override void OnLoadSpritePalette(ReturnEventArgs<Nes.CompositePalette> result) {
                if (DataLoaded) {
                    result.ReturnValue = Rom.SpritePalette;
                }
            }

            protected override void OnMouseDown(MouseEventArgs e, int screenX, int screenY)
            {
                base.OnMouseDown(e, screenX, screenY);
                int selectionX = screenX / Host.ItemPixelSize;
                int selectionY = screenY / Host.ItemPixelSize;
                // Pixel (100, 40) with 32-pixel items and 8 per row, on screen 1 with 64 per view,
                // gives 64 + 3 + 1 * 8 = 75.
                int itemIndex = FirstItemIndex + selectionX + selectionY * Host.ItemsPerRow;

                //left click - selection
                if (e.Button == MouseButtons.Left)
                {
                    if (Control.ModifierKeys == Keys.None)
                    {
                        Host.SelectedItemIndex = itemIndex;
                    }
                    //shift-control-click - edit
                    else if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control)) {
                        Host.RightClickedIndex = itemIndex;
						Host.EditRightClickedItem();
                    }
                    //alt-click - view statistics
                    else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                    {
                        Host.RightClickedIndex = itemIndex;
                        Host.ShowStatsForRightClickedItem();
                    }
                    //control - click - swap
                    else if ((Control.ModifierKeys & Keys.Control) == Keys.Control) {
                        Host.SwapWithSelectedItem(itemIndex);
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // A right-click only records the index; it does not change the selection.
                    Host.RightClickedIndex = itemIndex;
                }
            }

            protected override void OnAfterRender()
            {
                base.OnAfterRender();
                // Runs after the base render, so the editor colors and the dark palettes overwrite
                // entries that rendering set.
                ApplyEditorColors();
                ApplyDarkPalettes();
            }

            protected override void OnConstructNametable()
            {
                base.OnConstructNametable();
                // Returns before clearing, so without data the nametable keeps its previous
                // contents.
                if (!DataLoaded) { return; }

                int first = FirstItemIndex;

                int blocksPerRow = Host.ItemsPerRow;
                int blocksPerView = Host.ItemsPerView;
                

                NameTable.Clear();

                for (int i = 0; i < blocksPerView; i++)
                {
                    int blockIndex = first + i;

                    // Slots from ItemCount up to 255 are still drawn, but with the undefined-data
                    // palette flag.
                    bool invalidIndex = blockIndex >= Host.ItemCount;
					int palFlags = invalidIndex ? UndefinedData_PaletteIndexFlag : 0;
					
					
					int xIndex = i % blocksPerRow;
					int yIndex = i / blocksPerRow;

					DrawItem(i, blockIndex, xIndex, yIndex, palFlags);
                }
            }


            /// <summary>
            /// Empty by default; subclasses draw item itemIndex at cell (itemX, itemY) of this
            /// screen.
            /// </summary>
            protected virtual void DrawItem(int viewIndex, int itemIndex, int itemX, int itemY, int palFlags)
            {
                
            }

            /// <summary>
            /// Sets the editor colors in the last three entries of the image's color palette
            /// </summary>
            private void ApplyEditorColors()
            {
                System.Drawing.Imaging.ColorPalette p = GetScreenImage().Palette;
                p.Entries[255] = Color.Black;
                p.Entries[254] = Color.White;
                p.Entries[253] = Color.Red;
                // The Palette getter returns a copy, so the edits take effect only when the
                // palette is assigned back.
                GetScreenImage().Palette = p;
            }

            private void ApplyDarkPalettes()
            {
                if (this.Level != null)
                {
                    Nes.CompositePalette bg = Level.BgPalette;
                    // Writes quarter-brightness copies of the background palette from entry 64 and
                    // of the sprite palette from entry 80.
                    bg.ApplyToBitmap(Renderer.OutputBitmap, 64, DarkenColor);
                    Rom.SpritePalette.ApplyToBitmap(Renderer.OutputBitmap, 80, DarkenColor);
                }
            }


            protected override void CustomRender(Nes.Blitter b)
            {
                base.CustomRender(b);

                int selectX = Host.SelectionX, selectY = Host.SelectionY;
                // ItemsPerRow also serves as the number of rows per screen, because screens are
                // square; selection row 20 at 8 per row lies on screen 2, at local row 4.
                bool inThisScreen = selectY / Host.ItemsPerRow == GridLocation.Y;
                selectY = (selectY % Host.ItemsPerRow);
                int blockSize = Host.ItemPixelSize;
                int rowWidth = Host.ItemsPerRow;
                for (int x = 0; x < rowWidth; x++)
                    for (int y = 0; y < rowWidth; y++)
                    {
                        if (inThisScreen && selectX == x && selectY == y)
                        {
                            //invalid selection? render it red!
                            int index = FirstItemIndex + y * Host.ItemsPerRow + x;
                            bool isValid = index < Host.ItemCount;
                            byte colorIndex = (byte)(isValid ? EditorColors.Selection : EditorColors.InvalidSelection);

                            // The selection gets a full frame, white when the index is valid and
                            // red when it is past ItemCount; all other cells get DrawRectHalf in
                            // the grid color.
                            b.DrawRect(new Rectangle(x * blockSize, y * blockSize, blockSize, blockSize), colorIndex);
                        }
                        else
                        {
                            b.DrawRectHalf(new Rectangle(x * blockSize, y * blockSize, blockSize, blockSize), (byte)EditorColors.GridLines);
                        }
                    }
            }

            protected Color DarkenColor(Color c)
            {
                // Each channel is divided by 4 and alpha is opaque: (200, 100, 40) becomes (50,
                // 25, 10).
                return Color.FromArgb(c.R / 4, c.G / 4, c.B / 4);
            }
        }
    }
}
