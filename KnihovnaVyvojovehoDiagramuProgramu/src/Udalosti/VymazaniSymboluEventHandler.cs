namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události VymazaniSymbolu.
	/// </summary>
	public delegate void VymazaniSymboluEventHandler(object sender, VymazaniSymboluEventArgs e);
}
