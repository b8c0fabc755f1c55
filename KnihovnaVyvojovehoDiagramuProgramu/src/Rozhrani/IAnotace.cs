namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní anotace (komentáře) bloku.
	/// </summary>
	public interface IAnotace: IUrceniPolohy, ISymbol
	{
		/// <summary>
		/// Text of the comment attached to a block.
		/// </summary>
		string Text{get;set;}
	}
}
