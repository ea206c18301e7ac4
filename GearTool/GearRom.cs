/*
 * Opens a ROM by file path, adding nothing to Rom.
 */
using Evrelor.Nes;

namespace GearTool
{
    class GearRom : Rom
    {
        public GearRom(string filePath) : base(filePath)
        {
        }
    }
}
