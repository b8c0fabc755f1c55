using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro blok programu.
	/// </summary>
	internal interface IBlokProgramu : IBlokPosloupnost
	{
		/// <summary>
		/// Vrací začátek programu
		/// </summary>
		IPrimitivniBlok Start { get; }
		/// <summary>
		/// Vrací konec programu
		/// </summary>
		IPrimitivniBlok Konec { get; }
	}
}
