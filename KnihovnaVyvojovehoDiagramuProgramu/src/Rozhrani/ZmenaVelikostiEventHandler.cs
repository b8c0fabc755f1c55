namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje delegáta změny velikosti.
	/// </summary>
	public delegate void ZmenaVelikostiEventHandler(object sender, ZmenaVelikostiEventArgs e);
}
