/*
 * Configures the grid-size choice for one editing mode, naming itself after that mode and offering
 * a shared fixed list of sizes.
 */
using System;
using Evrelor;

namespace Evrelor.Blast.Config
{
    class BlastGridProperty : ListPropertyItem
    {
        public BlastGridProperty(Grid gridType)
        {
            this.gridType = gridType;
            this.Name = gridType.ToString() + " Grid Size";
            this.ListSource = GridSizes;
            this.Category = "Grid";
            this.Description = "Grid size for this editing mode.";
        }

        /// <summary>
        /// ListSource points here, so ValueIndex 0 means None and 5 means Combo.
        /// </summary>
        static readonly string[] GridSizes = new string[] { "None", "Screen", "Half Screen", "Block", "Structure", "Combo" };

        public enum Grid
        {
            Block,
            Structure,
            Combo,
            Door,
            Object,
            Scroll
        }

        Grid gridType;
    }
}
