namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události PolozkaHistoriePridana.
	/// </summary>
	public delegate void PolozkaHistoriePridanaEventHandler(object sender, PolozkaHistoriePridanaEventArgs e);
}
