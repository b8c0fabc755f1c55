using System;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro Historii.
	/// </summary>
	public interface IHistorie
	{
		/// <summary>
		/// Událost vyvolána když se v historii dopředu dosáhne konce.
		/// </summary>
		event EventHandler<HistorieVpredEventArgs> HistorieVpred;
		/// <summary>
		/// Událost vyvolána když se v historii zpět dosáhne konce.
		/// </summary>
		event EventHandler<HistorieZpetEventArgs> HistorieZpet;
		/// <summary>
		/// Událost vyvolána když se do historie přidá položka.
		/// </summary>
		event PolozkaHistoriePridanaEventHandler PolozkaHistoriePridana;
		/// <summary>
		/// Vrací nebo nastavuje maximální počet položek, které mohou být na hisotrii uloženy.
		/// </summary>
		int MaxPocet { get; set; }

		/// <summary>
		/// Vrací počet položek na historii dopředu
		/// </summary>
		int PocetVpred { get; }
		/// <summary>
		/// Vrací počet položek na historie zpět
		/// </summary>
		int PocetZpet { get; }

		/// <summary>
		/// Přejde v historii o jednu položku vpřed
		/// </summary>
		void Vpred();
		/// <summary>
		/// Vymaže obě historie
		/// </summary>
		void Vymaz();
		/// <summary>
		/// Přejde v historii o jednu položku zpět
		/// </summary>
		void Zpet();
		/// <summary>
		/// Zaznamená a uloží stav diagramu do historie.
		/// </summary>
		void ZaznamenatStav();
	}
}
