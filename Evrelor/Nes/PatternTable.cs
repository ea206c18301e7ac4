using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Evrelor.Nes
{
    /// <summary>
    /// 256 tiles of 8x8 pixels, 16 bytes a tile in two bit planes. PatternImage shows them as a
    /// 128x128 indexed bitmap of values 0-3, tile t at ((t % 16) * 8, (t / 16) * 8).
    /// </summary>
    public class PatternTable
    {
        public const int TileCount = 256;
        public const int TileSize = 16;
        public const int Size = TileCount * TileSize;
        public const int ImageSize = 128;

        byte[] patternData = new byte[Size];
        bool createImage;
        bool writing;
        Bitmap patternImage;

        /// <summary>
        /// Without createImage, PatternImage stays null.
        /// </summary>
        public PatternTable(bool createImage)
        {
            this.createImage = createImage;
        }

        public Bitmap PatternImage
        {
            get { return patternImage; }
        }

        public void BeginWrite()
        {
            writing = true;
        }

        /// <summary>
        /// Copies the 4 KB at offset.
        /// </summary>
        public void LoadWholeTable(byte[] source, pHRom offset)
        {
            if (!writing)
                throw new InvalidOperationException("BeginWrite must be called before the table is written.");
            Array.Copy(source, offset.Offset, patternData, 0, Size);
        }

        /// <summary>
        /// Rebuilds PatternImage from the written data.
        /// </summary>
        public void EndWrite()
        {
            writing = false;
            if (createImage)
                RenderImage();
        }

        /// <summary>
        /// Colour 0-3 of pixel (x, y) of a tile: bit 0 from the first plane, bit 1 from the second.
        /// </summary>
        public int GetPixel(int tile, int x, int y)
        {
            int row = tile * TileSize + y;
            int bit = 7 - x;
            return (patternData[row] >> bit & 1) | (patternData[row + 8] >> bit & 1) << 1;
        }

        void RenderImage()
        {
            if (patternImage == null)
            {
                patternImage = IndexedBitmap.Create(ImageSize, ImageSize);
                ColorPalette p = patternImage.Palette;
                for (int i = 0; i < 4; i++)
                    p.Entries[i] = Color.FromArgb(i * 85, i * 85, i * 85);
                patternImage.Palette = p;
            }

            var pixels = new byte[ImageSize * ImageSize];
            for (int t = 0; t < TileCount; t++)
            {
                int left = t % 16 * 8, top = t / 16 * 8;
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        pixels[(top + y) * ImageSize + left + x] = (byte)GetPixel(t, x, y);
            }
            IndexedBitmap.Write(patternImage, pixels);
        }
    }
}
