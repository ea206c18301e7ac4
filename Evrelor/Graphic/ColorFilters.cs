using System.Drawing;

namespace Evrelor.Graphic
{
    /// <summary>
    /// Colour to colour functions for CompositePalette.ApplyToBitmap.
    /// </summary>
    public static class ColorFilters
    {
        /// <summary>
        /// Halves each channel, so (200, 100, 40) becomes (100, 50, 20).
        /// </summary>
        public static Color Darken(Color c)
        {
            return Color.FromArgb(c.R / 2, c.G / 2, c.B / 2);
        }
    }
}
