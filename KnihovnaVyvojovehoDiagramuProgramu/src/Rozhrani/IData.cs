namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu dat.
	/// </summary>
	public interface IData : ISymbolPlocha
	{
	}
}
