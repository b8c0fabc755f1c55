namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu mezní značky.
	/// </summary>
	public interface IMezniZnacka : ISymbolPlocha
	{
	}
}
