namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události OblastZmenena.
	/// </summary>
	public delegate void OblastZmenenaEventHandler(object sender, OblastZmenenaEventArgs e);
}
