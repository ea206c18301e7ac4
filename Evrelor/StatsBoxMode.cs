/*
 * Lists the stats box modes as none, block, structure or combo, numbered 0 to 3.
 */
using System.Windows.Forms;
using Evrelor.Blast;
using Evrelor.Blast.Actions;

namespace Evrelor
{
	public enum StatsBoxMode
	{
		None = 0, Block = 1, Structure = 2, Combo = 3
	}
}
