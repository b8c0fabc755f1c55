using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro blok cyklu se známým počtem opakování.
	/// </summary>
	public interface IBlokCykluZnamyPocetOpakovani
	{
		/// <summary>
		/// Vrací nebo nastavuje text podmínky.
		/// </summary>
		string Text { get; set; }
		/// <summary>
		/// Vrací posloupnost vestaveného bloku.
		/// </summary>
		IBlokPosloupnost Posloupnost { get; }
	}
}
