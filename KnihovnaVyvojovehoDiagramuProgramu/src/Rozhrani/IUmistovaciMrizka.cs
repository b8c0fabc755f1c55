using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní umísťovací mřížky diagramu.
	/// </summary>
	public interface IUmistovaciMrizka : IKresleny
	{
		Point NejblizsiBodMrizky(Point bod);
	}
}
