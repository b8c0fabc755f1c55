namespace KnihovnaVyvojovehoDiagramuProgramu.Posluchace
{
	/// <summary>
	/// Definuje delegáta posluchače zastavení.
	/// </summary>
	public delegate void PosluchacZastavenEventHandler(object sender, PosluchacZastavenEventArgs e);
}
