/*
 * Copies pixels between 8-bit indexed bitmaps and packed arrays of width × height bytes, one row
 * at a time, so callers never see the row padding that LockBits exposes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Evrelor.Nes
{
    /// <summary>
    /// Moves the pixels of 8-bit indexed bitmaps to and from byte arrays, one byte a pixel.
    /// </summary>
    static class IndexedBitmap
    {
        public static Bitmap Create(int width, int height)
        {
            return new Bitmap(width, height, PixelFormat.Format8bppIndexed);
        }

        public static byte[] Read(Bitmap bitmap)
        {
            int w = bitmap.Width, h = bitmap.Height;
            // Row y starts at y * w in the array.
            var pixels = new byte[w * h];
            BitmapData d = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            try
            {
                // Stride can be larger than the width because rows are padded, so each row is
                // copied from Scan0 + y * Stride.
                for (int y = 0; y < h; y++)
                    Marshal.Copy(d.Scan0 + y * d.Stride, pixels, y * w, w);
            }
            finally
            {
                // Unlocking in finally keeps the bitmap usable even if a copy throws.
                bitmap.UnlockBits(d);
            }
            return pixels;
        }

        /// <summary>
        /// pixels must hold at least width × height bytes; the bitmap's palette is not changed.
        /// </summary>
        public static void Write(Bitmap bitmap, byte[] pixels)
        {
            int w = bitmap.Width, h = bitmap.Height;
            BitmapData d = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            try
            {
                for (int y = 0; y < h; y++)
                    Marshal.Copy(pixels, y * w, d.Scan0 + y * d.Stride, w);
            }
            finally
            {
                bitmap.UnlockBits(d);
            }
        }
    }
}
