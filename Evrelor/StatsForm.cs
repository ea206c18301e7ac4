/*
 * Reports how often one block, structure or combo index is used, by running a ScreenExaminer over
 * every screen cell of the level. The three Show methods differ only in mode, label, defined-item
 * count and counting function. StatsMode is recorded even when the text is cleared or reports an
 * undefined item.
 */
using System;
using System.Windows.Forms;
using Evrelor.Blast;

namespace Evrelor
{
    /// <summary>
    /// Tells which block, structure or combo is selected and how often the level uses it, and on
    /// how many of its 64 screens.
    /// </summary>
    public class StatsForm : UserControl
    {
        Label statsText = new Label();

        public StatsForm()
        {
            statsText.Dock = DockStyle.Fill;
            Controls.Add(statsText);
        }

        public StatsBoxMode StatsMode { get; private set; }

        public void ShowBlock(Level level, int index)
        {
            ShowStats(StatsBoxMode.Block, "Block", level, index, level == null ? 0 : level.BlockDefs.Count, (e, i) => e.CountBlocks(i));
        }

        public void ShowStructure(Level level, int index)
        {
            ShowStats(StatsBoxMode.Structure, "Structure", level, index, level == null ? 0 : level.StructDefs.Count, (e, i) => e.CountStructs(i));
        }

        public void ShowCombo(Level level, int index)
        {
            ShowStats(StatsBoxMode.Combo, "Combo", level, index, level == null ? 0 : level.ComboDefs.Count, (e, i) => e.CountCombos(i));
        }

        void ShowStats(StatsBoxMode mode, string itemName, Level level, int index, int itemCount, Func<ScreenExaminer, int, int> count)
        {
            StatsMode = mode;
            if (level == null)
            {
                statsText.Text = "";
                return;
            }

            // Index in two hex digits, e.g. 26 gives "Block 1A".
            string title = itemName + " " + index.ToString("X2");
            // Indexes at or past the defined count are reported as undefined without scanning.
            if (index >= itemCount)
            {
                statsText.Text = title + Environment.NewLine + "Undefined " + itemName.ToLower();
                return;
            }

            int uses = 0, screens = 0;
            // Each cell is examined once; a cell counts toward screens when it has at least one
            // use.
            for (int y = 0; y < LevelView.ScreensPerSide; y++)
            {
                for (int x = 0; x < LevelView.ScreensPerSide; x++)
                {
                    int n = count(new ScreenExaminer(level, new CellIndex(x, y)), index);
                    uses += n;
                    if (n > 0)
                        screens++;
                }
            }
            statsText.Text = title + Environment.NewLine + "Used " + uses + " times on " + screens + " of 64 screens";
        }
    }
}
