namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Specifikuje příčinu změny pozice.
	/// </summary>
	public enum PricinaZmenyPozice
	{
		Posun,
		Zvetseni
	}
}
