/*
 * Holds a fixed ROM location for passage data, typed as pUhRom.
 */
using Evrelor.Nes;

namespace Evrelor.Blast
{
	public static class RomOffsets
	{
        public static readonly pUhRom PassageData = (pUhRom)0x1DD7E;
	}
}
