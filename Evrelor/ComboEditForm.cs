/*
 * Edits one combo of a Level: four tile indices drawn as a 2x2 block, plus an attribute byte that
 * holds a palette index and physics flags. ShowCombo must run first, because it sets the level and
 * combo index that the other methods read. User edits change currentComboState and are sent
 * through CommitCombo as an EditComboAction on the shared Program.Actions queue. The form
 * refreshes only when that queue reports an EditComboAction done or undone: it reloads the combo
 * from the level and calls UpdateUI. UpdateUI compares currentComboState with shownComboState and
 * repaints only the parts that differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrelor.Blast;
using Evrelor.Blast.Actions;

namespace Evrelor
{
	public partial class ComboEditForm : Form
	{
		private const int colorMask = 0x3;

		/// <summary>
		/// Palette radio buttons, ordered so that array position equals palette index; filled by
		/// CreateControlArrays after InitializeComponent has created the buttons.
		/// </summary>
		private RadioButton[] palButtons;
		/// <summary>
		/// When true, UpdateUI refreshes every part of the display rather than only the parts where
		/// shownComboState differs; ShowCombo sets it for a newly shown combo.
		/// </summary>
		private bool noComboStateShown = true;
		/// <summary>
		/// A 16x16 composite of the combo's four 8x8 tiles, drawn through gComboImage and stretched
		/// by ComboDisplay.
		/// </summary>
		private Bitmap comboImage;
		private Graphics gComboImage;
		private Level _level;
		private int comboIndex = -1;
		/// <summary>
		/// currentComboState is the combo as loaded from the level or about to be committed to it;
		/// shownComboState is what UpdateUI last put on screen.
		/// </summary>
		private ComboDef currentComboState,
						 shownComboState;

		public ComboEditForm()
		{
			this.InitializeComponent();

			this.comboImage = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			this.gComboImage = Graphics.FromImage(this.comboImage);

			var actQueue = Program.Actions;
			// Program.Actions is shared, so these subscriptions are removed again in OnClosing.
			actQueue.ActionDone += this.OnActionDone;
			actQueue.ActionUndone += this.OnActionUndone;

			this.CreateControlArrays();
		}
		private void CreateControlArrays()
		{
			this.palButtons = new RadioButton[] { this.btnPal0, this.btnPal1, this.btnPal2, this.btnPal3, };
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			var actQueue = Program.Actions;
			// Unsubscribing keeps the shared queue from calling into a closed form whose bitmap
			// and graphics have been disposed.
			actQueue.ActionDone -= this.OnActionDone;
			actQueue.ActionUndone -= this.OnActionUndone;
		}
		public Level Level
		{
			get { return this._level; }
			// Only a changed level refreshes the pattern selector; the combo is not reloaded, so
			// comboIndex and currentComboState keep their previous values.
			set
			{
				if (this._level != value)
				{
					this._level = value;
					this.UpdatePatternSelector();
				}
			}
		}

		/// <summary>
		/// Throws for a null level or an index outside 0..Count-1; for example, with 64 combos,
		/// index 64 throws. The combo is loaded before UpdateUI so the display reflects the level,
		/// and a full refresh is forced because shownComboState may describe a different combo.
		/// </summary>
		public void ShowCombo(Level level, int comboIndex)
		{
			if (level == null)
				throw new ArgumentNullException("level");
			if (comboIndex >= level.ComboDefs.Count || comboIndex < 0)
				throw new ArgumentException("Invalid comboIndex.");

			this.comboIndex = comboIndex;
			this._level = level;

			this.LoadCombo();
			this.UpdateSmallDoorButton();
			this.noComboStateShown = true;
			this.UpdateUI();

			this.Show();
		}
		#region Syncronize UI/Blast Scene model

		/// <summary>
		/// True while an action event is reloading the UI, so that HexValueEditor_TextChanged
		/// ignores text written by the refresh instead of committing it as a new edit.
		/// </summary>
		private bool HandlingAction { get; set; }

		/// <summary>
		/// Reloads from the level instead of keeping currentComboState, so the form shows what the
		/// action actually wrote; OnActionUndone handles an undo the same way.
		/// </summary>
		private void OnActionDone(object sender, ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>.ActionArgs e)
		{
			if (e.Action is EditComboAction)
			{
				this.HandlingAction = true;
				this.LoadCombo();
				this.UpdateUI();
				this.HandlingAction = false;
			}
		}
		private void OnActionUndone(object sender, ActionQueue<BlastActionQueue, BlastActionQueue.BlastAction>.ActionArgs e)
		{
			if (e.Action is EditComboAction)
			{
				this.HandlingAction = true;
				this.LoadCombo();
				this.UpdateUI();
				this.HandlingAction = false;
			}
		}

		private void RedrawPatternsAndCombo()
		{
			this.UpdatePatternSelector();
			this.RedrawCombo();
		}

		private void UpdateUI()
		{

			// If any of the four tile indices differs, the composite image is stale.
			bool comboTilesNeedUpdate = this.shownComboState.tile1 != this.currentComboState.tile1
											|| this.shownComboState.tile2 != this.currentComboState.tile2
											|| this.shownComboState.tile3 != this.currentComboState.tile3
											|| this.shownComboState.tile4 != this.currentComboState.tile4;

			bool palIndexNeedsUpdate = this.shownComboState.attributes.PaletteIndex != this.currentComboState.attributes.PaletteIndex;
			bool physicsNeedsUpdate = this.shownComboState.attributes.PhysicsFlags != this.currentComboState.attributes.PhysicsFlags;

			// The pattern selector is updated before RedrawCombo because RedrawCombo copies tiles
			// out of PatternSelector.RenderedPatterns, which must already use the combo's palette.
			if (palIndexNeedsUpdate || this.noComboStateShown)
				this.UpdatePatternSelector();
			if (comboTilesNeedUpdate || this.noComboStateShown)
				this.RedrawCombo();
			// Setting radio and checkbox state here raises CheckedChanged, which only recolours
			// labels, but not Click, so the refresh commits nothing.
			if (palIndexNeedsUpdate || this.noComboStateShown)
				this.UiPaletteSelection = this.currentComboState.attributes.PaletteIndex;
			if (physicsNeedsUpdate || this.noComboStateShown)
				this.UiPhysicsFlags = this.currentComboState.attributes.PhysicsFlags;

			this.UpdateHexEditorText();

			// Recording the displayed state lets the next call skip the parts that did not change.
			this.shownComboState = this.currentComboState;
		}

		/// <summary>
		/// Leaves the text alone while the focused box holds something not yet parseable, or when
		/// the text already parses to the attribute byte (for example "F" and "0f" both give 15).
		/// Otherwise it rewrites the text as two lowercase hex digits.
		/// </summary>
		private void UpdateHexEditorText()
		{
			int valueInHexBox = 0;
			bool hexBoxClean = false;
			this.GetEnteredAttributeValue(out valueInHexBox, out hexBoxClean);

			bool hexBoxMatchesData = hexBoxClean && valueInHexBox == (byte)this.currentComboState.attributes;
			bool updateHexBox = false;

			if (!hexBoxClean && this.HexValueEditor.Focused)
				updateHexBox = false;
			else if (hexBoxMatchesData)
				updateHexBox = false;
			else
				updateHexBox = true;

			if (updateHexBox)
				this.HexValueEditor.Text = this.GetCurrentComboAttributeHexString();
		}
		#region Image Editing stuff.
		/// <summary>
		/// Copies tile1..tile4 from the rendered pattern sheet into the top-left, top-right,
		/// bottom-left and bottom-right 8x8 quarters of comboImage.
		/// </summary>
		private void RedrawCombo()
		{
			Rectangle source = this.GetTileSourceRect(this.currentComboState.tile1);
			Rectangle dest = new Rectangle(0x0, 0x0, 0x8, 0x8);
			this.gComboImage.DrawImage(this.PatternSelector.RenderedPatterns, dest, source, GraphicsUnit.Pixel);

			source = this.GetTileSourceRect(this.currentComboState.tile2);
			dest = new Rectangle(0x8, 0x0, 0x8, 0x8);
			this.gComboImage.DrawImage(this.PatternSelector.RenderedPatterns, dest, source, GraphicsUnit.Pixel);

			source = this.GetTileSourceRect(this.currentComboState.tile3);
			dest = new Rectangle(0x0, 0x8, 0x8, 0x8);
			this.gComboImage.DrawImage(this.PatternSelector.RenderedPatterns, dest, source, GraphicsUnit.Pixel);

			source = this.GetTileSourceRect(this.currentComboState.tile4);
			dest = new Rectangle(0x8, 0x8, 0x8, 0x8);
			this.gComboImage.DrawImage(this.PatternSelector.RenderedPatterns, dest, source, GraphicsUnit.Pixel);
			// Update combo display.
			this.ComboDisplay.Image = this.comboImage;
		}
		/// <summary>
		/// Maps a tile index into a sheet 16 tiles wide of 8x8 cells; index 37 gives column 5, row
		/// 2, so the rectangle starts at (40, 16).
		/// </summary>
		private Rectangle GetTileSourceRect(int index)
		{
			int x = index % 16;
			int y = index / 16;
			return new Rectangle(x * 8, y * 8, 8, 8);
		}
		/// <summary>
		/// Shows the level's background patterns in the palette chosen by the current combo's
		/// PaletteIndex; BeginUpdate and EndUpdate bracket both assignments.
		/// </summary>
		private void UpdatePatternSelector()
		{
			// Update selector display.
			this.PatternSelector.BeginUpdate();
			this.PatternSelector.Patterns = this._level.BgPatterns.PatternImage;
			this.PatternSelector.Palette = this._level.BgPalette.GetPalette(this.currentComboState.attributes.PaletteIndex);
			this.PatternSelector.EndUpdate();
		}
		private void LoadCombo()
		{
			this.currentComboState = this._level.ComboDefs[this.comboIndex];
		}
		/// <summary>
		/// The display is not touched here; OnActionDone and OnActionUndone refresh it when an
		/// EditComboAction is reported.
		/// </summary>
		private void CommitCombo()
		{
			EditComboAction action = new EditComboAction(this._level, this.comboIndex, this.currentComboState);
			Program.Actions.Do(action);
		}
		#endregion
		#endregion

		#region Control event handlers
		/// <summary>
		/// Reads the newly checked button's index through UiPaletteSelection and commits it as the
		/// attribute's PaletteIndex.
		/// </summary>
		private void PaletteButtons_Click(object sender, EventArgs e)
		{
			ComboAttributes attr = this.currentComboState.attributes;
			attr.PaletteIndex = this.UiPaletteSelection;
			this.currentComboState.attributes = attr;
			this.CommitCombo();
		}
		/// <summary>
		/// The getter returns the index of the first checked palette button, or -1 when none is
		/// checked.
		/// </summary>
		public int UiPaletteSelection
		{
			get
			{
				for (int b = 0; b < this.palButtons.Length; b++)
				{
					if (this.palButtons[b].Checked)
						return b;
				}
				return -1;
			}
			set
			{
				// A negative value such as -1 clears the selection: checking button 0 unchecks the
				// rest of its group, and unchecking it then leaves none checked.
				if (value < 0 || value > this.palButtons.Length)
				{
					this.palButtons[0].Checked = true;
					this.palButtons[0].Checked = false;
				}
				else
				{
					this.palButtons[value].Checked = true;
				}
			}
		}
		/// <summary>
		/// The getter builds flags from the first checked physics radio in the order below, then
		/// ORs in the ladder and damage bits; with no radio checked, only those bits remain.
		/// Breakable is encoded as Solid|Water and Room Connector as Door|Solid.
		/// </summary>
		private ComboAttributes.ComboAttributeFlags UiPhysicsFlags
		{
			get
			{
				ComboAttributes.ComboAttributeFlags attributeByte = 0;
				if (this.btnAir.Checked)
					attributeByte = ComboAttributes.ComboAttributeFlags.none;
				else if (this.btnBreakable.Checked)
					attributeByte = ComboAttributes.ComboAttributeFlags.Solid | ComboAttributes.ComboAttributeFlags.Water;
				else if (this.btnDoor.Checked)
					attributeByte = ComboAttributes.ComboAttributeFlags.Door;
				else if (this.btnRoomConnecter.Checked)
					attributeByte = ComboAttributes.ComboAttributeFlags.Door | ComboAttributes.ComboAttributeFlags.Solid;
				else if (this.btnSmallDoor.Checked)
				{
					// On a set, non-tank level, the small-door button maps to DoorIsForGuy alone;
					// on a tank level, or with no level set, it also sets Door.
					if (this.Level != null && !this.Level.IsTankLevel)
						attributeByte = ComboAttributes.ComboAttributeFlags.DoorIsForGuy;
					else
						attributeByte = ComboAttributes.ComboAttributeFlags.DoorIsForGuy | ComboAttributes.ComboAttributeFlags.Door;
				}
				else if (this.btnSolid.Checked)
					attributeByte = ComboAttributes.ComboAttributeFlags.Solid;
				else if (this.btnWater.Checked)
					attributeByte = ComboAttributes.ComboAttributeFlags.Water;

				if (this.chkLadder.Checked)
					attributeByte |= ComboAttributes.ComboAttributeFlags.LadderBit;
				if (this.chkDamage.Checked)
					attributeByte |= ComboAttributes.ComboAttributeFlags.DamageBit;

				return attributeByte;
			}
			set
			{
				ComboAttributes attr = (ComboAttributes)(byte)value;
				// The guyHidden bit is masked off, so types that differ only by that bit select
				// the same button.
				ComboAttributes.ComboType mask = (ComboAttributes.ComboType)0xFF ^ ComboAttributes.ComboType.guyHidden;
				ComboAttributes.ComboType physType = (ComboAttributes.ComboType)(byte)attr.PhysicsType & mask;

				switch (physType)
				{
					case ComboAttributes.ComboType.Normal:
						this.btnAir.Checked = true;
						break;
					case ComboAttributes.ComboType.Solid:
						this.btnSolid.Checked = true;
						break;
					case ComboAttributes.ComboType.Water:
						this.btnWater.Checked = true;
						break;
					case ComboAttributes.ComboType.Passage:
						this.btnRoomConnecter.Checked = true;
						break;
					case ComboAttributes.ComboType.Breakable:
						this.btnBreakable.Checked = true;
						break;
					case ComboAttributes.ComboType.Door:
						this.btnDoor.Checked = true;
						break;
					case ComboAttributes.ComboType.DoorForGuy:
						this.btnSmallDoor.Checked = true;
						break;
					case ComboAttributes.ComboType.GuyFlag:
						// GuyFlag selects the small-door button only on a set, non-tank level;
						// otherwise the radio selection is left as it was.
						if (this.Level != null && !this.Level.IsTankLevel)
							this.btnSmallDoor.Checked = true;
						break;
					default:
						// An unknown type clears the physics radios: checking Air unchecks the
						// others in its panel, and unchecking Air then leaves none checked.
						this.btnAir.Checked = true;
						this.btnAir.Checked = false;
						break;
				}

				// The damage and ladder checkboxes are set whichever case matched.
				this.chkDamage.Checked = attr.DamageFlag;
				this.chkLadder.Checked = attr.LadderFlag;
			}
		}
		private void PhysicsControls_Click(object sender, EventArgs e)
		{
			this.UpdateComboPhysicsFromUI();
		}
		/// <summary>
		/// Replaces only PhysicsFlags, keeping the palette index already in the attributes, then
		/// commits.
		/// </summary>
		private void UpdateComboPhysicsFromUI()
		{
			ComboAttributes attr = this.currentComboState.attributes;
			attr.PhysicsFlags = this.UiPhysicsFlags;

			this.currentComboState.attributes = attr;
			this.CommitCombo();
		}
		private void UpdateHexDisplay()
		{
			this.HexValueEditor.Text = this.GetCurrentComboAttributeHexString();
		}
		private string GetCurrentComboAttributeHexString()
		{
			return ((byte)this.currentComboState.attributes).ToString("x2");
		}
		/// <summary>
		/// Highlights checked controls in yellow and unchecked ones in white; a change to the
		/// damage checkbox also relabels the small-door button.
		/// </summary>
		private void AllRadiosAndChecks_CheckChanged(object sender, EventArgs e)
		{
			CheckBox c = sender as CheckBox;
			RadioButton r = sender as RadioButton;

			if (c != null)
				if (c.Checked)
					c.ForeColor = Color.Yellow;
				else
					c.ForeColor = Color.White;
			if (r != null)
				if (r.Checked)
					r.ForeColor = Color.Yellow;
				else
					r.ForeColor = Color.White;

			if (sender == this.chkDamage)
			{
				this.UpdateSmallDoorButton();
			}
		}

		/// <summary>
		/// Damage takes priority: with it checked, the button reads Insta-kill on any level.
		/// Otherwise it reads Small Door on tank levels and Foreground elsewhere, including when no
		/// level is set.
		/// </summary>
		private void UpdateSmallDoorButton()
		{
			if (this.chkDamage.Checked)
				this.btnSmallDoor.Text = "Insta-kill";
			else if (this.Level != null && this.Level.IsTankLevel)
				this.btnSmallDoor.Text = "Small Door";
			else
				this.btnSmallDoor.Text = "Foreground";
		}
		/// <summary>
		/// Skips text written during action-driven refreshes and text already equal to the
		/// formatted attribute byte, so only user edits commit.
		/// </summary>
		private void HexValueEditor_TextChanged(object sender, EventArgs e)
		{
			if (this.HandlingAction)
				return;

			bool textValueMatches = this.HexValueEditor.Text == this.GetCurrentComboAttributeHexString();

			if (!textValueMatches)
			{
				int valueInHexBox;
				bool isValidNumber;
				this.GetEnteredAttributeValue(out valueInHexBox, out isValidNumber);
				// HexNumber parsing accepts up to eight hex digits and can yield negatives:
				// "FFFFFFFF" gives -1 and "100" gives 256, and both are rejected, while "1A"
				// commits 26. Invalid text leaves the combo unchanged.
				isValidNumber = isValidNumber && (valueInHexBox >= 0 && valueInHexBox < 256);

				if (isValidNumber)
				{
					// The whole byte is replaced, so palette and physics change together.
					this.currentComboState.attributes = (ComboAttributes)(byte)valueInHexBox;
					this.CommitCombo();
				}
			}
		}

		/// <summary>
		/// HexNumber allows surrounding white space but no "0x" prefix, so text with a prefix fails
		/// to parse.
		/// </summary>
		private void GetEnteredAttributeValue(out int value, out bool isValidNumber)
		{
			isValidNumber = int.TryParse(this.HexValueEditor.Text, System.Globalization.NumberStyles.HexNumber, null, out value);
		}
		#endregion

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// The Graphics is released before the bitmap it draws onto.
			this.gComboImage.Dispose();
			this.comboImage.Dispose();
		}

		private void ComboDisplay_MouseDown(object sender, MouseEventArgs e)
		{
			// Check for areas outside metatile display region.
			if (e.Button == MouseButtons.Left)
			{
				// ComboDisplay is 128x128 and stretches the 16x16 image, so each tile quarter is
				// 64 pixels and i = column + row*2. A click at (100, 30) gives 1 + 0 = 1, the
				// top-right tile2; (10, 90) gives 0 + 2 = 2, tile3.
				int i = (e.X / 64) + (e.Y / 64 * 2);
				if (i >= 0 && i < 4)
				{
					// A left click stamps the selected pattern into the clicked quarter and
					// commits.
					ComboDef tmpCom = this.currentComboState;
					switch (i)
					{
						case 0:
							tmpCom.tile1 = (byte)this.PatternSelector.SelectedPatternIndex;
							break;
						case 1:
							tmpCom.tile2 = (byte)this.PatternSelector.SelectedPatternIndex;
							break;
						case 2:
							tmpCom.tile3 = (byte)this.PatternSelector.SelectedPatternIndex;
							break;
						case 3:
							tmpCom.tile4 = (byte)this.PatternSelector.SelectedPatternIndex;
							break;
					}
					this.currentComboState = tmpCom;
					this.CommitCombo();
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// A right click does the reverse: it selects in PatternSelector the pattern
				// already used by the clicked quarter, without committing anything.
				int i = (e.X / 64) + (e.Y / 64 * 2);
				if (i >= 0 && i < 4)
				{
					switch (i)
					{
						case 0:
							this.PatternSelector.SelectedPatternIndex = this.currentComboState.tile1;
							break;
						case 1:
							this.PatternSelector.SelectedPatternIndex = this.currentComboState.tile2;
							break;
						case 2:
							this.PatternSelector.SelectedPatternIndex = this.currentComboState.tile3;
							break;
						case 3:
							this.PatternSelector.SelectedPatternIndex = this.currentComboState.tile4;
							break;
					}
				}
			}
		}
	}
}
