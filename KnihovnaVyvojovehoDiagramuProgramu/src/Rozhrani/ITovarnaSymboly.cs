namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní továrny symbolů vývojového diagramu.
	/// </summary>
	public interface ITovarnaSymboly
	{
	}
}
