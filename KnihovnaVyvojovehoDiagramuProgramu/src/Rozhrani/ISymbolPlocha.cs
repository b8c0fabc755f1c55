using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu s plochou (s textem uvnitř).
	/// </summary>
	public interface ISymbolPlocha : ISymbol, ITextove, IIdentifikujici, IDeskripcni
	{
		Point DolniUkotveni();
	}
}
