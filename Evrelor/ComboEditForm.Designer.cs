#pragma warning disable 1591

namespace Evrelor
{
	public partial class ComboEditForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboEditForm));
            this.btnBreakable = new System.Windows.Forms.RadioButton();
            this.btnAir = new System.Windows.Forms.RadioButton();
            this.btnSmallDoor = new System.Windows.Forms.RadioButton();
            this.btnDoor = new System.Windows.Forms.RadioButton();
            this.btnWater = new System.Windows.Forms.RadioButton();
            this.btnSolid = new System.Windows.Forms.RadioButton();
            this.btnRoomConnecter = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnPal0 = new System.Windows.Forms.RadioButton();
            this.btnPal3 = new System.Windows.Forms.RadioButton();
            this.btnPal2 = new System.Windows.Forms.RadioButton();
            this.btnPal1 = new System.Windows.Forms.RadioButton();
            this.HexValueEditor = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkLadder = new System.Windows.Forms.CheckBox();
            this.chkDamage = new System.Windows.Forms.CheckBox();
            this.PatternSelector = new Evrelor.PatternTableControl();
            this.ComboDisplay = new iLab.InterpolatedBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PatternSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBreakable
            // 
            this.btnBreakable.AutoSize = true;
            this.btnBreakable.Location = new System.Drawing.Point(12, 71);
            this.btnBreakable.Name = "btnBreakable";
            this.btnBreakable.Size = new System.Drawing.Size(73, 17);
            this.btnBreakable.TabIndex = 3;
            this.btnBreakable.TabStop = true;
            this.btnBreakable.Text = "Breakable";
            this.btnBreakable.UseVisualStyleBackColor = true;
            this.btnBreakable.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnBreakable.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnAir
            // 
            this.btnAir.AutoSize = true;
            this.btnAir.Location = new System.Drawing.Point(12, 2);
            this.btnAir.Name = "btnAir";
            this.btnAir.Size = new System.Drawing.Size(37, 17);
            this.btnAir.TabIndex = 5;
            this.btnAir.TabStop = true;
            this.btnAir.Text = "Air";
            this.btnAir.UseVisualStyleBackColor = true;
            this.btnAir.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnAir.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnSmallDoor
            // 
            this.btnSmallDoor.AutoSize = true;
            this.btnSmallDoor.Location = new System.Drawing.Point(12, 117);
            this.btnSmallDoor.Name = "btnSmallDoor";
            this.btnSmallDoor.Size = new System.Drawing.Size(76, 17);
            this.btnSmallDoor.TabIndex = 6;
            this.btnSmallDoor.TabStop = true;
            this.btnSmallDoor.Tag = "Small Door";
            this.btnSmallDoor.Text = "Small Door";
            this.btnSmallDoor.UseVisualStyleBackColor = true;
            this.btnSmallDoor.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnSmallDoor.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnDoor
            // 
            this.btnDoor.AutoSize = true;
            this.btnDoor.Location = new System.Drawing.Point(12, 94);
            this.btnDoor.Name = "btnDoor";
            this.btnDoor.Size = new System.Drawing.Size(48, 17);
            this.btnDoor.TabIndex = 7;
            this.btnDoor.TabStop = true;
            this.btnDoor.Text = "Door";
            this.btnDoor.UseVisualStyleBackColor = true;
            this.btnDoor.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnDoor.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnWater
            // 
            this.btnWater.AutoSize = true;
            this.btnWater.Location = new System.Drawing.Point(12, 25);
            this.btnWater.Name = "btnWater";
            this.btnWater.Size = new System.Drawing.Size(54, 17);
            this.btnWater.TabIndex = 8;
            this.btnWater.TabStop = true;
            this.btnWater.Text = "Water";
            this.btnWater.UseVisualStyleBackColor = true;
            this.btnWater.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnWater.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnSolid
            // 
            this.btnSolid.AutoSize = true;
            this.btnSolid.Location = new System.Drawing.Point(12, 48);
            this.btnSolid.Name = "btnSolid";
            this.btnSolid.Size = new System.Drawing.Size(48, 17);
            this.btnSolid.TabIndex = 9;
            this.btnSolid.TabStop = true;
            this.btnSolid.Text = "Solid";
            this.btnSolid.UseVisualStyleBackColor = true;
            this.btnSolid.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnSolid.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnRoomConnecter
            // 
            this.btnRoomConnecter.AutoSize = true;
            this.btnRoomConnecter.Location = new System.Drawing.Point(12, 140);
            this.btnRoomConnecter.Name = "btnRoomConnecter";
            this.btnRoomConnecter.Size = new System.Drawing.Size(105, 17);
            this.btnRoomConnecter.TabIndex = 10;
            this.btnRoomConnecter.TabStop = true;
            this.btnRoomConnecter.Text = "Room Connector";
            this.btnRoomConnecter.UseVisualStyleBackColor = true;
            this.btnRoomConnecter.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.btnRoomConnecter.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel1.Controls.Add(this.btnAir);
            this.panel1.Controls.Add(this.btnBreakable);
            this.panel1.Controls.Add(this.btnRoomConnecter);
            this.panel1.Controls.Add(this.btnSmallDoor);
            this.panel1.Controls.Add(this.btnSolid);
            this.panel1.Controls.Add(this.btnDoor);
            this.panel1.Controls.Add(this.btnWater);
            this.panel1.Location = new System.Drawing.Point(274, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 164);
            this.panel1.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panel2.Controls.Add(this.btnPal0);
            this.panel2.Controls.Add(this.btnPal3);
            this.panel2.Controls.Add(this.btnPal2);
            this.panel2.Controls.Add(this.btnPal1);
            this.panel2.Location = new System.Drawing.Point(274, 180);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(120, 93);
            this.panel2.TabIndex = 13;
            // 
            // btnPal0
            // 
            this.btnPal0.AutoSize = true;
            this.btnPal0.Location = new System.Drawing.Point(12, 2);
            this.btnPal0.Name = "btnPal0";
            this.btnPal0.Size = new System.Drawing.Size(67, 17);
            this.btnPal0.TabIndex = 5;
            this.btnPal0.TabStop = true;
            this.btnPal0.Text = "Palette 0";
            this.btnPal0.UseVisualStyleBackColor = true;
            this.btnPal0.Click += new System.EventHandler(this.PaletteButtons_Click);
            this.btnPal0.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnPal3
            // 
            this.btnPal3.AutoSize = true;
            this.btnPal3.Location = new System.Drawing.Point(12, 71);
            this.btnPal3.Name = "btnPal3";
            this.btnPal3.Size = new System.Drawing.Size(67, 17);
            this.btnPal3.TabIndex = 3;
            this.btnPal3.TabStop = true;
            this.btnPal3.Text = "Palette 3";
            this.btnPal3.UseVisualStyleBackColor = true;
            this.btnPal3.Click += new System.EventHandler(this.PaletteButtons_Click);
            this.btnPal3.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnPal2
            // 
            this.btnPal2.AutoSize = true;
            this.btnPal2.Location = new System.Drawing.Point(12, 48);
            this.btnPal2.Name = "btnPal2";
            this.btnPal2.Size = new System.Drawing.Size(67, 17);
            this.btnPal2.TabIndex = 9;
            this.btnPal2.TabStop = true;
            this.btnPal2.Text = "Palette 2";
            this.btnPal2.UseVisualStyleBackColor = true;
            this.btnPal2.Click += new System.EventHandler(this.PaletteButtons_Click);
            this.btnPal2.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // btnPal1
            // 
            this.btnPal1.AutoSize = true;
            this.btnPal1.Location = new System.Drawing.Point(12, 25);
            this.btnPal1.Name = "btnPal1";
            this.btnPal1.Size = new System.Drawing.Size(67, 17);
            this.btnPal1.TabIndex = 8;
            this.btnPal1.TabStop = true;
            this.btnPal1.Text = "Palette 1";
            this.btnPal1.UseVisualStyleBackColor = true;
            this.btnPal1.Click += new System.EventHandler(this.PaletteButtons_Click);
            this.btnPal1.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // HexValueEditor
            // 
            this.HexValueEditor.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HexValueEditor.Location = new System.Drawing.Point(274, 384);
            this.HexValueEditor.Name = "HexValueEditor";
            this.HexValueEditor.Size = new System.Drawing.Size(120, 20);
            this.HexValueEditor.TabIndex = 14;
            this.HexValueEditor.Text = "0F";
            this.HexValueEditor.TextChanged += new System.EventHandler(this.HexValueEditor_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.panel3.Controls.Add(this.chkLadder);
            this.panel3.Controls.Add(this.chkDamage);
            this.panel3.Location = new System.Drawing.Point(274, 279);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(120, 49);
            this.panel3.TabIndex = 14;
            // 
            // chkLadder
            // 
            this.chkLadder.AutoSize = true;
            this.chkLadder.Location = new System.Drawing.Point(12, 3);
            this.chkLadder.Name = "chkLadder";
            this.chkLadder.Size = new System.Drawing.Size(59, 17);
            this.chkLadder.TabIndex = 6;
            this.chkLadder.Text = "Ladder";
            this.chkLadder.UseVisualStyleBackColor = true;
            this.chkLadder.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.chkLadder.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // chkDamage
            // 
            this.chkDamage.AutoSize = true;
            this.chkDamage.Location = new System.Drawing.Point(12, 26);
            this.chkDamage.Name = "chkDamage";
            this.chkDamage.Size = new System.Drawing.Size(66, 17);
            this.chkDamage.TabIndex = 5;
            this.chkDamage.Text = "Damage";
            this.chkDamage.UseVisualStyleBackColor = true;
            this.chkDamage.Click += new System.EventHandler(this.PhysicsControls_Click);
            this.chkDamage.CheckedChanged += new System.EventHandler(this.AllRadiosAndChecks_CheckChanged);
            // 
            // PatternSelector
            // 
            this.PatternSelector.Interpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.PatternSelector.Location = new System.Drawing.Point(12, 148);
            this.PatternSelector.Name = "PatternSelector";
            this.PatternSelector.Patterns = null;
            this.PatternSelector.SelectedPatternIndex = 0;
            this.PatternSelector.Size = new System.Drawing.Size(256, 256);
            this.PatternSelector.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PatternSelector.TabIndex = 15;
            this.PatternSelector.TabStop = false;
            // 
            // ComboDisplay
            // 
            this.ComboDisplay.Image = ((System.Drawing.Image)(resources.GetObject("ComboDisplay.Image")));
            this.ComboDisplay.Interpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ComboDisplay.Location = new System.Drawing.Point(12, 12);
            this.ComboDisplay.Name = "ComboDisplay";
            this.ComboDisplay.Size = new System.Drawing.Size(128, 128);
            this.ComboDisplay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ComboDisplay.TabIndex = 0;
            this.ComboDisplay.TabStop = false;
            this.ComboDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboDisplay_MouseDown);
            // 
            // ComboEditForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(401, 412);
            this.Controls.Add(this.PatternSelector);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.HexValueEditor);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.ComboDisplay);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComboEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Edit Combo";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PatternSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboDisplay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private iLab.InterpolatedBox ComboDisplay;
		private System.Windows.Forms.RadioButton btnBreakable;
		private System.Windows.Forms.RadioButton btnAir;
		private System.Windows.Forms.RadioButton btnSmallDoor;
		private System.Windows.Forms.RadioButton btnDoor;
		private System.Windows.Forms.RadioButton btnWater;
		private System.Windows.Forms.RadioButton btnSolid;
		private System.Windows.Forms.RadioButton btnRoomConnecter;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton btnPal0;
		private System.Windows.Forms.RadioButton btnPal3;
		private System.Windows.Forms.RadioButton btnPal2;
		private System.Windows.Forms.RadioButton btnPal1;
		private System.Windows.Forms.TextBox HexValueEditor;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox chkLadder;
		private System.Windows.Forms.CheckBox chkDamage;
		private PatternTableControl PatternSelector;
	}
}
