namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní primitivního bloku, který obsahuje jediný symbol.
	/// </summary>
	public interface IPrimitivniBlok : IBlok
	{
		ISymbol Symbol { get; }
	}
}
