namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu předdefinovaného zpracování.
	/// </summary>
	public interface IPreddefinovaneZpracovani : ISymbolPlocha
	{
	}
}
