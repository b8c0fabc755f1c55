namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, jehož kontext lze uložit a obnovit.
	/// </summary>
	public interface IKontextove
	{
		void SetKontext(IKontext kontext);
	}
}
