namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události KomponentVybran.
	/// </summary>
	public delegate void KomponentVybranEventHandler(object sender, KomponentVybranEventArgs e);
}
