using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;
using SysBarvy = System.Drawing.Color;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro blok úplného větvení.
	/// </summary>
	public interface IBlokUplneVetveni : IBlok
	{
		/// <summary>
		/// Vrací nebo nastavuje text podmínky.
		/// </summary>
		string Text { get; set; }
		/// <summary>
		/// Vrací posloupnost levého bloku.
		/// </summary>
		IBlokPosloupnost LevaPosloupnost { get; }
		/// <summary>
		/// Vrací posloupnost pravého bloku.
		/// </summary>
		IBlokPosloupnost PravaPosloupnost { get; }
	}
}
