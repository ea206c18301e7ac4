namespace Evrelor.Blast
{
    /// <summary>
    /// this struct helps us analyze the blocks, structs and combos that make up a screen
    /// </summary>
    public struct ScreenExaminer
    {
        CellIndex mapCell;
        Level level;

        public ScreenExaminer(Level level, CellIndex mapCell)
        {
            this.level = level;
            this.mapCell = mapCell;
        }

        /// <summary>
        /// returns the number of times a specified block is used on this screen
        /// </summary>
        /// <param name="blockIndex"></param>
        /// <returns></returns>
        public int CountBlocks(int blockIndex)
        {
            // A screen covers 4 x 4 map blocks, so grid cell (2, 3) starts at block (8, 12).
            int sx = mapCell.X * 4;
            int sy = mapCell.Y * 4;

            int count = 0;

            // first lets determine which blocks are present on this screen
            LevelMap map = level.Map;
            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    if (map.GetBlockIndex(x + sx, y + sy) == blockIndex)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Counts every slot, not distinct blocks: a block using the structure in two slots and
        /// appearing three times adds 6.
        /// </summary>
        public int CountStructs(int structIndex)
        {
            int sx = mapCell.X * 4;
            int sy = mapCell.Y * 4;
            int count = 0;

            // first lets determine which blocks are present on this screen
            LevelMap lmap = level.Map;
            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    int bi = lmap.GetBlockIndex(x + sx, y + sy);
                    BlockDef blk = level.BlockDefs[bi];

                    if (blk[0] == structIndex) { count++; }
                    if (blk[1] == structIndex) { count++; }
                    if (blk[2] == structIndex) { count++; }
                    if (blk[3] == structIndex) { count++; }
                }
            }

            return count;
        }

		/// <summary>
		/// counts the number of times a combo is used on this screen
		/// </summary>
		/// <param name="comboIndex">index of the combo</param>
		public int CountCombos(int comboIndex){
            int sx = mapCell.X * 4;
            int sy = mapCell.Y * 4;
            int count = 0;

            // first lets determine which blocks are present on this screen
            LevelMap lmap = level.Map;
            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    int bi = lmap.GetBlockIndex(x + sx, y + sy);
                    BlockDef blk = level.BlockDefs[bi];
					for (int q = 0; q < 4; q++)
					{
						byte structIndex = blk[q];
                    	var strct = level.StructDefs[structIndex];

                    	if (strct[0] == comboIndex) { count++; }
                    	if (strct[1] == comboIndex) { count++; }
                    	if (strct[2] == comboIndex) { count++; }
                    	if (strct[3] == comboIndex) { count++; }
					} 
                }
            }

            return count;
		}
    }

}
