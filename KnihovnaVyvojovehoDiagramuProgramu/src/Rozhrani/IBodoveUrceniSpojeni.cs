/*
 * Exposes the start and end of a connection as read-only integer points.
 */
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	public interface IBodoveUrceniSpojeni
	{
		Point Pocatek { get; }
		Point Konec { get; }
	}
}
