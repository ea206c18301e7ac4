/*
 * Opens a window sized to one 256x256 screen, filled by a ScreenControlTest bound to the given
 * ROM.
 */
using System.Drawing;
using System.Windows.Forms;
using Evrelor.Blast;

namespace Evrelor.Nes.Tester
{
    /// <summary>
    /// Shows a ScreenControlTest for an image.
    /// </summary>
    class ScreenTesterForm : Form
    {
        public ScreenTesterForm(BlastRom rom)
        {
            Text = "Screen Control Test";
            ClientSize = new Size(ScreenView.ScreenSize, ScreenView.ScreenSize);
            Controls.Add(new ScreenControlTest { Rom = rom, Dock = DockStyle.Fill });
        }
    }
}
