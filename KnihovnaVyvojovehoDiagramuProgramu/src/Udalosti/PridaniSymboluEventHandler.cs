namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události PridaniSymbolu.
	/// </summary>
	public delegate void PridaniSymboluEventHandler(object sender, PridaniSymboluEventArgs e);
}
