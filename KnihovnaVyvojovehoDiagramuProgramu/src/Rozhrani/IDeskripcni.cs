/*
 * Exposes a settable Deskriptor text and the read-only rectangle where it is placed.
 */
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	public interface IDeskripcni
	{
		string Deskriptor { get; set; }
		Rectangle UmisteniDeskriptoru { get; }
    }
}
