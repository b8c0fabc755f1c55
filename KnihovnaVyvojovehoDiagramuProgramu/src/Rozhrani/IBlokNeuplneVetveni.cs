using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;
using SysBarvy = System.Drawing.Color;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro blok neúplného větvení.
	/// </summary>
	public interface IBlokNeuplneVetveni : IBlok
	{
		/// <summary>
		/// Vrací nebo nastavuje text podmínky.
		/// </summary>
		string Text { get; set; }
		/// <summary>
		/// Vrací posloupnost pravého bloku.
		/// </summary>
		IBlokPosloupnost Posloupnost { get; }
	}
}
