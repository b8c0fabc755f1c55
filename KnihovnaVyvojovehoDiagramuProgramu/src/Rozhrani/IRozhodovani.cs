namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu rozhodování.
	/// </summary>
	public interface IRozhodovani : ISymbolPlocha
	{
	}
}
