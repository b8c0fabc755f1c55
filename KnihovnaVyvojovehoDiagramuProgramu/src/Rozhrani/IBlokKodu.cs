namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní bloku kódu.
	/// </summary>
	public interface IBlokKodu
	{
		/// <summary>
		/// Vrací nebo nastavuje odsazení bloku kódu.
		/// </summary>
		int Odsazeni { get; set; }
		/// <summary>
		/// Vrací počet řádků kódu.
		/// </summary>
		int PocetRadku { get; }
		/// <summary>
		/// Vrací řádek kódu na daném indexu.
		/// </summary>
		string this[int index] { get; }
		/// <summary>
		/// Vrací celý kód bloku.
		/// </summary>
		string Kod { get; }
	}
}
