using System;
using System.Collections.Generic;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
	/// <summary>
	/// Definuje rozhraní pro Blok posloupnosti
	/// </summary>
	public interface IBlokPosloupnost : IBlok
	{
		/// <summary>
		/// Událost je vyvolána přidáním bloku.
		/// </summary>
		event BlokPridanEventHandler BlokPridan;

		/// <summary>
		/// Událost je vyvolána odebráním bloku.
		/// </summary>
		event BlokOdebranEventHandler BlokOdebran;

		/// <summary>
		/// Vrací posloupnost bloků.
		/// </summary>
		IEnumerable<IBlok> Posloupnost { get; }
		/// <summary>
		/// Vrací bloky na daném indexu posloupnosti nebo je nastavuje na daný index.
		/// </summary>
		IBlok this[int index] { get; set; }
		/// <summary>
		/// Vrací pocet bloku.
		/// </summary>
		int PocetBloku { get; }

		/// <summary>
		/// Vloží blok na konec posloupnosti.
		/// </summary>
		/// <param name="blok">Blok pro vložení.</param>
		void VlozBlokNaKonec(IBlok blok);
		/// <summary>
		/// Vloží blok na začátek posloupnosti.
		/// </summary>
		/// <param name="blok">Blok pro vložení.</param>
		void VlozBlokNaZacatek(IBlok blok);
		/// <summary>
		/// Vloží blok na určitou pozici v posloupnosti.
		/// </summary>
		/// <param name="blok">Blok pro vložení.</param>
		/// <param name="index">Index pro vložení.</param>
		void VlozBlok(IBlok blok, int index);
		/// <summary>
		/// Odebere blok z posloupnosti.
		/// </summary>
		/// <param name="blok">Blok pro odebrání.</param>
		void OdeberBlok(IBlok blok);

	}
}
