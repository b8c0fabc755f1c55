namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události NahrazeniSymbolu.
	/// </summary>
	public delegate void NahrazeniSymboluEventHandler(object sender, NahrazeniSymboluEventArgs e);
}
