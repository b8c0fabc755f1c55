namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu spojky.
	/// </summary>
	public interface ISpojka : ISymbolPlocha
	{
	}
}
