namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní symbolu přípravy.
	/// </summary>
	public interface IPriprava : ISymbolPlocha
	{
	}
}
