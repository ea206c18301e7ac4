using System.Collections.Generic;

namespace Evrelor.Blast
{
    /// <summary>
    /// The levels of a BlastRom, which hands out only a read-only view of it.
    /// </summary>
    public class MutableLevelCollection : List<Level>
    {
    }
}
