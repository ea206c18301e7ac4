/*
 * Loads a ROM image through the Rom base class and builds per-level editing data on top of it: one
 * Level per entry in LevelOffsetsList.Levels, then the sprite palette, the passage list and the
 * start point table. Every constructor overload leaves loading the bytes to the base class and
 * then runs the same Initialize step. BlastBgPatternTable copies a level's background patterns out
 * of the ROM bytes.
 */
using System.IO;
using System.IO.MemoryMappedFiles;

using Evrelor.Nes;
using Evrelor.Blast;
using Evrelor.Nes.Mappers;

namespace Evrelor.Blast
{
    /// <summary>
    /// blast city rom
    /// </summary>
    public class BlastRom : Rom<Mmc1Controller>
    {
        public static readonly pUhRom SpritePaletteOffset = (pUhRom) 0x1C6BF;

        /// <summary>
        /// A field initializer, so it is already set when a constructor body calls Initialize.
        /// </summary>
        int numberOfLevelsToLoad = LevelOffsetsList.Levels.Length;

        MutableLevelCollection levels = new MutableLevelCollection();

        CompositePalette spritePalette;

        #region constructors

        public BlastRom(string filePath)
            : base(filePath)
        {
            Initialize();
        }

        public BlastRom(Stream dataStream)
            : base(dataStream)
        {
            Initialize();
        }
        public BlastRom(Stream dataStream, int byteCount)
            : base(dataStream, byteCount)
        {
            Initialize();
        }
        #endregion
        #region methods

        private void Initialize()
        {
            // Levels are loaded first; the palette, passages and start points come after and are
            // handed this rom.
            LoadLevels();

            spritePalette = new CompositePalette(data, (pHRom)SpritePaletteOffset);

            Passages = new PassageList(this);
            StartPoints = new StartPointTable(this);

        }
        #endregion

        public PassageList Passages { get; private set; }
        public StartPointTable StartPoints { get; private set; }
        /// <summary>
        /// Returns a read-only view, so callers cannot add or remove levels.
        /// </summary>
        public System.Collections.Generic.IList<Level> Levels { get { return levels.AsReadOnly(); } }

        void LoadLevels()
        {
            for (int i = 0; i < numberOfLevelsToLoad; i++)
            {
                levels.Add(new Level(this, i));
            }
        }

        
		/// <summary>
		/// gets an offset to object data for the level with specified index
		/// returns 0 if index out of range
		/// </summary>
		/// <param name="levelIndex"></param>
		public pCpu GetObjectDataOffset(int levelIndex)
		{
			// Flipping bit 3 swaps the two halves of a 16-entry range: level 0 reads slot 8 and
			// level 9 reads slot 1.
			int adjusted_index = levelIndex ^ 8;
			return GetTablePtr((pHRom)LevelOffsetsList.ObjectData_LevelPointerList, adjusted_index);
		}

		public CompositePalette SpritePalette { get { return spritePalette; } }

    }

	internal class BlastBgPatternTable : PatternTable
	{
        Level level;
		public BlastBgPatternTable(Level level)
            : base(true)
		{
            this.level = level;
            BeginWrite();
            LoadWholeTable((byte[])level.Rom, level.BgPatternOffset);
            EndWrite();
		}
	}
}
