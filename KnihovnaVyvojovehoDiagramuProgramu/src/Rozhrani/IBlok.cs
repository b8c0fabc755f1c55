using System.Collections.Generic;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje společné chování bloku diagramu.
	/// </summary>
	public interface IBlok : IKomponenta, IManipulacni, IMeniciVelikost, IPosuvny
	{
        /// <summary>
		/// Událost vyvolána, když dojde ke změně oblasti.
		/// </summary>
        event OblastZmenenaEventHandler OblastZmenena;

		/// <summary>
		/// Vrací bod vstupu bloku.
		/// </summary>
		Point Vstup { get; }
		/// <summary>
		/// Vrací bod výstupu bloku.
		/// </summary>
		Point Vystup { get; }
		/// <summary>
		/// Vrací objekt mřížky tvořící blok.
		/// </summary>
		IMrizka Mrizka { get; }
		/// <summary>
		/// Vrací posloupnost bloků uvnitř bloku.
		/// </summary>
		IEnumerable<IBlok> BlokyVBloku { get; }
		/// <summary>
		/// Vrací posloupnost bloků uvnitř bloku v pořadí zanoření
		/// </summary>
		IEnumerable<IBlok> MeBlokyVPoradiVlozeni { get; }
		/// <summary>
		/// Vrací posloupnostv symbolů v bloku.
		/// </summary>
		IEnumerable<ISymbol> SymbolyVBloku { get; }
		/// <summary>
		/// Aktualizuje body a souřadnice spojů v bloku.
		/// </summary>
		void AktualizujSpoje();
		/// <summary>
		/// Vrací manažér spojení.
		/// </summary>
		VyvojovyDiagram.ManazerSpojovani ManazerSpojovani { get; }
		/// <summary>
		/// Vrací nebo nastavuje rodičovský blok.
		/// </summary>
		IBlok RodicovskyBlok { get; set; }
		/// <summary>
		/// Vrací blok obsahují daný symbol.
		/// </summary>
		/// <param name="symbol">Hledaný symbol.</param>
		/// <returns>Blok obsahují symbol.</returns>
		IBlok NajdiBlokObsahujici(ISymbol symbol);
		/// <summary>
		/// Vrací blok posledně umístěný na dané pozici.
		/// </summary>
		/// <param name="pozice">Pozice bloku.</param>
		/// <returns>Nalezený blok.</returns>
		IBlok NajdiPosledniBlok(Point pozice);
		/// <summary>
		/// Vrací nebo nastavuje odsazení bloku od jeho obsahu v pixelech.
		/// </summary>
		int Padding { get; set; }
		/// <summary>
		/// Vrací nebo nastavuje vývojový diagram.
		/// </summary>
		IVyvojovyDiagram VyvojovyDiagram { get; set; }
		/// <summary>
		/// Zpracuje objekt pro převod bloků na programovací jazyk.
		/// </summary>
		/// <param name="prevodnik">Převodník bloků</param>
		/// <returns>Blok kódu</returns>
		IBlokKodu Zpracuj(IPrevadeni prevodnik);

        /// <summary>
        /// metoda pro vlozeni bloku do rozdelovaciho bloku
        /// </summary>
        void VlozBlok(ISpoj spoj, IBlok blok);
        
        /// <summary>
		/// Řeší kolizi bloků - posune symboly rozbalenych bloku o dany offset doprava.
		/// </summary>
        /// <param name="zasilatele">posilajici blocky</param>
        void ResKolize(List<IBlok> zasilatele);

        /// <summary>
        /// Area shown as a hint, kept separate from the area that is actually drawn.
        /// </summary>
        Rectangle NaznacenaOblast { get; }

        /// <summary>
        /// Area covered when the block is drawn.
        /// </summary>
        Rectangle OblastKresleni { get; }

	}
}
