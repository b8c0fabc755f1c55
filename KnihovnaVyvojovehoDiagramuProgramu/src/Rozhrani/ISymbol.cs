/*
 * Contract for a diagram symbol: a movable, resizable component with a handle grid, an outline hit
 * test, and standard-size rectangles.
 */
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu vývojového diagramu.
	/// </summary>
	public interface ISymbol : IKomponenta, IPosuvny, IMeniciVelikost
	{
		IMrizka Mrizka { get; }
		bool JeBodNaObrysu(Point point);
		NormaRozmer NormaRozmer { get; }
		Rectangle NormaPix { get; set; }
		Rectangle Hranice { get; set; }
	}
}
