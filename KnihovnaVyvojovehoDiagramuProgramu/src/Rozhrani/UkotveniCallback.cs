using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje delegáta, který vrací polohu kotvy.
	/// </summary>
	public delegate Point UkotveniCallback();
}
