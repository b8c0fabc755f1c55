namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje delegáta změny pozice.
	/// </summary>
	public delegate void ZmenaPoziceEventHandler(object sender, ZmenaPoziceEventArgs e);
}
