/*
 * Describes a drawable, positioned grid point with a read-only Urceni object, a settable float
 * position and an Ukotveni callback.
 */
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní bodu mřížky.
	/// </summary>
	public interface IBodMrizky : IKresleny, IUrceniPolohy
	{
		object Urceni { get; }
		PointF Pozice { get; set; }
		UkotveniCallback Ukotveni { get; set; }
	}
}
