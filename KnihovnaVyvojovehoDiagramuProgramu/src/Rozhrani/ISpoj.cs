using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní spoje mezi dvěma bloky vývojového diagramu.
	/// </summary>
	public interface ISpoj : IKresleny
	{
		bool UmelySpoj { get; set; }
		IBlok Prvni { get; }
		IBlok Druhy { get; }
		bool Smer { get; set; }
		int IndexSmeru { get; set; }
		int IndexPoslednihoBodu { get; }
		Rectangle Oblast { get; }
		bool Protina(Rectangle oblast);
		int VzdalenostOdBodu(Point p);
	}
}
