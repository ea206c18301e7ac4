using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Evrelor.Nes
{
    /// <summary>
    /// Four palettes of four NES colour indexes, as stored in the image. The default value holds
    /// no colours and IsEmpty.
    /// </summary>
    public struct CompositePalette
    {
        public const int Size = 16;

        byte[] colors;

        /// <summary>
        /// Copies the 16 bytes at offset, so later edits to the image are not seen.
        /// </summary>
        public CompositePalette(byte[] image, pHRom offset)
        {
            colors = new byte[Size];
            Array.Copy(image, offset.Offset, colors, 0, Size);
        }

        public bool IsEmpty
        {
            get { return colors == null; }
        }

        public Color GetColor(int i)
        {
            return NesColors.Colors[colors[i] & 0x3F];
        }

        /// <summary>
        /// The four colours of palette i (0-3).
        /// </summary>
        public Color[] GetPalette(int i)
        {
            var result = new Color[4];
            for (int c = 0; c < 4; c++)
                result[c] = GetColor(i * 4 + c);
            return result;
        }

        public void ApplyToBitmap(Bitmap bitmap, int firstIndex)
        {
            ApplyToBitmap(bitmap, firstIndex, null);
        }

        /// <summary>
        /// Writes the 16 colours into the bitmap's palette from firstIndex, each passed through
        /// filter when one is given.
        /// </summary>
        public void ApplyToBitmap(Bitmap bitmap, int firstIndex, Func<Color, Color> filter)
        {
            ColorPalette p = bitmap.Palette;
            for (int i = 0; i < Size; i++)
            {
                Color c = GetColor(i);
                p.Entries[firstIndex + i] = filter == null ? c : filter(c);
            }
            bitmap.Palette = p;
        }
    }

    /// <summary>
    /// The 64 colours of the NES picture unit, by colour index.
    /// </summary>
    public static class NesColors
    {
        static readonly int[] rgb = {
            0x757575, 0x271B8F, 0x0000AB, 0x47009F, 0x8F0077, 0xAB0013, 0xA70000, 0x7F0B00,
            0x432F00, 0x004700, 0x005100, 0x003F17, 0x1B3F5F, 0x000000, 0x000000, 0x000000,
            0xBCBCBC, 0x0073EF, 0x233BEF, 0x8300F3, 0xBF00BF, 0xE7005B, 0xDB2B00, 0xCB4F0F,
            0x8B7300, 0x009700, 0x00AB00, 0x00933B, 0x00838B, 0x000000, 0x000000, 0x000000,
            0xFFFFFF, 0x3FBFFF, 0x5F97FF, 0xA78BFD, 0xF77BFF, 0xFF77B7, 0xFF7763, 0xFF9B3B,
            0xF3BF3F, 0x83D313, 0x4FDF4B, 0x58F898, 0x00EBDB, 0x000000, 0x000000, 0x000000,
            0xFFFFFF, 0xABE7FF, 0xC7D7FF, 0xD7CBFF, 0xFFC7FF, 0xFFC7DB, 0xFFBFB3, 0xFFDBAB,
            0xFFE7A3, 0xE3FFA3, 0xABF3BF, 0xB3FFCF, 0x9FFFF3, 0x000000, 0x000000, 0x000000,
        };

        public static readonly Color[] Colors = Array.ConvertAll(rgb, c => Color.FromArgb(255, Color.FromArgb(c)));
    }
}
