namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní továrny bloků vývojového diagramu.
	/// </summary>
	public interface ITovarnaBloky
	{
	}
}
