using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro Blok cyklu s podmínkou na konci.
	/// </summary>
	public interface IBlokCyklusPodminkaKonec : IBlok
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
