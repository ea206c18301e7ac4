using System.Drawing;
using System.Windows.Forms;

namespace Evrelor
{
    /// <summary>
    /// Shows the editor window's configuration in a property grid.
    /// </summary>
    public class ConfigForm : Form
    {
        public ConfigForm()
        {
            Text = "Settings";
            ClientSize = new Size(360, 320);
            StartPosition = FormStartPosition.CenterParent;
            var grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = Program.MainForm.Configuration;
            Controls.Add(grid);
        }
    }
}
