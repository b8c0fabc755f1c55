namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu zpracování.
	/// </summary>
	public interface IZpracovani : ISymbolPlocha
	{
	}
}
