namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu bez plochy (čárového symbolu).
	/// </summary>
	public interface ISymbolBezPlochy : ISymbol
	{
	}
}
