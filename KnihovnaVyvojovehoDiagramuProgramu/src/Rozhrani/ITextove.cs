namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu s textem.
	/// </summary>
	public interface ITextove
	{
		string Text { get; set; }
	}
}
