using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro blok cyklu s podmínkou na začátku.
	/// </summary>
	public interface IBlokCyklusPodminkaZacatek : IBlok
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
