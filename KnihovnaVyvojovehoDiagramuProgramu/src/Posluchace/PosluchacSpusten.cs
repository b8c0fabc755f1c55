using System.Media;

namespace KnihovnaVyvojovehoDiagramuProgramu.Posluchace
{
	/// <summary>
	/// Definuje delegáta posluchače spuštění.
	/// </summary>
	public delegate void PosluchacSpustenEventHandler(object sender, PosluchacSpustenEventArgs e);
}
