using System.Drawing;

namespace Evrelor.Nes
{
    /// <summary>
    /// Draws outlines into the pixels of an indexed screen image; whatever lies outside it is cut
    /// off.
    /// </summary>
    public class Blitter
    {
        byte[] pixels;
        int width;
        int height;

        public Blitter(byte[] pixels, int width, int height)
        {
            this.pixels = pixels;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// A one-pixel outline inside r.
        /// </summary>
        public void DrawRect(Rectangle r, byte color)
        {
            DrawOutline(r, color, false);
        }

        /// <summary>
        /// A dotted outline: every other pixel of DrawRect's.
        /// </summary>
        public void DrawRectHalf(Rectangle r, byte color)
        {
            DrawOutline(r, color, true);
        }

        void DrawOutline(Rectangle r, byte color, bool dotted)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return;
            for (int x = r.Left; x < r.Right; x++)
            {
                Plot(x, r.Top, color, dotted);
                Plot(x, r.Bottom - 1, color, dotted);
            }
            for (int y = r.Top; y < r.Bottom; y++)
            {
                Plot(r.Left, y, color, dotted);
                Plot(r.Right - 1, y, color, dotted);
            }
        }

        void Plot(int x, int y, byte color, bool dotted)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
                return;
            if (dotted && (x + y) % 2 != 0)
                return;
            pixels[x + y * width] = color;
        }
    }
}
