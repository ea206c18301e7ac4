/*
 * Marks a console message as a result (0) or a warning (1).
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Evrelor.Blast.Actions;

namespace Evrelor
{
	public enum ConsoleMessageType
	{
		Result = 0,
		Warning = 1
	}
}
