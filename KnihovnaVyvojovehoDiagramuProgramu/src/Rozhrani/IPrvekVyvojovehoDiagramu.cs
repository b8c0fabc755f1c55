namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní prvku vývojového diagramu.
	/// </summary>
	public interface IPrvekVyvojovehoDiagramu
	{
	}
}
